// Stand-in for the DevExpress WinForms suite (not served by any registry): the table view. Its
// options and appearances become the DataGridView's settings and styles; dragging a column header
// moves the column, or hides it when dropped outside the header row.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AllowCellMerge { get; set; }
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        private GridColumn _dragged;
        private Point _dragFrom;
        private bool _dragging;

        public GridView()
        {
        }

        public GridView(GridControl grid)
        {
            grid.MainView = this;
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

        /// <summary>Raised for each cell before it is shown; a handler may change its DisplayText.</summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;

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
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth
                ? DataGridViewAutoSizeColumnsMode.Fill
                : DataGridViewAutoSizeColumnsMode.None;
            grid.ScrollBars = HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
            grid.RowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceEvenRow ? Appearance.EvenRow.BackColor : Color.Empty;
            grid.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceOddRow ? Appearance.OddRow.BackColor : Color.Empty;
        }

        protected override void OnAttached(DataGridView grid)
        {
            grid.MouseDown += Grid_MouseDown;
            grid.MouseMove += Grid_MouseMove;
            grid.MouseUp += Grid_MouseUp;
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellContentClick += Grid_CellContentClick;
        }

        protected override void OnDetached(DataGridView grid)
        {
            grid.MouseDown -= Grid_MouseDown;
            grid.MouseMove -= Grid_MouseMove;
            grid.MouseUp -= Grid_MouseUp;
            grid.CellFormatting -= Grid_CellFormatting;
            grid.CellContentClick -= Grid_CellContentClick;
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            if (CustomDrawCell == null || column == null || e.RowIndex < 0 || column.ColumnEdit is RepositoryItemPictureEdit)
                return;
            var args = new RowCellCustomDrawEventArgs(e.RowIndex, column, e.Value, Convert.ToString(e.Value));
            CustomDrawCell(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && ViewColumn(GridControl.Grid.Columns[e.ColumnIndex])?.ColumnEdit is RepositoryItemButtonEdit buttonEdit)
            {
                GridControl.Grid.CurrentCell = GridControl.Grid[e.ColumnIndex, e.RowIndex];
                buttonEdit.RaiseButtonClick(buttonEdit);
            }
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
            var start = new DragObjectStartEventArgs(_dragged);
            DragObjectStart?.Invoke(this, start);
            _dragging = start.Allow;
            if (!_dragging)
                _dragged = null;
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
            DragObjectOver?.Invoke(this, new DragObjectOverEventArgs(column, dropInfo));
            if (dropInfo.Valid)
            {
                if (dropInfo.Index < 0)
                    column.Visible = false;
                else
                    MoveColumn(column, dropInfo.Index);
            }
            DragObjectDrop?.Invoke(this, new DragObjectDropEventArgs(column, dropInfo));
        }
    }
}
