/*
 * Edits a list of merge blocks, each holding a display name, the source field names it combines, a
 * delimiter and an "only first not empty" count. Setting MergeBlocksStorage builds a working copy,
 * and every edit goes to that copy; okSimpleButton_Click copies it back into the caller's object,
 * so Cancel leaves the original unchanged. Focusing a block in the merged grid loads its field
 * list, delimiter and count into the other controls and rebuilds the available list as all names
 * minus the block's fields. refreshAvailableFields reads AvailableFieldNames, so that property
 * must be set before any block is focused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelviNex.Data.Core.Enums;
using gardelio.Globalization;
using System.Linq;
using gardelio.XtraGridHelper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;

namespace gardelio.Data.DataTransformation {
	internal partial class MergeFieldsEditorForm : Form {
		/// <summary>
		/// Rows of the available grid after a block is focused are positions in this list, so
		/// addField can only look up the right name if refreshAvailableFields has run for the
		/// current block.
		/// </summary>
		private readonly List<String> tmpAvailableFieldNames = new List<String>();
		/// <summary>
		/// Working copy bound to the merged grid; every edit lands here until OK copies it into
		/// mergeBlocksStorage.
		/// </summary>
		private MergeBlocksStorage tmpMergeBlocksStorage;

		private MergeBlocksStorage mergeBlocksStorage;
		private List<String> availableFieldNames;

		public MergeFieldsEditorForm() {
			InitializeComponent();
			// The custom delimiter box stays disabled until the CUSTOM radio item is chosen.
			delimiterTextEdit.Enabled = delimiterLabelControl.Enabled = false;
		}
		
		public MergeBlocksStorage MergeBlocksStorage {
			get { return mergeBlocksStorage; }
			set {
				this.mergeBlocksStorage = value;

				// The copy is bound rather than the original, so closing with Cancel discards
				// edits.
				tmpMergeBlocksStorage = new MergeBlocksStorage();
				tmpMergeBlocksStorage.Copy(mergeBlocksStorage);
				mergedFieldsGridControl.DataSource = new VirtualListDynamic(tmpMergeBlocksStorage);

				// The lookup is guarded because the bound list may expose no column named "Name".
				if (mergedFieldsGridView.Columns.FirstOrDefault(col => col.FieldName == "Name") != null) {
					mergedFieldsGridView.Columns["Name"].Caption = Localizer.MergedFieldsEditorForm.NameText;
				}
			}
		}

		public List<String> AvailableFieldNames {
			get { return availableFieldNames; }
			set {
				this.availableFieldNames = value;
				availableFieldsGridControl.DataSource = availableFieldNames;
				availableFieldsGridView.Columns[0].Caption = Localizer.MergedFieldsEditorForm.NameText;
			}
		}

		public String Delimiter {
			get {
				// "x" is returned when the radio index matches none of the cases, for example -1
				// with nothing selected. The index is cast straight to CsvDelimiters, so the radio
				// items must stay in the enum's order.
				String delimiter = "x";
				switch ((CsvDelimiters)delimiterRadioGroup.SelectedIndex) {
					case CsvDelimiters.TAB:
						delimiter = "\t";
						break;
					case CsvDelimiters.SEMICOLON:
						delimiter = ";";
						break;
					case CsvDelimiters.COMMA:
						delimiter = ",";
						break;
					case CsvDelimiters.SPACE:
						delimiter = " ";
						break;
					case CsvDelimiters.CUSTOM:
						delimiter = delimiterTextEdit.Text;
						break;
					default:
						break;
				}
				return delimiter;
			}
		}

		/// <summary>
		/// Row handles follow list order because sorting, grouping and filtering are turned off on
		/// the grid; with three blocks, the new one gets handle 3 and is focused.
		/// </summary>
		private void newMergedField() {
			var mergedFieldBlock = new MergeBlockSingleStorage(Localizer.MergedFieldsEditorForm.NewFieldText, new List<String>());
			tmpMergeBlocksStorage.Add(mergedFieldBlock);
			mergedFieldsGridView.RefreshData();
			mergedFieldsGridView.FocusedRowHandle = tmpMergeBlocksStorage.Count - 1;
		}

		/// <summary>
		/// Int32.MinValue is the grid's invalid row handle, meaning no row is focused.
		/// </summary>
		private void removeMergedField() {
			var focusedRowHandle = mergedFieldsGridView.FocusedRowHandle;
			if (focusedRowHandle != Int32.MinValue) {
				int dataSourceRowIndex = mergedFieldsGridView.GetDataSourceRowIndex(focusedRowHandle);
				MergeBlockSingleStorage mergedFieldBlock = tmpMergeBlocksStorage[dataSourceRowIndex];
				tmpMergeBlocksStorage.Remove(mergedFieldBlock);
				mergedFieldsGridView.RefreshData();

				// With no blocks left, the field grids are unbound and the available grid shows
				// the full, unfiltered list again.
				if (tmpMergeBlocksStorage.Count == 0) {
					availableFieldsGridControl.DataSource = null;
					fieldsToMergeGridControl.DataSource = null;
					availableFieldsGridControl.DataSource = availableFieldNames;
				}

			}
		}

		/// <summary>
		/// The focused block and the focused available name must both exist; the name is added to
		/// the block, the available list is rebuilt without it, and the spin maximum is raised to
		/// the block's field count, so with three fields the count can be at most 3.
		/// </summary>
		private void addField() {
			if (mergedFieldsGridView.FocusedRowHandle != Int32.MinValue) {
				int dataSourceRowIndex = mergedFieldsGridView.GetDataSourceRowIndex(mergedFieldsGridView.FocusedRowHandle);

				MergeBlockSingleStorage mergedFieldBlock = tmpMergeBlocksStorage[dataSourceRowIndex];

				if (availableFieldsGridView.FocusedRowHandle != Int32.MinValue) {
					int fixedRowHandle = availableFieldsGridView.GetDataSourceRowIndex(availableFieldsGridView.FocusedRowHandle);

					String fieldName = tmpAvailableFieldNames[fixedRowHandle];
					mergedFieldBlock.AddFieldName(fieldName);
					fieldsToMergeGridView.RefreshData();
					refreshAvailableFields(mergedFieldBlock);
					onlyFirstNotEmptyValuesSpinEdit.Properties.MaxValue = (Decimal)mergedFieldBlock.MergedFieldNames.Count;
				}
			}
		}

		/// <summary>
		/// The removed name comes back in the available list because refreshAvailableFields
		/// rebuilds it from the block's remaining fields.
		/// </summary>
		private void removeField() {
			if (mergedFieldsGridView.FocusedRowHandle != Int32.MinValue) {
				int dataSourceRowIndex = mergedFieldsGridView.GetDataSourceRowIndex(mergedFieldsGridView.FocusedRowHandle);
				MergeBlockSingleStorage mergedFieldBlock = tmpMergeBlocksStorage[dataSourceRowIndex];

				if (fieldsToMergeGridView.FocusedRowHandle != Int32.MinValue) {
					int fixedRowHandle = fieldsToMergeGridView.GetDataSourceRowIndex(fieldsToMergeGridView.FocusedRowHandle);

					String fieldName = mergedFieldBlock[fixedRowHandle];
					mergedFieldBlock.RemoveFieldName(fieldName);
					fieldsToMergeGridView.RefreshData();
					refreshAvailableFields(mergedFieldBlock);
				}
			}
		}

		/// <summary>
		/// The Delimiter property turns the radio choice, or the custom text, into the string
		/// stored on the focused block.
		/// </summary>
		private void delimiterChanged() {
			if (mergedFieldsGridView.FocusedRowHandle != Int32.MinValue) {
				int dataSourceRowIndex = mergedFieldsGridView.GetDataSourceRowIndex(mergedFieldsGridView.FocusedRowHandle);
				tmpMergeBlocksStorage[dataSourceRowIndex].Delimiter = Delimiter;
			}
		}
		private void onlyFirstNotEmptyCountChanged() {
			if (mergedFieldsGridView.FocusedRowHandle != Int32.MinValue) {
				int dataSourceRowIndex = mergedFieldsGridView.GetDataSourceRowIndex(mergedFieldsGridView.FocusedRowHandle);
				tmpMergeBlocksStorage[dataSourceRowIndex].OnlyFirstNotEmptyCount = Convert.ToInt32(onlyFirstNotEmptyValuesSpinEdit.Value);
			}
		}

		private void addMergedFieldSimpleButton_Click(object sender, EventArgs e) {
			newMergedField();
		}

		/// <summary>
		/// okSimpleButton has DialogResult.OK, so the form closes after this copy into the caller's
		/// storage.
		/// </summary>
		private void okSimpleButton_Click(object sender, EventArgs e) {
			this.MergeBlocksStorage.Copy(tmpMergeBlocksStorage);
		}

		private void mergedFieldsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			if (e.FocusedRowHandle != Int32.MinValue) {               
				int dataSourceRowIndex = mergedFieldsGridView.GetDataSourceRowIndex(mergedFieldsGridView.FocusedRowHandle);
				MergeBlockSingleStorage mergedFieldBlock = tmpMergeBlocksStorage[dataSourceRowIndex];

				fieldsToMergeGridControl.DataSource = mergedFieldBlock.MergedFieldNames;
				fieldsToMergeGridView.Columns[0].Caption = Localizer.MergedFieldsEditorForm.NameText;

				fieldsToMergeGridControl.Refresh();

				refreshAvailableFields(mergedFieldBlock);

				// The count is read and the maximum set first, so the count is not clamped to the
				// previous block's maximum. Setting Value raises EditValueChanged, which writes the
				// same count back to the newly focused block.
				var onlyFirstNotEmptyCount = mergedFieldBlock.OnlyFirstNotEmptyCount;
				onlyFirstNotEmptyValuesSpinEdit.Properties.MaxValue = (Decimal)mergedFieldBlock.MergedFieldNames.Count;
				onlyFirstNotEmptyValuesSpinEdit.Value = (Decimal)onlyFirstNotEmptyCount;

				// The radio index is restored from the block's enum, and the text box shows the
				// block's delimiter only when that enum is CUSTOM.
				delimiterRadioGroup.SelectedIndex = (Int32)mergedFieldBlock.DelimiterEnum;
				Boolean enabled = delimiterRadioGroup.SelectedIndex == (Int32)CsvDelimiters.CUSTOM;
				delimiterTextEdit.Enabled = delimiterLabelControl.Enabled = enabled;

				if (enabled)
					delimiterTextEdit.Text = mergedFieldBlock.Delimiter;
				else
					delimiterTextEdit.Text = String.Empty;
			}
		}

		/// <summary>
		/// All names minus the block's fields: with available [A, B, C] and block fields [B], the
		/// grid shows [A, C]. List.Remove drops only the first match, so a name listed twice stays
		/// once.
		/// </summary>
		private void refreshAvailableFields(MergeBlockSingleStorage mergedFieldBlock) {
			tmpAvailableFieldNames.Clear();
			tmpAvailableFieldNames.AddRange(AvailableFieldNames);
			for (int i = 0; i < mergedFieldBlock.MergedFieldNames.Count; i++) {
				var removedName = mergedFieldBlock.MergedFieldNames[i];
				tmpAvailableFieldNames.Remove(removedName);
			}
			availableFieldsGridControl.DataSource = tmpAvailableFieldNames;
			availableFieldsGridView.RefreshData();
		}						

		private void addFieldSimpleButton_Click(object sender, EventArgs e) {
			addField();
		}

		private void removeSimpleButton_Click(object sender, EventArgs e) {
			removeField();
		}

		private void removeMergedFieldsSimpleButton_Click(object sender, EventArgs e) {
			removeMergedField();
		}

		private void availableFieldsGridView_DoubleClick(object sender, EventArgs e) {
			addField();
		}

		private void fieldsToMergeGridView_DoubleClick(object sender, EventArgs e) {
			removeField();
		}

		private void delimiterRadioGroup_SelectedIndexChanged(object sender, EventArgs e) {
			// Only a change the user makes in the focused radio group is written back; the
			// SelectedIndex set in mergedFieldsGridView_FocusedRowChanged does not overwrite the
			// block.
			if (delimiterRadioGroup.Focused) {
				delimiterTextEdit.Enabled = delimiterLabelControl.Enabled = delimiterRadioGroup.SelectedIndex == (Int32)CsvDelimiters.CUSTOM;
				delimiterChanged();
			}
		}

		private void delimiterTextEdit_EditValueChanged(object sender, EventArgs e) {
			// Controls[0] is the editor's inner text box; checking its focus keeps the Text set in
			// mergedFieldsGridView_FocusedRowChanged from being written back as an edit.
			if (delimiterTextEdit.Controls[0].Focused) {
				delimiterChanged();
			}
		}

		private void onlyFirstNotEmptyValuesSpinEdit_EditValueChanged(object sender, EventArgs e) {
			onlyFirstNotEmptyCountChanged();
		}
	}
}
