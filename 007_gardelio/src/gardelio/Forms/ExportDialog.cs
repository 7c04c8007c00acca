/*
 * Builds the settings for one export from a modal dialog: the target source type, the table and
 * schema names, and option checkboxes. The constructor stores the excluded sources, the row counts
 * and the mode, then greys out sources in the selector. On Load and on every source change,
 * UpdateControls resets the options to what the chosen source supports and shows any record-limit
 * note. The table name and the record limit are checked when their controls validate and again in
 * FormClosing, where an OK close is cancelled if either check fails. ExportParams is created in
 * the constructor, but its fields other than SourceType are copied from the controls only in
 * FormClosed, so callers should read it after the dialog has closed.
 */
using gardelio.ConnectorsGUI;
using gardelio.Data;
using gardelio.DataExport;
using gardelio.Export;
using gardelio.Globalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VelviNex.Core;
using DevExpress.XtraEditors;
using DXErrorProvider = DevExpress.XtraEditors.DXErrorProvider;
using System.Security.Principal;
using gardelio.Helpers;

namespace gardelio.Forms
{
    public partial class ExportDialog : OkCancelForm
    {
        /// <summary>
        /// Export parameters.
        /// </summary>
        public ExportParameters ExportParams
        {
            get
            {
                // Returns the same instance for the dialog's whole life; apart from SourceType,
                // its values are stale until the form has closed.
                return _parameters;
            }
        }

        /// <summary>
        /// _sourcesInvisibleForExport
        /// </summary>
        private readonly IEnumerable<SourceDb> _sourcesInvisibleForExport;

        /// <summary>
        /// Created once in the constructor. SourceType is kept in step on each source change; the
        /// other fields are written only by UpdateExportParameters.
        /// </summary>
        private ExportParameters _parameters;

        /// <summary>
        /// _selectSourceOnly
        /// </summary>
        private bool _selectSourceOnly;

        /// <summary>
        /// _isAdministrator
        /// </summary>
        private bool _isAdministrator;

        /// <summary>
        /// _sourcesToDisable
        /// </summary>
        private IEnumerable<SourceDb> _sourcesToDisable;

        /// <summary>
        /// _rowsTotal
        /// </summary>
        private int _rowsTotal;

        /// <summary>
        /// _rowsFiltered
        /// </summary>
        private int _rowsFiltered;

        /// <summary>
        /// The dialog of one export: the targets not offered, the targets that cannot take it, the
        /// table's records and those the grid's filter leaves, and whether only the target is
        /// picked (the records are written later).
        /// </summary>
        public ExportDialog(IEnumerable<SourceDb> sourcesInvisibleForExport, IEnumerable<SourceDb> sourcesToDisable, int rowsTotal, int rowsFiltered, bool selectSourceOnly)
        {
            // Must run first, because the selector read below is created here.
            InitializeComponent();
            _sourcesInvisibleForExport = sourcesInvisibleForExport;
            _sourcesToDisable = sourcesToDisable;
            _rowsTotal = rowsTotal;
            _rowsFiltered = rowsFiltered;
            _selectSourceOnly = selectSourceOnly;
            // Checked once at construction; UpdateControls uses it to block Tableau exports when
            // the process lacks administrator rights.
            _isAdministrator = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            // Takes whatever source the selector holds right after InitializeComponent, which the
            // designer sets to CSV.
            _parameters = new ExportParameters { SourceType = DataSourceTypeSelectorControl.SelectedSource };
            DisableSources();
        }

