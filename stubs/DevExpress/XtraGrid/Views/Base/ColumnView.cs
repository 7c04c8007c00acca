// Stand-in for the DevExpress WinForms suite (not served by any registry): views describe how a
// GridControl shows its data; ColumnView keeps the columns and builds the DataGridView's columns.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2, Default = 3 }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        /// <summary>The grid that shows this view; setting it makes the view the grid's main view.</summary>
        public GridControl GridControl
        {
            get => _gridControl;
            set
            {
                if (value != null && value.MainView != this)
                    value.MainView = this;
            }
        }

        public string Name { get; set; }

        internal void Attach(GridControl grid)
        {
            _gridControl = grid;
            OnAttached(grid.Grid);
            Rebuild();
        }

        internal void Detach()
        {
            if (_gridControl != null)
                OnDetached(_gridControl.Grid);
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

        public void LayoutChanged()
        {
            Rebuild();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Rebuild();
        }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class ColumnView : BaseView
    {
        private bool _building;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();

        /// <summary>The data object of the focused row, or null.</summary>
        public object GetFocusedRow()
        {
            return GridControl?.Grid.CurrentRow?.DataBoundItem;
        }

        internal override void ApplyOptions()
        {
            var grid = GridControl?.Grid;
            if (grid != null)
                grid.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
        }

        /// <summary>Sizes every column to its content.</summary>
        public void BestFitColumns()
        {
            GridControl?.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        internal void ColumnsChanged()
        {
            if (_building)
                return;
            var index = 0;
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList())
                column.SetVisibleIndex(index++);
            Rebuild();
        }

        /// <summary>Shows a column at the given place among the shown columns.</summary>
        internal void MoveColumn(GridColumn column, int visibleIndex)
        {
            var shown = Columns.Where(c => c.Visible && c != column).OrderBy(c => c.VisibleIndex).ToList();
            shown.Insert(Math.Min(visibleIndex, shown.Count), column);
            for (var i = 0; i < shown.Count; i++)
                shown[i].SetVisibleIndex(i);
            Rebuild();
        }

        internal override void Rebuild()
        {
            var grid = GridControl?.Grid;
            if (grid == null || _building)
                return;
            _building = true;
            try
            {
                grid.AutoGenerateColumns = Columns.Count == 0;
                if (Columns.Count > 0)
                {
                    grid.Columns.Clear();
                    foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                    {
                        var gridColumn = CreateGridColumn(column);
                        gridColumn.Name = column.Name ?? column.FieldName;
                        gridColumn.DataPropertyName = column.FieldName;
                        gridColumn.HeaderText = column.GetCaption();
                        gridColumn.Width = column.Width;
                        gridColumn.Tag = column;
                        grid.Columns.Add(gridColumn);
                    }
                }
            }
            finally
            {
                _building = false;
            }
            ApplyOptions();
        }

        /// <summary>The DataGridView column that shows a view column.</summary>
        protected virtual DataGridViewColumn CreateGridColumn(GridColumn column)
        {
            if (column.ColumnEdit is RepositoryItemPictureEdit)
                return new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
            if (column.ColumnEdit is RepositoryItemButtonEdit)
                return new DataGridViewButtonColumn();
            return new DataGridViewTextBoxColumn();
        }

        /// <summary>The view column that a DataGridView column shows, if any.</summary>
        protected static GridColumn ViewColumn(DataGridViewColumn column) => column?.Tag as GridColumn;
    }
}
