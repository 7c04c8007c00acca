// Stand-in for the DevExpress WinForms suite (not served by any registry): a grid column is a
// description (field, caption, width, visibility) that the view turns into a DataGridView column.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        private int _visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; } = 75;
        public ColumnView View { get; internal set; }

        /// <summary>How the column's cells are shown and edited; null shows text.</summary>
        public RepositoryItem ColumnEdit { get; set; }

        /// <summary>The place among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get => _visibleIndex;
            set
            {
                _visibleIndex = value;
                View?.ColumnsChanged();
            }
        }

        public bool Visible
        {
            get => _visibleIndex >= 0;
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        internal void SetVisibleIndex(int index)
        {
            _visibleIndex = index;
        }

        /// <summary>The caption shown: the set one, else the field name.</summary>
        public string GetCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;

        public GridColumnCollection(ColumnView view)
        {
            _view = view;
        }

        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (var column in this)
                    if (column.FieldName == fieldName)
                        return column;
                return null;
            }
        }

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, VisibleIndex = Count };
            Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _view;
            base.InsertItem(index, item);
            _view.ColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _view.ColumnsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _view.ColumnsChanged();
        }
    }
}