        /// <summary>
        /// UpdateControls
        /// </summary>
        private void UpdateControls()
        {
            // Every option checkbox is unchecked on each call, so switching source discards
            // earlier choices.
            SourceDb sourceType = DataSourceTypeSelectorControl.SelectedSource;
            TableNameTextEdit.Enabled = true;
            TableNameTextEdit.ReadOnly = false;
            // "Open after exporting" is offered only when the source can be opened and records
            // will actually be written, i.e. not in select-only mode.
            OpenAfterExportingCheckEdit.Enabled = sourceType.IsOpenable() && !_selectSourceOnly;
            OpenAfterExportingCheckEdit.Checked = false;
            BulkCopyCheckEdit.Enabled = sourceType.BulkCopyIsPossible();
            BulkCopyCheckEdit.Checked = false;
            OverrideSchemeCheckEdit.Enabled = sourceType.ChangeSchemeIsPossible();
            // The schema box stays disabled until the override checkbox is ticked again.
            SchemeNameTextEdit.Enabled = false;
            labelControl1.Enabled = false;
            OverrideSchemeCheckEdit.Checked = false;
            // Drops markers left from the previous source before this source's own are set.
            errorProvider.ClearErrors();

            DescriptionMemoEdit.Text = string.Empty;
            DescriptionMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            // Example: with a limit of 1000, 1500 total rows and 800 filtered, ticking the
            // filtered-only box keeps the text green (800 ≤ 1000); otherwise 1500 > 1000 turns it
            // Tomato. Unlike ValidateSourceType, this colouring does not look at
            // _selectSourceOnly.
            if (sourceType.HasRecordLimit())
            {

                DescriptionMemoEdit.Text = VelviNex.Data.Helpers.ExcelHelper.GetRecordLimitMessage(sourceType);
                var rows = ExportFilteredColumnsCheckEdit.Checked ? _rowsFiltered : _rowsTotal;
                var limit = VelviNex.Data.Helpers.ExcelHelper.GetRecordLimit(sourceType);
                if (rows > limit)
                {
                    DescriptionMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Tomato;
                }
            }
            else if (sourceType.IsCrm())
            {
                // For CRM targets the table name becomes read-only, and an information marker
                // explains how the table is chosen.
                errorProvider.SetError(TableNameTextEdit, Localizer.ExportForm.CRMTableSelectionMessage,
                            DXErrorProvider.ErrorType.Information);
                TableNameTextEdit.ReadOnly = true;
            }
            else
            {
                TableNameTextEdit.ReadOnly = false;
            }

            // Runs after the branches above, so for Tableau it overwrites any description text set
            // there.
            if (sourceType == SourceDb.Tableau && !_isAdministrator)
            {
                DescriptionMemoEdit.Text = "Please run DME under administrator to export to Tableau.";
                errorProvider.SetError(DataSourceTypeSelectorControl, "Application is not running as administrator.");
            }
        }

        /// <summary>
        /// DisableSources
        /// </summary>
        private void DisableSources()
        {
            // Hidden and disabled sources go through the same selector call.
            DataSourceTypeSelectorControl.DisableSources(_sourcesInvisibleForExport);
            DataSourceTypeSelectorControl.DisableSources(_sourcesToDisable);
        }

        private void UpdateExportParameters()
        {
            // Copied whatever the close result; the schema name is copied even when the override
            // box is unchecked.
            _parameters.SourceType = DataSourceTypeSelectorControl.SelectedSource;
            _parameters.TableName = TableNameTextEdit.Text;
            _parameters.SchemaName = SchemeNameTextEdit.Text;
            _parameters.ExportFilteredColumnsOnly = ExportFilteredColumnsCheckEdit.Checked;
            _parameters.BulkCopy = BulkCopyCheckEdit.Checked;
            _parameters.OpenAfterExporting = OpenAfterExportingCheckEdit.Checked;
        }

