// Stand-in for the DevExpress WinForms suite (not served by any registry): the table view. Its
// options and appearances become the DataGridView's settings and styles; dragging a column header
// moves the column, or hides it when dropped outside the header row. Cells get their text from
// the column's display format, the editor's CustomDisplayText and the view's CustomDrawCell;
// headers show their column's colours or are drawn by CustomDrawColumnHeader; the footer shows
// the columns' totals.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        private bool _showFooter;
        private bool _showColumnHeaders = true;
        private bool _showIndicator = true;
        private bool _showAutoFilterRow;

        /// <summary>Called when an option that shows at once changes.</summary>
        internal Action Changed;

        /// <summary>The view whose BestFitMaxRowCount this is.</summary>
        internal ColumnView View;

        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AllowCellMerge { get; set; }
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }

        /// <summary>Whether group rows show expand buttons, kept (the stand-in shows groups open).</summary>
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;

        /// <summary>Whether the view's caption is shown above it, kept.</summary>
        public bool ShowViewCaption { get; set; }

        /// <summary>How many rows BestFitColumns measures; 0 or less measures all.</summary>
        public int BestFitMaxRowCount
        {
            get => View?.BestFitMaxRowCount ?? -1;
            set
            {
                if (View != null)
                    View.BestFitMaxRowCount = value;
            }
        }

        /// <summary>Shows the row of column headers.</summary>
        public bool ShowColumnHeaders
        {
            get => _showColumnHeaders;
            set
            {
                _showColumnHeaders = value;
                Changed?.Invoke();
            }
        }

        /// <summary>Allows the indicator cells left of the rows; the stand-in shows them where they have text (IndicatorWidth or CustomDrawRowIndicator).</summary>
        public bool ShowIndicator
        {
            get => _showIndicator;
            set
            {
                _showIndicator = value;
                Changed?.Invoke();
            }
        }

        /// <summary>Shows a row of boxes above the rows in which a text filters each column.</summary>
        public bool ShowAutoFilterRow
        {
            get => _showAutoFilterRow;
            set
            {
                _showAutoFilterRow = value;
                Changed?.Invoke();
            }
        }

        /// <summary>Shows the strip with the columns' totals under the rows.</summary>
        public bool ShowFooter
        {
            get => _showFooter;
            set
            {
                _showFooter = value;
                Changed?.Invoke();
            }
        }
    }

    /// <summary>The view's appearances; enumerating them gives each one.</summary>
    public class GridViewAppearances : IEnumerable<AppearanceObject>
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();

        /// <summary>The focused (selected) row's colours while the grid has the focus.</summary>
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        /// <summary>The focused row's colours while the grid does not have the focus.</summary>
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        /// <summary>The look of group rows, kept (the stand-in shows no group rows).</summary>
        public AppearanceObject GroupRow { get; } = new AppearanceObject();

        /// <summary>The look of the focused cell, kept (the stand-in shows it as its row).</summary>
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public IEnumerator<AppearanceObject> GetEnumerator()
        {
            yield return EvenRow;
            yield return OddRow;
            yield return HeaderPanel;
            yield return Row;
            yield return FocusedRow;
            yield return HideSelectionRow;
            yield return GroupRow;
            yield return FocusedCell;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class GridView : ColumnView
    {
        private static readonly Regex HtmlTag = new Regex("<[^>]*>");

        private GridColumn _dragged;
        private Point _dragFrom;
        private bool _dragging;

        public GridView()
        {
            OptionsView.Changed = ApplyOptions;
            OptionsView.View = this;
            OptionsCustomization.Changed = ApplyOptions;
            OptionsSelection.Changed = ApplyOptions;
        }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollStyleFlags ScrollStyle { get; set; } = ScrollStyleFlags.Default;

        public event DragObjectStartEventHandler DragObjectStart;
        public event DragObjectOverEventHandler DragObjectOver;
        public event DragObjectDropEventHandler DragObjectDrop;

        /// <summary>The height of the column header row.</summary>
        public int ColumnPanelRowHeight { get; set; } = -1;

        /// <summary>The height of a data row in pixels.</summary>
        public int RowHeight => GridControl?.Grid.RowTemplate.Height ?? -1;

        /// <summary>The form for showing hidden columns while it is open; the stand-in has none, so null.</summary>
        public Form CustomizationForm => null;

        /// <summary>Raised for each cell before it is shown; a handler may change its DisplayText.</summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>Raised before a column header is drawn; a handler that draws it sets Handled.</summary>
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        /// <summary>Shows every row of every group; the stand-in never collapses groups, so all rows are shown already.</summary>
        public void ExpandAllGroups()
        {
        }

        internal override bool FooterShown => OptionsView.ShowFooter;

        internal override void ApplyOptions()
        {
            base.ApplyOptions();
            var grid = GridControl?.Grid;
            if (grid == null)
                return;
            if (ColumnPanelRowHeight > 0)
            {
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.ColumnHeadersHeight = ColumnPanelRowHeight;
            }
            grid.ColumnHeadersDefaultCellStyle.WrapMode = Appearance.HeaderPanel.TextOptions.WordWrap == WordWrap.Wrap
                ? DataGridViewTriState.True
                : DataGridViewTriState.NotSet;
            var sizeMode = OptionsView.ColumnAutoWidth
                ? DataGridViewAutoSizeColumnsMode.Fill
                : DataGridViewAutoSizeColumnsMode.None;
            if (grid.AutoSizeColumnsMode != sizeMode)
            {
                grid.AutoSizeColumnsMode = sizeMode;
                // Columns that fill the width need no horizontal scroll bar. Mono rounds their
                // widths up to a pixel past the grid, shows one, and then shows and hides its two
                // scroll bars without end when the rows just fit.
                grid.ScrollBars = sizeMode == DataGridViewAutoSizeColumnsMode.Fill ? ScrollBars.Vertical : ScrollBars.Both;
                if (sizeMode == DataGridViewAutoSizeColumnsMode.None)
                    ApplyColumnWidths();
            }
            grid.RowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceEvenRow ? Appearance.EvenRow.BackColor : Color.Empty;
            grid.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceOddRow ? Appearance.OddRow.BackColor : Color.Empty;
            if (Appearance.Row.IsFontSet && grid.DefaultCellStyle.Font != Appearance.Row.Font)
            {
                grid.DefaultCellStyle.Font = Appearance.Row.Font;
                // Rows are as high as their font needs (a line that does not fit is not drawn).
                grid.RowTemplate.Height = Math.Max(grid.RowTemplate.Height, Appearance.Row.Font.Height + 6);
            }
            if (Appearance.HeaderPanel.IsFontSet && grid.ColumnHeadersDefaultCellStyle.Font != Appearance.HeaderPanel.Font)
                grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            ApplyGridOptions(grid);

            if (GridControl.FilterRow.Visible != OptionsView.ShowAutoFilterRow)
            {
                GridControl.FilterRow.Visible = OptionsView.ShowAutoFilterRow;
                GridControl.FilterRow.UpdateBoxes();
            }

            var footer = GridControl.Footer;
            if (OptionsView.ShowFooter)
                footer.UpdateHeight();
            footer.Visible = OptionsView.ShowFooter;
            footer.Invalidate();
        }

        protected override void OnAttached(DataGridView grid)
        {
            base.OnAttached(grid);
            grid.MouseDown += Grid_MouseDown;
            grid.MouseMove += Grid_MouseMove;
            grid.MouseUp += Grid_MouseUp;
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellPainting += Grid_CellPainting;
            grid.CellContentClick += Grid_CellContentClick;
            grid.CellMouseClick += Grid_CellMouseClick;
            grid.CurrentCellChanged += Grid_CurrentCellChanged;
            grid.RowPostPaint += Grid_RowPostPaint;
            grid.RowsAdded += Grid_RowsAddedHeights;
            grid.CellMouseClick += Grid_CellClicked;
            grid.CellMouseDoubleClick += Grid_CellDoubleClicked;
            grid.ColumnWidthChanged += Grid_UserResizedColumn;
            grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
        }

        protected override void OnDetached(DataGridView grid)
        {
            base.OnDetached(grid);
            grid.MouseDown -= Grid_MouseDown;
            grid.MouseMove -= Grid_MouseMove;
            grid.MouseUp -= Grid_MouseUp;
            grid.CellFormatting -= Grid_CellFormatting;
            grid.CellPainting -= Grid_CellPainting;
            grid.CellContentClick -= Grid_CellContentClick;
            grid.CellMouseClick -= Grid_CellMouseClick;
            grid.CurrentCellChanged -= Grid_CurrentCellChanged;
            grid.RowPostPaint -= Grid_RowPostPaint;
            grid.RowsAdded -= Grid_RowsAddedHeights;
            grid.CellMouseClick -= Grid_CellClicked;
            grid.CellMouseDoubleClick -= Grid_CellDoubleClicked;
            grid.ColumnWidthChanged -= Grid_UserResizedColumn;
            grid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var shown = GridControl.Grid.Columns[e.ColumnIndex];
            var column = ViewColumn(shown);
            if (column == null)
                return;
            ApplyLook(column.AppearanceCell, e.CellStyle);
            var style = CellStyle(e.RowIndex, column);
            if (style != null)
                ApplyLook(style, e.CellStyle);

            var item = CellEditor(e.RowIndex, column);
            if (item != column.ColumnEdit && item != null && item.GetType() == typeof(RepositoryItem))
            {
                // A cell given a plain editor instead of its column's shows nothing.
                e.CellStyle.NullValue = null;
                e.Value = shown is DataGridViewCheckBoxColumn ? e.Value : null;
                e.FormattingApplied = true;
                return;
            }
            if (item is RepositoryItemPictureEdit || item is RepositoryItemCheckEdit || item is RepositoryItemProgressBar
                || item is RepositoryItemImageComboBox || shown is DataGridViewCheckBoxColumn || shown is DataGridViewImageColumn)
            {
                if (CustomDrawCell != null && DrawCell(e, column, Convert.ToString(e.Value, CultureInfo.CurrentCulture)).Handled
                    && !(shown is DataGridViewCheckBoxColumn))
                {
                    e.CellStyle.NullValue = null;
                    e.Value = null;
                    e.FormattingApplied = true;
                }
                return;
            }

            var grouped = column.GroupIndex >= 0 && e.RowIndex > 0 && SameGroupAsRowAbove(column, e.RowIndex);
            var formatted = column.DisplayFormat.Format(e.Value);
            var html = item != null && item.AllowHtmlDraw == DefaultBoolean.True;
            if (!grouped && formatted == null && !html && CustomDrawCell == null && item?.HasCustomDisplayText != true)
                return;

            string text;
            if (grouped)
                text = "";
            else
            {
                text = formatted ?? (e.Value is DBNull ? "" : Convert.ToString(e.Value, CultureInfo.CurrentCulture));
                if (item != null)
                    text = item.RaiseCustomDisplayText(e.Value, text);
                if (CustomDrawCell != null)
                {
                    var args = DrawCell(e, column, text);
                    text = args.Handled ? "" : args.DisplayText;
                }
                if (html)
                    text = System.Net.WebUtility.HtmlDecode(HtmlTag.Replace(text ?? "", ""));
            }
            e.Value = text;
            e.FormattingApplied = true;
        }

        /// <summary>Raises CustomDrawCell for a cell and shows the look its handler gave the cell.</summary>
        private RowCellCustomDrawEventArgs DrawCell(DataGridViewCellFormattingEventArgs e, GridColumn column, string text)
        {
            var look = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
            var args = new RowCellCustomDrawEventArgs(e.RowIndex, column, e.Value, text, look, new GridCellInfo(e.RowIndex, column));
            CustomDrawCell(this, args);
            ApplyLook(look, e.CellStyle);
            return args;
        }

        /// <summary>The colours and font an appearance sets, as a cell's style.</summary>
        private static void ApplyLook(AppearanceObject look, DataGridViewCellStyle style)
        {
            if (!look.BackColor.IsEmpty)
                style.BackColor = look.BackColor;
            if (!look.ForeColor.IsEmpty)
                style.ForeColor = look.ForeColor;
            if (look.IsFontSet || look.FontSizeDelta != 0 || look.FontStyleDelta != FontStyle.Regular)
                style.Font = look.GetFont(style.Font ?? Control.DefaultFont);
        }

        /// <summary>True when the row holds the same values as the row above in this and every outer grouping column.</summary>
        private bool SameGroupAsRowAbove(GridColumn column, int rowIndex)
        {
            foreach (var groupColumn in Columns)
            {
                if (groupColumn.GroupIndex < 0 || groupColumn.GroupIndex > column.GroupIndex)
                    continue;
                if (!Equals(GetRowCellValue(rowIndex, groupColumn.FieldName), GetRowCellValue(rowIndex - 1, groupColumn.FieldName)))
                    return false;
            }
            return true;
        }

        /// <summary>Shows a header in its column's own colours; CustomDrawColumnHeader may draw it instead.</summary>
        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0)
                return;
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            if (column == null)
                return;
            var own = column.AppearanceHeader;
            if (!own.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = own.ForeColor;
            if (!own.BackColor.IsEmpty)
                e.CellStyle.BackColor = own.BackColor;
            if (CustomDrawColumnHeader == null)
                return;

            using (var cache = new GraphicsCache(e.Graphics))
            {
                var info = new HeaderObjectInfoArgs
                {
                    Bounds = e.CellBounds, Cache = cache, Caption = column.GetCaption(), CaptionRect = Rectangle.Inflate(e.CellBounds, -4, -2)
                };
                var args = new ColumnHeaderCustomDrawEventArgs(column, e.CellBounds, cache, HeaderAppearance(column, e.CellStyle), info);
                CustomDrawColumnHeader(this, args);
                e.Handled = args.Handled;
            }
        }

        /// <summary>The header's look: the column's own header colours and font over the view's.</summary>
        private AppearanceObject HeaderAppearance(GridColumn column, DataGridViewCellStyle style)
        {
            var own = column.AppearanceHeader;
            var panel = Appearance.HeaderPanel;
            var appearance = new AppearanceObject
            {
                BackColor = !own.BackColor.IsEmpty ? own.BackColor : !panel.BackColor.IsEmpty ? panel.BackColor : style.BackColor,
                ForeColor = !own.ForeColor.IsEmpty ? own.ForeColor : !panel.ForeColor.IsEmpty ? panel.ForeColor : style.ForeColor,
                Font = own.IsFontSet ? own.Font : panel.IsFontSet ? panel.Font : style.Font
            };
            appearance.TextOptions.WordWrap = panel.TextOptions.WordWrap;
            appearance.TextOptions.HAlignment = own.TextOptions.HAlignment;
            return appearance;
        }

        /// <summary>A click that is not the mouse's (the keyboard, or code) presses the button editor's first shown button.</summary>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            if (!(column?.ColumnEdit is RepositoryItemButtonEdit buttonEdit) || !ButtonsEnabled(column))
                return;
            var first = buttonEdit.Buttons.FirstOrDefault(b => b.Visible);
            if (first != null)
                PressButton(buttonEdit, first, e.ColumnIndex, e.RowIndex);
        }

        /// <summary>A mouse click on a shown button of a button editor presses that button.</summary>
        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var grid = GridControl.Grid;
            var column = ViewColumn(grid.Columns[e.ColumnIndex]);
            if (!(column?.ColumnEdit is RepositoryItemButtonEdit buttonEdit) || !ButtonsEnabled(column) || !ButtonsShown(column, e.RowIndex))
                return;
            var bounds = new Rectangle(Point.Empty, grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Size);
            var font = grid[e.ColumnIndex, e.RowIndex].InheritedStyle.Font;
            var button = ButtonEditCell.HitTest(buttonEdit, bounds, e.Location, font);
            if (button != null)
                PressButton(buttonEdit, button, e.ColumnIndex, e.RowIndex);
        }

        /// <summary>Presses a button of a cell's button editor: the cell's ButtonEdit opens and is the click's sender.</summary>
        private void PressButton(RepositoryItemButtonEdit item, EditorButton button, int columnIndex, int rowIndex)
        {
            var grid = GridControl.Grid;
            if (grid.CurrentCell == null || grid.CurrentCell.ColumnIndex != columnIndex || grid.CurrentCell.RowIndex != rowIndex)
                grid.CurrentCell = grid[columnIndex, rowIndex];
            if (!grid.IsCurrentCellInEditMode)
                grid.BeginEdit(false);
            if (grid.EditingControl is EditorHost host && host.Editor is ButtonEdit editor)
                item.RaiseButtonClick(editor, button);
        }

        /// <summary>Buttons shown in the focused cell only move with the focus.</summary>
        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            var grid = GridControl.Grid;
            foreach (DataGridViewColumn shown in grid.Columns)
                if (ViewColumn(shown) is GridColumn column && column.ColumnEdit is RepositoryItemButtonEdit
                    && column.ShowButtonMode != ShowButtonModeEnum.ShowAlways)
                    grid.InvalidateColumn(shown.Index);
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            var hit = GridControl.Grid.HitTest(e.X, e.Y);
            _dragged = e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.ColumnHeader
                ? ViewColumn(GridControl.Grid.Columns[hit.ColumnIndex])
                : null;
            _dragFrom = e.Location;
            _dragging = false;
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragged == null || _dragging)
                return;
            var size = SystemInformation.DragSize;
            if (System.Math.Abs(e.X - _dragFrom.X) < size.Width && System.Math.Abs(e.Y - _dragFrom.Y) < size.Height)
                return;
            DragObjectStart?.Invoke(this, new DragObjectStartEventArgs());
            _dragging = true;
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            var column = _dragged;
            var dragging = _dragging;
            _dragged = null;
            _dragging = false;
            if (column == null || !dragging)
                return;

            var hit = GridControl.Grid.HitTest(e.X, e.Y);
            var target = hit.Type == DataGridViewHitTestType.ColumnHeader ? ViewColumn(GridControl.Grid.Columns[hit.ColumnIndex]) : null;
            var dropInfo = new DragObjectDropInfo(target?.VisibleIndex ?? -1);
            if (dropInfo.Index < 0 ? !OptionsCustomization.AllowQuickHideColumns : !OptionsCustomization.AllowColumnMoving)
                dropInfo.Valid = false;
            DragObjectOver?.Invoke(this, new DragObjectOverEventArgs(column, dropInfo));
            if (dropInfo.Valid)
            {
                if (dropInfo.Index < 0)
                    column.Visible = false;
                else
                    MoveColumn(column, dropInfo.Index);
            }
            DragObjectDrop?.Invoke(this, new DragObjectDropEventArgs());
        }
    }
}
