/*
 * Shows a Fields collection in a grid where column 0 holds the read-only actual name and column 1
 * an editable alias. Each cell change rechecks every row's effective name (the alias, or the
 * actual name when the alias is empty) for case-insensitive duplicates and reserved names. It
 * stores the result in FieldsValid, which raises FieldsValidChanged. The editor validator then
 * rejects the edit while FieldsValid is false, and SaveChanges posts the open editor into the data
 * source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using gardelio.XtraGridHelper;
using VelviNex.Data.Helpers;
using gardelio.Data;
using DevExpress.XtraEditors.Controls;
using gardelio.GridModified;
using gardelio.GlobalizationGUI;
using gardelio.Globalization;

namespace gardelio.DataGUI.FieldsChooserRenamer
{
	public partial class FieldsChooseRenameControl : UserControl
	{
		private Fields _fields;
		private XtraGridModified gridView;

		public FieldsChooseRenameControl()
		{
			InitializeComponent();
			InitializeSelectionControl();
		}

		public Fields Fields
		{
			get { return _fields; }
			set 
			{
				_fields = value;
				// Detaching the source and clearing columns first keeps a previous Fields' columns
				// from lingering; a null value leaves the grid empty.
				gridControl.DataSource = null;
				gridView.Columns.Clear();

				if (_fields == null) return;

				gridControl.DataSource = new VirtualListDynamic(_fields);
				LocalizeGridView();
				// The checks below assume this order: column 0 is the actual name and column 1 the
				// alias, so only aliases can be edited.
				MiscRoutines.MakeSingleColumnReadOnly(gridView, 0);
			}
		}

		private void InitializeSelectionControl()
		{
			gridSelectionControl.GridView = gridView;
			// Starts valid so a freshly loaded grid accepts edits until a change proves otherwise.
			_fieldsValid = true;
		}

        private void LocalizeGridView()
        {
            LocalizerGui.LocalizeGridViewCaptions(gridView, Localizer.FieldsChooserRenamerForm.Columns);
        }

		public event System.EventHandler<System.EventArgs> FieldsValidChanged;
		private bool _fieldsValid;
		public bool FieldsValid
		{
			get
			{
				return _fieldsValid;
			}
			set
			{
				_fieldsValid = value;
				// Raises the event on every assignment, even when the value does not change.
				OnFieldsValidChanged();
			}
		}

		private bool ColumnNamesAreUnique(out string duplicateColumnName)
		{
			duplicateColumnName = null;
			var fieldNames = new HashSet<string>();

			for (var i = 0; i < gridView.DataRowCount; i++)
			{
				var actualName = gridView.GetRowCellValue(i, gridView.Columns[0]).ToString();
				var aliasName = gridView.GetRowCellValue(i, gridView.Columns[1]).ToString();
				// Example: actual "Price" with alias "" gives "PRICE"; alias "cost" gives "COST",
				// and a later row named "Cost" is then reported as the duplicate.
				var columnName = !string.IsNullOrEmpty(aliasName) ? aliasName : actualName;
				var caseInsensitiveColumnName = columnName.ToUpper();

				if (fieldNames.Contains(caseInsensitiveColumnName))
				{
					duplicateColumnName = columnName;
					return false;
				}
				// Blank names are not recorded, so several empty names never collide with each
				// other.
				if (!string.IsNullOrEmpty(caseInsensitiveColumnName))
					fieldNames.Add(caseInsensitiveColumnName);
			}

			return true;
		}

		private bool EditingValueIsValid(CellValueChangedEventArgs e)
		{
			var actualColumn = gridView.Columns[0];
			var aliasColumn = gridView.Columns[1];
    		var fieldNames = new HashSet<string>();
			for (var i = 0; i < gridView.DataRowCount; i++)
			{
				var actualName = gridView.GetRowCellValue(i, actualColumn).ToString();
				var aliasName = gridView.GetRowCellValue(i, aliasColumn).ToString();

				string possibleFieldName;

				// During CellValueChanging the grid still holds the old value, so the edited alias
				// cell is read from e.Value instead.
				if (i == e.RowHandle && e.Column == aliasColumn)
				{
					var modifiedCellValue = e.Value.ToString();
					possibleFieldName = !string.IsNullOrEmpty(modifiedCellValue) ? modifiedCellValue : actualName;
				}
				else
					possibleFieldName = !string.IsNullOrEmpty(aliasName) ? aliasName : actualName;

				var caseInsensitiveColumnName = possibleFieldName.ToUpper();

				string errorMessage;

				if (fieldNames.Contains(caseInsensitiveColumnName) || FieldHelper.IsFieldNameReserved(possibleFieldName, out errorMessage))
					return false;
				if (!string.IsNullOrEmpty(caseInsensitiveColumnName))
					fieldNames.Add(caseInsensitiveColumnName);
			}

			return true;
		}

		protected void OnFieldsValidChanged()
		{
			if (FieldsValidChanged != null)
				FieldsValidChanged(this, EventArgs.Empty);
		}

		public void SaveChanges()
		{
            // Commits the value in the active editor so an edit still in progress is kept.
            gridView.PostEditor();
		}

		#region Delegates
		private void gridView_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			var duplicateColumn = gridView.Columns[1];

			string duplicateColumnName = null;
            bool columnsAreUnique = ColumnNamesAreUnique(out duplicateColumnName);

			// With &=, this check can only turn FieldsValid false; only CellValueChanging sets it
			// back to true.
			FieldsValid &= columnsAreUnique;
			if (!FieldsValid)
			{
				e.Valid = false;
				gridView.SetColumnError(duplicateColumn, "Column name is either reserved or used.");
			}
		}

		private void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			// NoAction suppresses the grid's default error prompt, so the invalid row stays
			// focused without a dialog.
			e.ExceptionMode = ExceptionMode.NoAction;
		}

		private void gridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			FieldsValid = EditingValueIsValid(e);
		}

		private void gridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			if (!FieldsValid)
			{
				e.Valid = false;
				e.ErrorText = "Invalid column name: duplicate or reserved.";
			}
		}
		#endregion
	}
}
