// Stand-in for the DevExpress WinForms suite (not served by any registry): a column view's rows:
// reading rows and cell values by row handle, the data source index behind a row, the focused
// row and column, the selection, and sorting. Sorting is kept on the columns; the rows are put in
// that order where the bound list can sort (a DataView, or a list that says it sorts), and the
// data source index of a row stays its place in the list as it was bound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private string _sourceSort;
        private bool _sorted;

        /// <summary>Raised when another row gets the focus.</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>Raised when another column gets the focus.</summary>
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;

        /// <summary>Raised when the selected rows or cells change.</summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Raised when a column's sort order has changed, before the rows are sorted by it (SortedColumns already tells the new order).</summary>
        public event EventHandler StartSorting;

        /// <summary>The sort orders of the columns, in the order they apply.</summary>
        public GridColumnSortInfoCollection SortInfo { get; private set; }

        /// <summary>The columns the rows are sorted by, in the order they apply.</summary>
        public IList<GridColumn> SortedColumns => SortInfo.Select(s => s.Column).ToList();

        /// <summary>Pictures the HTML display texts of the view's cells name, kept.</summary>
        public ImageCollection HtmlImages { get; set; }

        /// <summary>The number of data rows (the stand-in shows no group rows).</summary>
        public int DataRowCount => RowCount;

        /// <summary>The shown columns, in the order shown.</summary>
        public IList<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        /// <summary>The column with the focus, or null.</summary>
        public GridColumn FocusedColumn
        {
            get => ViewColumn(GridControl?.Grid.CurrentCell?.OwningColumn);
            set
            {
                var grid = GridControl?.Grid;
                var shown = value == null ? null : FindGridColumn(value);
                if (grid == null || shown == null || !shown.Visible || grid.Rows.Count == 0)
                    return;
                var row = grid.CurrentCellAddress.Y >= 0 ? grid.CurrentCellAddress.Y : 0;
                grid.CurrentCell = grid[shown.Index, row];
            }
        }

        /// <summary>The data object of a row (a DataRowView for a table), or null for a handle that is not a row.</summary>
        public virtual object GetRow(int rowHandle)
        {
            var grid = GridControl?.Grid;
            return grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count ? grid.Rows[rowHandle].DataBoundItem : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            var field = row == null || fieldName == null ? null : Fields()?.Find(fieldName, false);
            return field?.GetValue(row);
        }

        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);

        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);

        /// <summary>The text a cell shows: its value through the column's format and the view's display-text events.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var grid = GridControl?.Grid;
            var shown = column == null ? null : FindGridColumn(column);
            if (grid != null && shown != null && rowHandle >= 0 && rowHandle < grid.Rows.Count)
                return Convert.ToString(grid[shown.Index, rowHandle].FormattedValue, CultureInfo.CurrentCulture) ?? "";
            var value = GetRowCellValue(rowHandle, column);
            return column?.DisplayFormat.Format(value) ?? (value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture) ?? "");
        }

        /// <summary>The place of a row in the bound list as it was bound (before the view sorted it), or -1.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null)
                return -1;
            if (!_sorted && _filter == null)
                return rowHandle;
            if (row is DataRowView rowView && _sorted)
                return SourceOrder(rowView.DataView).IndexOf(rowView.Row);
            return (ListBindingHelper.GetList(DataSource) as IList)?.IndexOf(row) ?? -1;
        }

        /// <summary>The handle of the row at a place of the bound list, or GridControl.InvalidRowHandle.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            if (dataSourceIndex < 0 || dataSourceIndex >= RowCount)
                return GridControl.InvalidRowHandle;
            if (!_sorted && _filter == null)
                return dataSourceIndex;
            for (var handle = 0; handle < RowCount; handle++)
                if (GetDataSourceRowIndex(handle) == dataSourceIndex)
                    return handle;
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The handle of the row shown at a place (every row is shown, so the place itself).</summary>
        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < RowCount ? rowVisibleIndex : GridControl.InvalidRowHandle;
        }

        /// <summary>The first row from startRowHandle on whose value in the column equals the value, or GridControl.InvalidRowHandle.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (var handle = Math.Max(0, startRowHandle); handle < RowCount; handle++)
                if (SameValue(GetRowCellValue(handle, column), value))
                    return handle;
            return GridControl.InvalidRowHandle;
        }

        private static bool SameValue(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null || a is DBNull || b is DBNull)
                return false;
            try
            {
                return Equals(a, Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Focuses the first row.</summary>
        public void MoveFirst()
        {
            FocusedRowHandle = 0;
        }

        /// <summary>The handles of the selected rows in the order shown; the focused row when nothing is selected.</summary>
        public int[] GetSelectedRows()
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return new int[0];
            var rows = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Concat(grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index))
                .Where(r => r >= 0).Distinct().OrderBy(r => r).ToArray();
            if (rows.Length == 0 && FocusedRowHandle >= 0)
                rows = new[] { FocusedRowHandle };
            return rows;
        }

        /// <summary>The selected cells of the view's columns, row by row.</summary>
        public GridCell[] GetSelectedCells()
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return new GridCell[0];
            return grid.SelectedCells.Cast<DataGridViewCell>()
                .Where(c => c.RowIndex >= 0 && ViewColumn(c.OwningColumn) != null)
                .OrderBy(c => c.RowIndex).ThenBy(c => c.OwningColumn.DisplayIndex)
                .Select(c => new GridCell(c.RowIndex, ViewColumn(c.OwningColumn)))
                .ToArray();
        }

        /// <summary>Reads the bound list again (a list that does not tell of its changes shows them only so).</summary>
        public override void RefreshData()
        {
            var grid = GridControl?.Grid;
            if (grid?.DataSource == null)
                return;
            var focused = FocusedRowHandle;
            // An editor left open unchanged is closed without writing its (old) value back, which
            // Mono's grid would do when it lists the rows again.
            if (grid.IsCurrentCellInEditMode && !grid.IsCurrentCellDirty)
                grid.CancelEdit();
            // A list of texts is shown through a copy of its texts, which is taken again.
            if (ListBindingHelper.GetListItemType(DataSource) == typeof(string))
                grid.DataSource = ListToBind(DataSource);
            else if (grid.BindingContext[grid.DataSource, grid.DataMember] is CurrencyManager manager)
                manager.Refresh();
            if (focused >= 0 && focused < RowCount && FocusedRowHandle != focused)
                FocusedRowHandle = focused;
            grid.Invalidate();
            DataChanged();
        }

        /// <summary>Called when a column's sort order changes: the rows are put in the columns' order.</summary>
        internal void SortChanged(GridColumn column)
        {
            if (column.SortOrder == ColumnSortOrder.None)
                SortInfo.RemoveColumn(column);
            else
                SortInfo.PutColumn(column);
            StartSorting?.Invoke(this, EventArgs.Empty);
            ApplySort();
        }

        /// <summary>Sorts by one column, as a click on its header does.</summary>
        internal void SortBy(GridColumn column, ColumnSortOrder order)
        {
            foreach (var other in SortInfo.Select(s => s.Column).Where(c => c != column).ToList())
                other.SetSortOrder(ColumnSortOrder.None);
            SortInfo.ClearColumns(column);
            column.SortOrder = order;
        }

        /// <summary>Marks the headers of the sorted columns.</summary>
        private void ApplySortGlyphs()
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return;
            foreach (DataGridViewColumn shown in grid.Columns)
            {
                var order = ViewColumn(shown)?.SortOrder ?? ColumnSortOrder.None;
                if (shown.SortMode != DataGridViewColumnSortMode.NotSortable)
                    shown.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : order == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            }
        }

        /// <summary>Puts the rows in the sorted columns' order where the bound list can sort, and marks the sorted headers.</summary>
        internal void ApplySort()
        {
            var grid = GridControl?.Grid;
            if (grid == null || IsInitializing)
                return;
            ApplySortGlyphs();
            var list = DataSource == null ? null : ListBindingHelper.GetList(DataSource);
            var sorts = SortInfo.Where(s => Fields()?.Find(s.Column.FieldName ?? "", false) != null).ToList();
            if (list is DataView view)
            {
                if (!_sorted)
                    _sourceSort = view.Sort;
                var sort = sorts.Count == 0
                    ? _sourceSort
                    : string.Join(", ", sorts.Select(s => "[" + s.Column.FieldName.Replace("]", "\\]") + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")));
                if ((view.Sort ?? "") != (sort ?? ""))
                    view.Sort = sort;
                _sorted = sorts.Count > 0;
            }
            else if (list is IBindingList bindingList && bindingList.SupportsSorting)
            {
                if (sorts.Count == 0)
                {
                    if (_sorted)
                        bindingList.RemoveSort();
                    _sorted = false;
                }
                else
                {
                    var field = Fields().Find(sorts[0].Column.FieldName, false);
                    bindingList.ApplySort(field, sorts[0].SortOrder == ColumnSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
                    _sorted = true;
                }
            }
        }

        /// <summary>The rows of a DataView in the order they had when bound.</summary>
        private List<DataRow> SourceOrder(DataView view)
        {
            var unsorted = new DataView(view.Table, view.RowFilter, _sourceSort ?? "", view.RowStateFilter);
            return unsorted.Cast<DataRowView>().Select(r => r.Row).ToList();
        }

        /// <summary>Forgets the sorting of the list bound before (the columns keep their sort orders).</summary>
        private void ResetSourceOrder()
        {
            _sorted = false;
            _sourceSort = null;
        }

        /// <summary>Raises FocusedRowChanged and FocusedColumnChanged when the WinForms grid's current cell moves.</summary>
        private void RaiseFocusChanges()
        {
            if (_returning || !LeaveRowAllowed(_focusedRowHandle, FocusedRowHandle))
                return;
            var row = FocusedRowHandle;
            var column = FocusedColumn;
            var prevRow = _focusedRowHandle;
            var prevColumn = _focusedColumn;
            _focusedRowHandle = row;
            _focusedColumn = column;
            if (row != prevRow)
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prevRow, row));
            if (column != prevColumn)
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prevColumn, column));
        }

        /// <summary>Set while the grid view's WinForms grid binds a new data source: the focus is told of once it is bound
        /// (Mono's grid adds no rows to another grid bound from a handler that runs inside its own binding).</summary>
        internal bool BindingDataSource { get; set; }

        private void Grid_CurrentCellMoved(object sender, EventArgs e)
        {
            if (!BindingDataSource)
                RaiseFocusChanges();
        }

        /// <summary>Set while a block of cells is selected at once; SelectionChanged is raised once after it.</summary>
        internal bool SelectingCells;

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (!SelectingCells)
                RaiseSelectionChanged();
        }

        internal void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }
    }
}
