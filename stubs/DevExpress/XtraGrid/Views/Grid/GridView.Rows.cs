// Stand-in for the DevExpress WinForms suite (not served by any registry): the table view's rows
// on screen: the option bags, the events about a cell's look and editor, a click on a cell, a
// row's height and the row indicator, scrolling a row or column into view, what lies under a
// point, and where the rows and columns are drawn.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        private int _indicatorWidth = -1;

        /// <summary>Adds to the selection the cells of the rows and shown columns between the two corners.</summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            var grid = GridControl?.Grid;
            DataGridViewColumn first = FindGridColumn(startColumn), last = FindGridColumn(endColumn);
            if (grid == null || first == null || last == null)
                return;
            int fromCol = Math.Min(first.Index, last.Index), toCol = Math.Max(first.Index, last.Index);
            // The selection is told once, when the whole block is selected (the grid under Mono
            // may not tell a cell selected in code at all).
            SelectingCells = true;
            try
            {
                for (var row = Math.Max(0, Math.Min(startRowHandle, endRowHandle)); row <= Math.Max(startRowHandle, endRowHandle) && row < grid.RowCount; row++)
                    for (var col = fromCol; col <= toCol; col++)
                        grid.Rows[row].Cells[col].Selected = true;
            }
            finally
            {
                SelectingCells = false;
            }
            RaiseSelectionChanged();
        }

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();

        /// <summary>How the focused cell or row is outlined, kept.</summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        /// <summary>Raised before a cell is shown; a handler may change its colours and font.</summary>
        public event RowCellStyleEventHandler RowCellStyle;

        /// <summary>Raised when a data cell is clicked.</summary>
        public event RowCellClickEventHandler RowCellClick;

        /// <summary>Raised for each row when the rows are shown; a handler may give a row its own height.</summary>
        public event RowHeightEventHandler CalcRowHeight;

        /// <summary>Raised before a row's indicator cell is shown; a handler may set its text.</summary>
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        /// <summary>Raised for each cell to ask for its editor; a handler may give the cell another one.</summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>Raised when the user has changed a column's width.</summary>
        public event ColumnEventHandler ColumnWidthChanged;

        /// <summary>Raised when the view's columns have changed.</summary>
        public event EventHandler ColumnChanged;

        /// <summary>The width of the indicator cells left of the rows; set, it shows them.</summary>
        public int IndicatorWidth
        {
            get => _indicatorWidth;
            set
            {
                _indicatorWidth = value;
                ApplyOptions();
            }
        }

        /// <summary>The handle of the first row shown at the top; setting it scrolls the rows.</summary>
        public int TopRowIndex
        {
            get => GridControl == null || GridControl.Grid.FirstDisplayedScrollingRowIndex < 0 ? 0 : GridControl.Grid.FirstDisplayedScrollingRowIndex;
            set
            {
                var grid = GridControl?.Grid;
                if (grid == null || grid.Rows.Count == 0)
                    return;
                var row = Math.Max(0, Math.Min(value, grid.Rows.Count - 1));
                if (grid.Rows[row].Visible)
                    grid.FirstDisplayedScrollingRowIndex = row;
            }
        }

        /// <summary>Scrolls the rows so that a row is shown.</summary>
        public void MakeRowVisible(int rowHandle)
        {
            var grid = GridControl?.Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
                return;
            var first = grid.FirstDisplayedScrollingRowIndex;
            var shown = grid.DisplayedRowCount(false);
            if (first < 0 || rowHandle < first)
                grid.FirstDisplayedScrollingRowIndex = rowHandle;
            else if (rowHandle >= first + shown)
                grid.FirstDisplayedScrollingRowIndex = Math.Max(0, rowHandle - Math.Max(1, shown) + 1);
        }

        /// <summary>Scrolls the columns so that a column is shown.</summary>
        public void MakeColumnVisible(GridColumn column)
        {
            var grid = GridControl?.Grid;
            var shown = column == null ? null : FindGridColumn(column);
            if (grid == null || shown == null || !shown.Visible || shown.Frozen)
                return;
            var rect = grid.GetColumnDisplayRectangle(shown.Index, true);
            if (rect.Width < shown.Width)
                grid.FirstDisplayedScrollingColumnIndex = shown.Index;
        }

        /// <summary>What lies at a point of the grid control: a header, a cell, a row or nothing.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var grid = GridControl?.Grid;
            if (grid == null)
                return new GridHitInfo(point, GridHitTest.None, GridControl.InvalidRowHandle, null);
            var local = GridControl.ToGrid(point);
            var hit = grid.HitTest(local.X, local.Y);
            var column = hit.ColumnIndex >= 0 ? ViewColumn(grid.Columns[hit.ColumnIndex]) : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new GridHitInfo(point, GridHitTest.RowCell, hit.RowIndex, column);
                case DataGridViewHitTestType.ColumnHeader:
                    return new GridHitInfo(point, GridHitTest.Column, GridControl.InvalidRowHandle, column);
                case DataGridViewHitTestType.RowHeader:
                    return new GridHitInfo(point, GridHitTest.RowIndicator, hit.RowIndex, null);
                default:
                    return new GridHitInfo(point, grid.ClientRectangle.Contains(local) ? GridHitTest.EmptyRow : GridHitTest.None,
                        GridControl.InvalidRowHandle, null);
            }
        }

        /// <summary>Where the shown rows and columns are, in the grid control's coordinates.</summary>
        public override BaseViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        /// <summary>The editor of a cell: the column's, or the one CustomRowCellEdit gives it.</summary>
        internal RepositoryItem CellEditor(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null)
                return column.ColumnEdit;
            var args = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, args);
            return args.RepositoryItem;
        }

        /// <summary>The look RowCellStyle gives a cell, or null where there is no handler.</summary>
        internal AppearanceObject CellStyle(int rowHandle, GridColumn column)
        {
            if (RowCellStyle == null)
                return null;
            var appearance = new AppearanceObject();
            RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
            return appearance;
        }

        /// <summary>Shows the indicator cells where they have something to show, with the text CustomDrawRowIndicator gives each row.</summary>
        private void ApplyIndicator(DataGridView grid)
        {
            var shown = OptionsView.ShowIndicator && (_indicatorWidth > 0 || CustomDrawRowIndicator != null);
            if (grid.RowHeadersVisible != shown)
                grid.RowHeadersVisible = shown;
            if (shown && _indicatorWidth > 0 && grid.RowHeadersWidth != _indicatorWidth)
            {
                grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                grid.RowHeadersWidth = Math.Max(4, _indicatorWidth);
            }
        }

        private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = GridControl.Grid;
            if (CustomDrawRowIndicator == null || !grid.RowHeadersVisible)
                return;
            var info = new IndicatorObjectInfoArgs();
            var args = new RowIndicatorCustomDrawEventArgs(e.RowIndex, info);
            CustomDrawRowIndicator(this, args);
            if (string.IsNullOrEmpty(info.DisplayText))
                return;
            var bounds = new Rectangle(e.RowBounds.X + 12, e.RowBounds.Y, grid.RowHeadersWidth - 14, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, info.DisplayText, grid.RowHeadersDefaultCellStyle.Font ?? grid.Font, bounds,
                grid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
        }

        /// <summary>Gives the rows added the heights CalcRowHeight asks for.</summary>
        private void Grid_RowsAddedHeights(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (CalcRowHeight == null)
                return;
            var grid = GridControl.Grid;
            for (var row = e.RowIndex; row < e.RowIndex + e.RowCount && row < grid.Rows.Count; row++)
            {
                var args = new RowHeightEventArgs(row, grid.RowTemplate.Height);
                CalcRowHeight(this, args);
                if (args.RowHeight > 0)
                    grid.Rows[row].Height = Math.Max(grid.Rows[row].MinimumHeight, args.RowHeight);
            }
        }

        private void Grid_CellClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (RowCellClick == null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            if (column == null)
                return;
            var cell = GridControl.Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var point = new Point(cell.X + e.X + GridControl.Grid.Left, cell.Y + e.Y + GridControl.Grid.Top);
            RowCellClick(this, new RowCellClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta), e.RowIndex, column));
        }

        /// <summary>The WinForms grid tells of the second click of a double click apart.</summary>
        private void Grid_CellDoubleClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            Grid_CellClicked(sender, new DataGridViewCellMouseEventArgs(e.ColumnIndex, e.RowIndex, e.X, e.Y,
                new MouseEventArgs(e.Button, 2, e.X, e.Y, e.Delta)));
        }

        private void Grid_UserResizedColumn(object sender, DataGridViewColumnEventArgs e)
        {
            var column = ViewColumn(e.Column);
            if (column != null && ColumnWidthChanged != null && GridControl.Grid.Capture)
                ColumnWidthChanged(this, new ColumnEventArgs(column));
        }

        /// <summary>A click on a header sorts by its column: ascending first, then each click the other way.</summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || !OptionsCustomization.AllowSort || _dragging)
                return;
            var shown = GridControl.Grid.Columns[e.ColumnIndex];
            var column = ViewColumn(shown);
            if (column == null || shown.SortMode == DataGridViewColumnSortMode.NotSortable)
                return;
            SortBy(column, column.SortOrder == Data.ColumnSortOrder.Ascending ? Data.ColumnSortOrder.Descending : Data.ColumnSortOrder.Ascending);
        }

        internal override void ColumnsRebuilt()
        {
            base.ColumnsRebuilt();
            if (OptionsView.ShowAutoFilterRow)
                GridControl.FilterRow.UpdateBoxes();
            ColumnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The option bags' settings as the WinForms grid's.</summary>
        private void ApplyGridOptions(DataGridView grid)
        {
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            var selection = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect
                : DataGridViewSelectionMode.FullRowSelect;
            if (grid.SelectionMode != selection)
                grid.SelectionMode = selection;
            if (!Appearance.FocusedRow.BackColor.IsEmpty)
                grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (!Appearance.FocusedRow.ForeColor.IsEmpty)
                grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            foreach (DataGridViewColumn shown in grid.Columns)
                if (ViewColumn(shown) != null && shown.SortMode != DataGridViewColumnSortMode.NotSortable)
                    shown.SortMode = DataGridViewColumnSortMode.Programmatic;
            ApplyIndicator(grid);
        }
    }
}