        /// <summary>
        /// ValidateTableName
        /// </summary>
        /// <returns></returns>
        private bool ValidateTableName()
        {
            var sourceType = DataSourceTypeSelectorControl.SelectedSource;
            var tableName = TableNameTextEdit.Text;

            // Clears every marker on the provider, including the CRM note and the Tableau
            // administrator error set by UpdateControls.
            errorProvider.ClearErrors();
            // Tableau extracts need no table name, so nothing else is checked for them.
            if (sourceType == SourceDb.TableauExtract)
            {
                return true;
            }
            if (string.IsNullOrEmpty(tableName) && sourceType != SourceDb.TableauExtract)
            {
                errorProvider.SetError(TableNameTextEdit, Localizer.PopUps.TableNameNotDefined.Text);
                return false;
            }
            string invalidCharacter;
            // The helper reports the offending character through the out parameter, and that
            // character is inserted into the error message.
            if (!ExportFormHelper.IsTableNameValid(tableName, sourceType, out invalidCharacter))
            {

                string msg = string.Format(gardelio.Properties.Resources.ExportForm_exportSimpleButton_Click_Invalid_name___0_, invalidCharacter);

                errorProvider.SetError(TableNameTextEdit, msg, DXErrorProvider.ErrorType.Default);
                return false;
            }
            return true;
        }

        /// <summary>
        /// TableNameTextEdit_Validating
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void TableNameTextEdit_Validating(object sender, CancelEventArgs e)
        {
            // The result is ignored and e.Cancel is never set, so focus can leave with the marker
            // still shown. This handler is also attached to the schema box, yet it always checks
            // the table name.
            ValidateTableName();
        }

        /// <summary>
        /// ValidateSourceType
        /// </summary>
        private bool ValidateSourceType()
        {

            // Fails only when records will be written, the source has a record limit, and the
            // chosen row count exceeds it. The description text and colour are updated as a side
            // effect.
            var sourceType = DataSourceTypeSelectorControl.SelectedSource;

            DescriptionMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            if (!_selectSourceOnly && sourceType.HasRecordLimit())
            {
                DescriptionMemoEdit.Text = VelviNex.Data.Helpers.ExcelHelper.GetRecordLimitMessage(sourceType);
                var rows = ExportFilteredColumnsCheckEdit.Checked ? _rowsFiltered : _rowsTotal;
                var limit = VelviNex.Data.Helpers.ExcelHelper.GetRecordLimit(sourceType);

                if (rows > limit)
                {
                    DescriptionMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Tomato;
                    if (rows > limit)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// DataSourceTypeSelectorControl_SelectedSourceChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void DataSourceTypeSelectorControl_SelectedSourceChanged(object sender, EventArgs e)
        {
            // Updated immediately so ExportParams reports the current choice even before the form
            // closes.
            _parameters.SourceType = DataSourceTypeSelectorControl.SelectedSource;
            UpdateControls();
        }

        /// <summary>
        /// ExportDialog_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ExportDialog_Load(object sender, EventArgs e)
        {

            // Runs once when the form is shown, so the controls match the selector's initial
            // source.
            UpdateControls();
        }

        /// <summary>
        /// ExportDialog_FormClosed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">FormClosedEventArgs</param>
        private void ExportDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after every close, whether OK or Cancel.
            UpdateExportParameters();
        }

        /// <summary>
        /// DataSourceTypeSelectorControl_Validating
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void DataSourceTypeSelectorControl_Validating(object sender, CancelEventArgs e)
        {
            // The result only recolours the description; focus is not held.
            ValidateSourceType();
        }

        /// <summary>
        /// ExportDialog_FormClosing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void ExportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Because of short-circuit evaluation, the record-limit check is skipped when the
            // table name is already invalid. Only an OK close can be cancelled, so Cancel or the
            // window's close box always closes the dialog.
            var valid = ValidateTableName() && ValidateSourceType();
            e.Cancel = !valid && DialogResult == DialogResult.OK;

        }

        /// <summary>
        /// ExportFilteredColumnsCheckEdit_CheckedChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ExportFilteredColumnsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Re-evaluates the limit against the other row count; for example, unchecking the box
            // switches from _rowsFiltered to _rowsTotal.
            ValidateSourceType();
        }

        /// <summary>
        /// OverrideSchemeCheckEdit_CheckedChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void OverrideSchemeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The schema label and box follow this checkbox; UpdateControls unchecks it on each
            // source change, which disables both again.
            SchemeNameTextEdit.Enabled = OverrideSchemeCheckEdit.Checked;
            labelControl1.Enabled = OverrideSchemeCheckEdit.Checked;
        }
    }
}
