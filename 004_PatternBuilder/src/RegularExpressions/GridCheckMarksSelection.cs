using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// Ticks rows of a grid view in a check-mark column of its own. The ticked rows are kept by
    /// their row objects, so a tick stays with its row when the rows are sorted; rows of a new
    /// data source start unticked. A click on the check-mark cell of a row toggles it. When the
    /// rows have a bool field named like the column, it shows the tick. Multiselect is kept for
    /// the owner, which decides how many rows may stay ticked.
    /// </summary>
    public class GridCheckMarksSelection
    {
        private const string CheckMarkFieldName = "CheckMarkSelection";

        private readonly GridView view;
        private readonly HashSet<object> selection = new HashSet<object>();

        public GridCheckMarksSelection(GridView view)
        {
            this.view = view ?? throw new ArgumentNullException(nameof(view));
            var checkEdit = new RepositoryItemCheckEdit();
            view.GridControl?.RepositoryItems.Add(checkEdit);
            CheckMarkColumn = new GridColumn
            {
                FieldName = CheckMarkFieldName,
                Name = "CheckMarkColumn",
                Caption = " ",
                ColumnEdit = checkEdit,
                Visible = true,
                Width = 30
            };
            CheckMarkColumn.OptionsColumn.AllowEdit = false;
            view.Columns.Add(CheckMarkColumn);
            view.RowCellClick += View_RowCellClick;
        }

        /// <summary>
        /// Raised after a row is ticked or unticked.
        /// </summary>
        public event EventHandler SelectionChanged;

        public GridColumn CheckMarkColumn { get; private set; }

        public bool Multiselect { get; set; }

        public int SelectedCount
        {
            get { return selection.Count(row => FindHandle(row) >= 0); }
        }

        public bool IsRowSelected(int rowHandle)
        {
            object row = view.GetRow(rowHandle);
            return row != null && selection.Contains(row);
        }

        public void SelectRow(int rowHandle, bool select)
        {
            object row = view.GetRow(rowHandle);
            if (row == null || selection.Contains(row) == select)
            {
                return;
            }

            if (select)
            {
                selection.Add(row);
            }
            else
            {
                selection.Remove(row);
            }

            view.SetRowCellValue(rowHandle, CheckMarkColumn, select);
            OnSelectionChanged();
        }

        public void ClearSelection()
        {
            foreach (object row in selection.ToList())
            {
                selection.Remove(row);
                int handle = FindHandle(row);
                if (handle >= 0)
                {
                    view.SetRowCellValue(handle, CheckMarkColumn, false);
                }
            }

            OnSelectionChanged();
        }

        private int FindHandle(object row)
        {
            for (int handle = 0; handle < view.RowCount; handle++)
            {
                if (ReferenceEquals(view.GetRow(handle), row))
                {
                    return handle;
                }
            }

            return -1;
        }

        private void View_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == CheckMarkColumn && e.RowHandle >= 0)
            {
                view.FocusedRowHandle = e.RowHandle;
                SelectRow(e.RowHandle, !IsRowSelected(e.RowHandle));
            }
        }

        private void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
