// Stand-in for the DevExpress WinForms suite (not served by any registry): a column view's
// editing: the events around the cell editor (asked before it opens, told when it is shown, each
// change of its value while it is open, the value kept), and the row checks when the focus leaves
// an edited row (BeforeLeaveRow, ValidateRow, InvalidRowException) with the errors shown in the
// row's cells.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        private Control _editor;
        private bool _returning;
        private bool _tellingValueKept;
        private int _modifiedRowHandle = GridControl.InvalidRowHandle;
        private int _checkedRowHandle = GridControl.InvalidRowHandle;

        /// <summary>The row whose errors are set: the row ValidateRow checks (the focus may have moved on), else the focused row.</summary>
        private int ErrorRowHandle => _checkedRowHandle >= 0 ? _checkedRowHandle : FocusedRowHandle;

        /// <summary>Raised before a cell's editor opens; a handler may cancel it.</summary>
        public event CancelEventHandler ShowingEditor;

        /// <summary>Raised when a cell's editor has been shown.</summary>
        public event EventHandler ShownEditor;

        /// <summary>Raised at each change of the value in an open editor; Value is the new value.</summary>
        public event CellValueChangedEventHandler CellValueChanging;

        /// <summary>Raised when a cell's new value has been written to the data.</summary>
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>Raised before an edited cell's value is kept; a handler that clears Valid keeps the editor open with ErrorText.</summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        /// <summary>Raised before the focus leaves a row; a handler may keep it there.</summary>
        public event RowAllowEventHandler BeforeLeaveRow;

        /// <summary>Raised before the values of an edited row are kept.</summary>
        public event ValidateRowEventHandler ValidateRow;

        /// <summary>Raised when ValidateRow found a row wrong.</summary>
        public event InvalidRowExceptionEventHandler InvalidRowException;

        /// <summary>The control editing the focused cell, or null while no editor is open.</summary>
        public Control ActiveEditor
        {
            get
            {
                if (GridControl?.Grid.IsCurrentCellInEditMode != true)
                    return null;
                var editor = GridControl.Grid.EditingControl ?? _editor;
                return editor is EditorHost host ? host.Editor : editor;
            }
        }

        /// <summary>Opens the focused cell's editor.</summary>
        public void ShowEditor()
        {
            var grid = GridControl?.Grid;
            if (grid?.CurrentCell != null && !grid.IsCurrentCellInEditMode)
                grid.BeginEdit(true);
        }

        /// <summary>Writes the open editor's value to the data and closes the editor.</summary>
        public void CloseEditor()
        {
            var grid = GridControl?.Grid;
            if (grid != null && grid.IsCurrentCellInEditMode)
                grid.EndEdit();
        }

        /// <summary>Writes a value to a cell's field and tells of it with CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            var field = row == null || column?.FieldName == null ? null : Fields()?.Find(column.FieldName, false);
            if (field == null || field.IsReadOnly)
                return;
            field.SetValue(row, value);
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        /// <summary>Shows an error for a cell of the focused row (for the whole row when column is null).</summary>
        public void SetColumnError(GridColumn column, string errorText)
        {
            var grid = GridControl?.Grid;
            var row = ErrorRowHandle;
            if (grid == null || row < 0)
                return;
            if (column == null)
            {
                grid.Rows[row].ErrorText = errorText ?? "";
                return;
            }
            var shown = FindGridColumn(column);
            if (shown != null)
                grid[shown.Index, row].ErrorText = errorText ?? "";
        }

        /// <summary>Takes away the errors shown in the focused row.</summary>
        public void ClearColumnErrors()
        {
            var grid = GridControl?.Grid;
            var row = ErrorRowHandle;
            if (grid == null || row < 0)
                return;
            grid.Rows[row].ErrorText = "";
            foreach (DataGridViewCell cell in grid.Rows[row].Cells)
                cell.ErrorText = "";
        }

        /// <summary>Keeps the focused row's edited values: the open editor's value is written and the row is checked.</summary>
        public bool UpdateCurrentRow()
        {
            var grid = GridControl?.Grid;
            if (grid == null || FocusedRowHandle < 0)
                return true;
            PostEditor();
            if (grid.IsCurrentCellInEditMode && !grid.EndEdit())
                return false;
            if (!CheckRow(FocusedRowHandle))
                return false;
            if (grid.DataSource != null && grid.BindingContext[grid.DataSource, grid.DataMember] is CurrencyManager manager)
                manager.EndCurrentEdit();
            return true;
        }

        /// <summary>Raises ValidateRow for a row that was edited, and InvalidRowException when it is found wrong.</summary>
        private bool CheckRow(int rowHandle)
        {
            if (rowHandle != _modifiedRowHandle || ValidateRow == null)
            {
                _modifiedRowHandle = GridControl.InvalidRowHandle;
                return true;
            }
            var args = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            _checkedRowHandle = rowHandle;
            try
            {
                ValidateRow(this, args);
            }
            finally
            {
                _checkedRowHandle = GridControl.InvalidRowHandle;
            }
            if (args.Valid)
            {
                _modifiedRowHandle = GridControl.InvalidRowHandle;
                return true;
            }
            var invalid = new InvalidRowExceptionEventArgs(rowHandle, args.Row, args.ErrorText ?? "The row's values are not valid.");
            InvalidRowException?.Invoke(this, invalid);
            if (invalid.ExceptionMode == ExceptionMode.DisplayError)
                MessageBox.Show(GridControl.FindForm(), invalid.ErrorText, invalid.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// The focus may leave a row only when BeforeLeaveRow allows it and an edited row passes
        /// ValidateRow; otherwise it goes back to the row (once the WinForms grid has finished
        /// moving it), and no change of the focused row is told of.
        /// </summary>
        private bool LeaveRowAllowed(int prevRowHandle, int rowHandle)
        {
            if (_returning || prevRowHandle == rowHandle || prevRowHandle < 0 || prevRowHandle >= RowCount)
                return true;
            var allowed = true;
            if (BeforeLeaveRow != null)
            {
                var allow = new RowAllowEventArgs(prevRowHandle);
                BeforeLeaveRow(this, allow);
                allowed = allow.Allow;
            }
            if (allowed && CheckRow(prevRowHandle))
                return true;
            var grid = GridControl.Grid;
            var column = grid.CurrentCellAddress.X >= 0 ? grid.CurrentCellAddress.X : 0;
            _returning = true;
            void GoBack()
            {
                try
                {
                    if (prevRowHandle < grid.Rows.Count && column < grid.Columns.Count)
                        grid.CurrentCell = grid[column, prevRowHandle];
                }
                finally
                {
                    _returning = false;
                }
            }
            if (grid.IsHandleCreated)
                grid.BeginInvoke((MethodInvoker)GoBack);
            else
                GoBack();
            return false;
        }

        /// <summary>Asks ShowingEditor before an editor opens; a cell without an editing control is shown at once.</summary>
        private bool RaiseShowingEditor()
        {
            if (ShowingEditor == null)
                return true;
            var args = new CancelEventArgs();
            ShowingEditor(this, args);
            return !args.Cancel;
        }

        private void RaiseShownEditor(Control editor)
        {
            _editor = editor;
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>An edited cell's value goes through ValidatingEditor before it is kept.</summary>
        private void Grid_CellValidatingEditor(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var grid = GridControl.Grid;
            if (ValidatingEditor == null || e.Cancel || e.RowIndex < 0 || !grid.IsCurrentCellInEditMode)
                return;
            var args = new BaseContainerValidateEditorEventArgs();
            ValidatingEditor(this, args);
            grid[e.ColumnIndex, e.RowIndex].ErrorText = args.Valid ? "" : args.ErrorText ?? "";
            if (!args.Valid)
                e.Cancel = true;
        }

        private void EditorHost_ValueChanging(object sender, EventArgs e)
        {
            if (sender == GridControl?.Grid.EditingControl)
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(FocusedRowHandle, FocusedColumn, ((EditorHost)sender).EditValue));
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            var grid = GridControl?.Grid;
            if (grid == null || !grid.IsCurrentCellInEditMode || sender != grid.EditingControl)
                return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(FocusedRowHandle, FocusedColumn, ((Control)sender).Text));
        }

        /// <summary>
        /// Tells of a kept value; a handler that posts the editor commits the cell again inside
        /// this commit, and that commit is not told of again.
        /// </summary>
        private void Grid_CellValueKept(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _tellingValueKept)
                return;
            _modifiedRowHandle = e.RowIndex;
            var column = ViewColumn(GridControl.Grid.Columns[e.ColumnIndex]);
            _tellingValueKept = true;
            try
            {
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
            }
            finally
            {
                _tellingValueKept = false;
            }
        }
    }
}
