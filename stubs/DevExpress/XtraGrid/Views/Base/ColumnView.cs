// Stand-in for the DevExpress WinForms suite (not served by any registry): views describe how a
// GridControl shows its data; ColumnView keeps the columns, builds the DataGridView's columns from
// them (the column's editor decides the kind of DataGridView column) and enforces what the
// columns allow to be edited. Row handles are the DataGridView's row indexes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2, Default = 3 }

    /// <summary>When a button editor's buttons are shown: in the focused cell only, or always.</summary>
    public enum ShowButtonModeEnum { Default, ShowAlways }

    public abstract partial class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private int _initCount;

        /// <summary>The grid that shows this view; setting it makes the view the grid's main view.</summary>
        public GridControl GridControl
        {
            get => _gridControl;
            set
            {
                // A second view of the grid's view collection (a designer sets the grid of each)
                // does not take the place of the main view the grid already has.
                if (value != null && value.MainView == null)
                    value.MainView = this;
            }
        }

        public string Name { get; set; }

        /// <summary>True between BeginInit and EndInit, while the grid's columns are not rebuilt.</summary>
        internal bool IsInitializing => _initCount > 0;

        internal void Attach(GridControl grid)
        {
            _gridControl = grid;
            HookClicks(grid.Grid, true);
            OnAttached(grid.Grid);
            Rebuild();
        }

        internal void Detach()
        {
            if (_gridControl != null)
            {
                HookClicks(_gridControl.Grid, false);
                OnDetached(_gridControl.Grid);
            }
            _gridControl = null;
        }

        protected virtual void OnAttached(DataGridView grid)
        {
        }

        protected virtual void OnDetached(DataGridView grid)
        {
        }

        /// <summary>Builds the grid's columns again from the view.</summary>
        internal virtual void Rebuild()
        {
            ApplyOptions();
        }

        /// <summary>Applies the view's options to the grid.</summary>
        internal virtual void ApplyOptions()
        {
        }

        /// <summary>Called when the grid gets another data source, before it is bound.</summary>
        internal virtual void DataSourceChanging(object dataSource)
        {
        }

        /// <summary>Called when the shown data has changed.</summary>
        internal virtual void DataChanged()
        {
        }

        /// <summary>Called once the grid shows another data source.</summary>
        internal virtual void DataSourceBound()
        {
        }

        public void LayoutChanged()
        {
            Rebuild();
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0)
                _initCount--;
            if (_initCount == 0)
                Rebuild();
        }
    }

    public class ColumnViewOptionsBehavior
    {
        private EditorShowMode _editorShowMode;

        /// <summary>Called when an option that shows at once changes.</summary>
        internal Action Changed;

        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }

        /// <summary>Whether rows can be added through the view, kept (the stand-in shows no row for a new record).</summary>
        public DefaultBoolean AllowAddRows { get; set; }

        /// <summary>Whether rows can be deleted through the view, kept.</summary>
        public DefaultBoolean AllowDeleteRows { get; set; }

        /// <summary>Whether group rows stay at the top while scrolling, kept.</summary>
        public DefaultBoolean AllowFixedGroups { get; set; }

        /// <summary>MouseDown opens a cell's editor as soon as the cell is entered; otherwise a click in the focused cell opens it.</summary>
        public EditorShowMode EditorShowMode
        {
            get => _editorShowMode;
            set
            {
                _editorShowMode = value;
                Changed?.Invoke();
            }
        }
    }

    public partial class ColumnView : BaseView
    {
        private PropertyDescriptorCollection _fields;
        private bool _building;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsBehavior.Changed = ApplyOptions;
            DataController = new DataController(() => DataSource);
        }

        public GridColumnCollection Columns { get; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();

        /// <summary>The data the grid shows.</summary>
        public object DataSource => GridControl?.DataSource;

        public DataController DataController { get; }

        /// <summary>The number of data rows shown; rows of items taken from a list that does not tell of it are not counted.</summary>
        public virtual int RowCount
        {
            get
            {
                var grid = GridControl?.Grid;
                if (grid?.DataSource == null || !(grid.BindingContext?[grid.DataSource, grid.DataMember] is CurrencyManager manager))
                    return grid?.Rows.Count ?? 0;
                return Math.Min(grid.Rows.Count, manager.Count);
            }
        }

        /// <summary>The handle of the row with the focus, or GridControl.InvalidRowHandle.</summary>
        public virtual int FocusedRowHandle
        {
            get
            {
                var row = GridControl?.Grid.CurrentCellAddress.Y ?? -1;
                return row >= 0 && row < RowCount ? row : GridControl.InvalidRowHandle;
            }
            set
            {
                var grid = GridControl?.Grid;
                if (grid == null)
                    return;
                if (value < 0 || value >= RowCount)
                {
                    grid.CurrentCell = null;
                    return;
                }
                var columnIndex = grid.CurrentCell?.ColumnIndex ?? grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible)?.Index ?? -1;
                if (columnIndex >= 0)
                    grid.CurrentCell = grid[columnIndex, value];
            }
        }

        /// <summary>How many rows BestFitColumns measures; 0 or less measures all.</summary>
        public int BestFitMaxRowCount { get; set; } = -1;

        /// <summary>True when the view shows a footer with the columns' totals.</summary>
        internal virtual bool FooterShown => false;

        /// <summary>The data object of the focused row, or null.</summary>
        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        /// <summary>Shows a row's values again from the data source.</summary>
        public void RefreshRow(int rowHandle)
        {
            var grid = GridControl?.Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
                return;
            // An editor left open unchanged in the row is closed, so that its cell shows the row's value.
            if (grid.CurrentCell is TextCell cell && cell.RowIndex == rowHandle && cell.IsInEditMode
                && grid.EditingControl is EditorHost { EditingControlValueChanged: false })
                grid.CancelEdit();
            grid.InvalidateRow(rowHandle);
        }

        /// <summary>Writes the value being edited to the data source; the editor stays open.</summary>
        public void PostEditor()
        {
            var grid = GridControl?.Grid;
            if (grid != null && (grid.IsCurrentCellDirty || grid.IsCurrentCellInEditMode))
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        internal override void ApplyOptions()
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return;
            // A read-only view still opens its editors (their buttons work); they only do not change the value.
            grid.ReadOnly = !OptionsBehavior.Editable;
            var editMode = OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown
                ? DataGridViewEditMode.EditOnEnter
                : DataGridViewEditMode.EditOnKeystrokeOrF2;
            if (grid.EditMode != editMode)
                grid.EditMode = editMode;
        }

        /// <summary>Sizes every shown column to its header, the first BestFitMaxRowCount rows and its totals in the footer.</summary>
        public void BestFitColumns()
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return;
            ApplyOptions();
            if (Columns.Count == 0)
            {
                grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                return;
            }
            var rows = BestFitMaxRowCount > 0 ? Math.Min(BestFitMaxRowCount, RowCount) : RowCount;
            foreach (DataGridViewColumn shown in grid.Columns)
            {
                var column = ViewColumn(shown);
                if (column == null || !shown.Visible)
                    continue;
                var width = shown.HeaderCell.PreferredSize.Width;
                for (var row = 0; row < rows; row++)
                    width = Math.Max(width, grid[shown.Index, row].PreferredSize.Width);
                if (FooterShown)
                    foreach (var text in GridControl.Footer.GetTexts(column))
                        width = Math.Max(width, TextRenderer.MeasureText(text, grid.DefaultCellStyle.Font).Width + 10);
                column.Width = width + 4;
            }
        }

        /// <summary>Gives a view without columns a column for each field of the data source.</summary>
        internal override void DataSourceChanging(object dataSource)
        {
            _fields = null;
            ResetSourceOrder();
            if (dataSource == null || Columns.Count > 0)
                return;
            var fields = Fields(dataSource);
            if (fields == null)
                return;
            _building = true;
            try
            {
                foreach (PropertyDescriptor field in fields)
                {
                    if (!field.IsBrowsable || (typeof(IList).IsAssignableFrom(field.PropertyType) && field.PropertyType != typeof(byte[])))
                        continue;
                    var column = new GridColumn { FieldName = field.Name, Name = "col" + field.Name };
                    column.SetVisibleIndex(Columns.Count);
                    Columns.Add(column);
                }
            }
            finally
            {
                _building = false;
            }
        }

        internal override void DataChanged()
        {
            GridControl?.Footer.Invalidate();
        }

        /// <summary>Sorts the new rows by the columns' sort orders and tells of the row now focused.</summary>
        internal override void DataSourceBound()
        {
            ApplySort();
            RaiseFocusChanges();
        }

        /// <summary>The type of a field of the data source's rows (nullable types unwrapped), or null.</summary>
        internal Type FieldType(string fieldName)
        {
            var type = fieldName == null ? null : Fields()?.Find(fieldName, false)?.PropertyType;
            return type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
        }

        /// <summary>The fields of the data source's rows (cached until the source changes).</summary>
        private PropertyDescriptorCollection Fields(object dataSource)
        {
            if (dataSource == null)
                return null;
            try
            {
                if (ListBindingHelper.GetListItemType(dataSource) == typeof(string))
                    return TypeDescriptor.GetProperties(typeof(TextRow));
                return ListBindingHelper.GetListItemProperties(dataSource);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private PropertyDescriptorCollection Fields()
        {
            return _fields ?? (_fields = Fields(DataSource));
        }

        /// <summary>A column's total over the shown rows: their number, or the sum of the field's numbers.</summary>
        internal object GetSummaryValue(GridColumn column, GridColumnSummaryItem item)
        {
            var fieldName = string.IsNullOrEmpty(item.FieldName) ? column.FieldName : item.FieldName;
            if (item.SummaryType == SummaryItemType.Count)
                return RowCount;
            if (item.SummaryType != SummaryItemType.Sum)
                return null;
            var sum = 0.0;
            for (var row = 0; row < RowCount; row++)
                if (CellPainting.TryGetNumber(GetRowCellValue(row, fieldName), out var number))
                    sum += number;
            return sum;
        }

        internal void ColumnsChanged()
        {
            if (_building)
                return;
            var index = 0;
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList())
                column.SetVisibleIndex(index++);
            foreach (var sort in SortInfo.Where(s => !Columns.Contains(s.Column)).ToList())
                SortInfo.RemoveColumn(sort.Column);
            Rebuild();
            ApplySort();
        }

        /// <summary>Shows a column at the given place among the shown columns, or hides it (a negative place).</summary>
        internal void MoveColumn(GridColumn column, int visibleIndex)
        {
            var shown = Columns.Where(c => c.Visible && c != column).OrderBy(c => c.VisibleIndex).ToList();
            if (visibleIndex >= 0)
                shown.Insert(Math.Min(visibleIndex, shown.Count), column);
            else
                column.SetVisibleIndex(-1);
            for (var i = 0; i < shown.Count; i++)
                shown[i].SetVisibleIndex(i);
            Rebuild();
        }

        /// <summary>The columns the grid shows, in order: the grouping columns, then the visible ones.</summary>
        internal IEnumerable<GridColumn> ShownColumns()
        {
            return Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
                .Concat(Columns.Where(c => c.GroupIndex < 0 && c.Visible).OrderBy(c => c.VisibleIndex));
        }

        /// <summary>The DataGridView column that shows a view column, if it is shown.</summary>
        internal DataGridViewColumn FindGridColumn(GridColumn column)
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return null;
            foreach (DataGridViewColumn shown in grid.Columns)
                if (shown.Tag == column)
                    return shown;
            return null;
        }

        /// <summary>Shows a column's caption, width and minimum width again.</summary>
        internal void ColumnLayoutChanged(GridColumn column)
        {
            var shown = FindGridColumn(column);
            if (shown == null || _building)
                return;
            _building = true;
            try
            {
                ApplyColumnLayout(shown, column, FillScale());
            }
            finally
            {
                _building = false;
            }
            GridControl.Grid.InvalidateColumn(shown.Index);
            GridControl.Footer.Invalidate();
        }

        /// <summary>Gives every shown column its view column's width again.</summary>
        internal void ApplyColumnWidths()
        {
            var grid = GridControl?.Grid;
            if (grid == null || _building)
                return;
            _building = true;
            try
            {
                var scale = FillScale();
                foreach (DataGridViewColumn shown in grid.Columns)
                    if (ViewColumn(shown) is GridColumn column)
                        ApplyColumnLayout(shown, column, scale);
            }
            finally
            {
                _building = false;
            }
        }

        /// <summary>DataGridView allows fill weights up to 65535 in all; widths are scaled down to stay under it.</summary>
        private double FillScale()
        {
            var total = ShownColumns().Sum(c => Math.Max(1, c.Width));
            return total > 60000 ? 60000.0 / total : 1.0;
        }

        private static void ApplyColumnLayout(DataGridViewColumn shown, GridColumn column, double scale)
        {
            shown.HeaderText = column.GetCaption();
            shown.MinimumWidth = 2;
            shown.Width = Math.Max(2, column.Width);
            shown.MinimumWidth = Math.Max(2, Math.Min(column.MinWidth, shown.Width));
            shown.FillWeight = (float)Math.Max(1, column.Width * scale);
        }

        internal override void Rebuild()
        {
            var grid = GridControl?.Grid;
            if (grid == null || _building || IsInitializing)
                return;
            _building = true;
            try
            {
                grid.AutoGenerateColumns = Columns.Count == 0;
                if (Columns.Count > 0)
                {
                    // Mono's grid leaves its current cell when its columns are cleared, and fails when that
                    // cell's row is gone by then (clearing the columns can drop the rows): the cell is let
                    // go first, while it is still there. It keeps its horizontal scroll too, and fails to
                    // show fewer columns than it is scrolled by: the cell is moved to the first column
                    // first, which scrolls the grid back to it.
                    if (grid.CurrentCell != null)
                    {
                        grid.CurrentCell = grid[0, grid.CurrentCell.RowIndex];
                        grid.CurrentCell = null;
                    }
                    grid.Columns.Clear();
                    var scale = FillScale();
                    foreach (var column in ShownColumns())
                    {
                        var gridColumn = CreateGridColumn(column);
                        gridColumn.Name = column.Name ?? column.FieldName;
                        gridColumn.DataPropertyName = column.FieldName;
                        gridColumn.Tag = column;
                        ApplyColumnLayout(gridColumn, column, scale);
                        grid.Columns.Add(gridColumn);
                    }
                }
            }
            finally
            {
                _building = false;
            }
            ApplyOptions();
            if (Columns.Count > 0)
                ColumnsRebuilt();
        }

        /// <summary>Called when the grid's columns have been built again from the view's.</summary>
        internal virtual void ColumnsRebuilt()
        {
        }

        /// <summary>
        /// The DataGridView column that shows a view column: by its editor, else by the field's type
        /// (true/false as check boxes, pictures as images, the rest as text).
        /// </summary>
        protected virtual DataGridViewColumn CreateGridColumn(GridColumn column)
        {
            switch (column.ColumnEdit)
            {
                case RepositoryItemPictureEdit _:
                    return new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                case RepositoryItemButtonEdit _:
                    return new DataGridViewColumn(new ButtonEditCell()) { SortMode = DataGridViewColumnSortMode.Automatic };
                case RepositoryItemCheckEdit _:
                    return new DataGridViewCheckBoxColumn { CellTemplate = new CheckEditCell() };
                case RepositoryItemProgressBar _:
                    return new DataGridViewColumn(new ProgressBarCell()) { SortMode = DataGridViewColumnSortMode.Automatic };
                case RepositoryItemImageComboBox _:
                    return new DataGridViewColumn(new ImageComboBoxCell()) { SortMode = DataGridViewColumnSortMode.Automatic };
                case RepositoryItemComboBox _:
                    return new DataGridViewColumn(new ComboBoxEditCell()) { SortMode = DataGridViewColumnSortMode.Automatic };
                case RepositoryItemSpinEdit _:
                    return new DataGridViewTextBoxColumn { DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight } };
                case RepositoryItemHyperLinkEdit _:
                    return new DataGridViewLinkColumn { CellTemplate = new HyperLinkEditCell(), SortMode = DataGridViewColumnSortMode.Automatic };
                case RepositoryItemMemoEdit memo:
                    return new DataGridViewTextBoxColumn { DefaultCellStyle = { WrapMode = memo.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.NotSet } };
                case null:
                    var type = Fields()?.Find(column.FieldName ?? "", false)?.PropertyType;
                    type = type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
                    if (type == typeof(bool))
                        return new DataGridViewCheckBoxColumn { CellTemplate = new CheckEditCell() };
                    if (type != null && typeof(Image).IsAssignableFrom(type))
                        return new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                    return new DataGridViewTextBoxColumn();
                default:
                    return new DataGridViewTextBoxColumn();
            }
        }

        /// <summary>The view column that a DataGridView column shows, if any.</summary>
        protected static GridColumn ViewColumn(DataGridViewColumn column) => column?.Tag as GridColumn;

        /// <summary>True where a button editor's buttons are drawn: always, or in the focused cell.</summary>
        internal bool ButtonsShown(GridColumn column, int rowIndex)
        {
            if (column.ShowButtonMode == ShowButtonModeEnum.ShowAlways)
                return true;
            var grid = GridControl?.Grid;
            return grid?.CurrentCell != null && grid.CurrentCell.OwningColumn?.Tag == column && grid.CurrentCell.RowIndex == rowIndex;
        }

        /// <summary>Buttons of a column's button editor respond unless the view or the column forbids editing.</summary>
        internal bool ButtonsEnabled(GridColumn column) => OptionsBehavior.Editable && column.OptionsColumn.AllowEdit;

        protected override void OnAttached(DataGridView grid)
        {
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.EditingControlShowing += Grid_EditingControlShowing;
            grid.CellEndEdit += Grid_CellEndEdit;
            grid.CellValidating += Grid_CellValidating;
            grid.CellParsing += Grid_CellParsing;
            grid.CellContentClick += Grid_CheckContentClick;
            grid.DataError += Grid_DataError;
            grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
            grid.Scroll += Grid_LayoutChanged;
            grid.Resize += Grid_LayoutChanged;
            grid.RowsAdded += Grid_RowsAdded;
            grid.RowsRemoved += Grid_RowsRemoved;
            grid.CellValueChanged += Grid_CellValueChanged;
            grid.DataBindingComplete += Grid_DataBindingComplete;
            grid.CurrentCellChanged += Grid_CurrentCellMoved;
            grid.SelectionChanged += Grid_SelectionChanged;
            grid.CellValueChanged += Grid_CellValueKept;
            grid.CellValidating += Grid_CellValidatingEditor;
        }

        protected override void OnDetached(DataGridView grid)
        {
            grid.CellBeginEdit -= Grid_CellBeginEdit;
            grid.EditingControlShowing -= Grid_EditingControlShowing;
            grid.CellEndEdit -= Grid_CellEndEdit;
            grid.CellValidating -= Grid_CellValidating;
            grid.CellParsing -= Grid_CellParsing;
            grid.CellContentClick -= Grid_CheckContentClick;
            grid.DataError -= Grid_DataError;
            grid.ColumnWidthChanged -= Grid_ColumnWidthChanged;
            grid.Scroll -= Grid_LayoutChanged;
            grid.Resize -= Grid_LayoutChanged;
            grid.RowsAdded -= Grid_RowsAdded;
            grid.RowsRemoved -= Grid_RowsRemoved;
            grid.CellValueChanged -= Grid_CellValueChanged;
            grid.DataBindingComplete -= Grid_DataBindingComplete;
            grid.CurrentCellChanged -= Grid_CurrentCellMoved;
            grid.SelectionChanged -= Grid_SelectionChanged;
            grid.CellValueChanged -= Grid_CellValueKept;
            grid.CellValidating -= Grid_CellValidatingEditor;
        }

        private void Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) => DataChanged();

        private void Grid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) => DataChanged();

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e) => DataChanged();

        private void Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) => DataChanged();

        private void Grid_LayoutChanged(object sender, EventArgs e) => GridControl?.Footer.Invalidate();

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!_building && GridControl.Grid.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
                ViewColumn(e.Column)?.SetShownWidth(e.Column.Width);
            GridControl.Footer.Invalidate();
        }

        private GridColumn CurrentColumn() => ViewColumn(GridControl?.Grid.CurrentCell?.OwningColumn);

        /// <summary>A cell's value can be looked at but not changed: the view, the column or its editor is read-only.</summary>
        internal bool IsReadOnly(GridColumn column) => OptionsBehavior.ReadOnly || column.OptionsColumn.ReadOnly || column.ColumnEdit?.ReadOnly == true;

        /// <summary>A check box may be toggled where the view is editable and the column neither forbids editing nor is read-only.</summary>
        internal bool CheckEditAllowed(GridColumn column) =>
            OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !IsReadOnly(column);

        /// <summary>Keeps editors closed where the column does not allow editing, and where only text could be selected but there is none.</summary>
        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            if (column == null)
                return;
            var item = column.ColumnEdit;
            var textEditor = GridControl.Grid.Columns[e.ColumnIndex].CellType == typeof(DataGridViewTextBoxCell)
                || item is RepositoryItemButtonEdit;
            if (!column.OptionsColumn.AllowEdit || !column.OptionsColumn.AllowFocus
                || item is RepositoryItemProgressBar || item is RepositoryItemImageComboBox || item is RepositoryItemPictureEdit
                || (!textEditor && IsReadOnly(column)))
                e.Cancel = true;
            if (!e.Cancel && !RaiseShowingEditor())
                e.Cancel = true;
            if (!e.Cancel && GridControl.Grid.Columns[e.ColumnIndex].CellTemplate?.EditType == null)
                RaiseShownEditor(null);
        }

        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is EditorHost host)
            {
                host.ValueChanging -= EditorHost_ValueChanging;
                host.ValueChanging += EditorHost_ValueChanging;
            }
            else
            {
                e.Control.TextChanged -= Editor_TextChanged;
                e.Control.TextChanged += Editor_TextChanged;
            }
            if (e.Control is TextBox box)
            {
                var column = CurrentColumn();
                box.ReadOnly = column != null && IsReadOnly(column);
            }
            RaiseShownEditor(e.Control);
        }

        /// <summary>A click that toggles a check box changes the value being edited; CellValueChanging tells of it.</summary>
        private void Grid_CheckContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var grid = GridControl.Grid;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
                return;
            if (grid.IsCurrentCellInEditMode && grid.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex))
            {
                var value = ((DataGridViewCheckBoxCell)grid.CurrentCell).EditingCellFormattedValue;
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, CurrentColumn(), value is CheckState state ? state == CheckState.Checked : value));
                var item = CurrentColumn()?.ColumnEdit;
                item?.RaiseEditValueChanged(item);
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                GridControl.Grid[e.ColumnIndex, e.RowIndex].ErrorText = "";
        }

        /// <summary>An edited spin cell keeps its editor open until it holds a number in range.</summary>
        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var grid = GridControl.Grid;
            if (e.RowIndex < 0 || !grid.IsCurrentCellInEditMode || !(ViewColumn(grid.Columns[e.ColumnIndex])?.ColumnEdit is RepositoryItemSpinEdit spin))
                return;
            var text = Convert.ToString(e.FormattedValue, CultureInfo.CurrentCulture);
            if (text == Convert.ToString(grid[e.ColumnIndex, e.RowIndex].FormattedValue, CultureInfo.CurrentCulture))
                return; // unchanged
            var error = SpinError(spin, text, out _);
            grid[e.ColumnIndex, e.RowIndex].ErrorText = error ?? "";
            if (error != null)
                e.Cancel = true;
        }

        /// <summary>Why a text is no value for the spin editor, or null with the value.</summary>
        private static string SpinError(RepositoryItemSpinEdit spin, string text, out decimal value)
        {
            if (!decimal.TryParse((text ?? "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                return "Enter a number.";
            if (!spin.IsFloatValue && value != decimal.Truncate(value))
                return "Enter a whole number.";
            if ((spin.MinValue != 0 || spin.MaxValue != 0) && (value < spin.MinValue || value > spin.MaxValue))
                return string.Format(CultureInfo.CurrentCulture, "Enter a number from {0} to {1}.", spin.MinValue, spin.MaxValue);
            return null;
        }

        /// <summary>Spin cells store numbers and check cells true/false, also where the data's field is an object.</summary>
        private void Grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            var target = Nullable.GetUnderlyingType(e.DesiredType) ?? e.DesiredType;
            if (column?.ColumnEdit is RepositoryItemSpinEdit spin)
            {
                if (SpinError(spin, Convert.ToString(e.Value, CultureInfo.CurrentCulture), out var number) != null)
                    return;
                try
                {
                    e.Value = target == typeof(object) || target == typeof(string)
                        ? (!spin.IsFloatValue && number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : number)
                        : Convert.ChangeType(number, target, CultureInfo.CurrentCulture);
                    e.ParsingApplied = true;
                }
                catch (Exception)
                {
                    // left to the grid's own parsing
                }
            }
            else if (GridControl.Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && (target == typeof(object) || target == typeof(bool)))
            {
                if (e.Value is bool || e.Value is CheckState)
                {
                    e.Value = e.Value is CheckState state ? state == CheckState.Checked : (bool)e.Value;
                    e.ParsingApplied = true;
                }
            }
        }

        /// <summary>A value the data does not take is shown as the cell's error instead of a message box.</summary>
        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            if ((e.Context & (DataGridViewDataErrorContexts.Commit | DataGridViewDataErrorContexts.Parsing)) != 0 && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                GridControl.Grid[e.ColumnIndex, e.RowIndex].ErrorText = e.Exception?.Message ?? "";
                e.Cancel = true;
            }
        }
    }
}
