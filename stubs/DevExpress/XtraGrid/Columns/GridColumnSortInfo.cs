// Stand-in for the DevExpress WinForms suite (not served by any registry): the sort orders of a
// view's columns, in the order they apply. Adding one sets its column's sort order.
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; internal set; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView _view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            _view = view;
        }

        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            foreach (var info in sortInfos)
                Add(info);
        }

        /// <summary>Sorts by the info's column too (after the columns already sorted by).</summary>
        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            var existing = this.FirstOrDefault(s => s.Column == item.Column);
            if (existing != null)
                base.RemoveItem(IndexOf(existing));
            base.InsertItem(System.Math.Min(index, Count), item);
            item.Column.SetSortOrder(item.SortOrder);
            _view.ApplySort();
        }

        protected override void RemoveItem(int index)
        {
            var column = this[index].Column;
            base.RemoveItem(index);
            column.SetSortOrder(ColumnSortOrder.None);
            _view.ApplySort();
        }

        protected override void ClearItems()
        {
            var columns = this.Select(s => s.Column).ToList();
            base.ClearItems();
            foreach (var column in columns)
                column.SetSortOrder(ColumnSortOrder.None);
            _view.ApplySort();
        }

        /// <summary>Takes in a column whose sort order was set: a new one sorts after the others.</summary>
        internal void PutColumn(GridColumn column)
        {
            var existing = this.FirstOrDefault(s => s.Column == column);
            if (existing != null)
                existing.SortOrder = column.SortOrder;
            else
                Items.Add(new GridColumnSortInfo(column, column.SortOrder));
        }

        internal void RemoveColumn(GridColumn column)
        {
            var existing = this.FirstOrDefault(s => s.Column == column);
            if (existing != null)
                Items.Remove(existing);
        }

        /// <summary>Forgets every column but the one given, without touching their sort orders.</summary>
        internal void ClearColumns(GridColumn keep)
        {
            foreach (var info in this.Where(s => s.Column != keep).ToList())
                Items.Remove(info);
        }
    }
}
