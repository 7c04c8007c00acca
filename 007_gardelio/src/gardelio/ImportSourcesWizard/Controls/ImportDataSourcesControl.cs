/*
 * Lists the import stages for the tables selected in the view model and shows how each stage is
 * doing while the import runs. AssignData builds the stage list: one import stage per table,
 * followed by a copy stage when the project details ask for sources to be copied into the project.
 * MoveNext advances a cursor over that list, and NotifyProgress writes status into the stage under
 * the cursor and refreshes its grid row. AssignData must run first, because until then the list is
 * empty and NotifyProgress does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelviNex.Common.UI.Extensions;
using VelviNex.Data.Import.Descriptors;
using gardelio.Globalization;
using gardelio.ImportSourcesWizard.Helpers;
using gardelio.ImportSourcesWizard.ImportStages;
using DevExpress.XtraEditors;

namespace gardelio.ImportSourcesWizard.Controls
{
    /// <summary>
    /// Main page of the import tables wizard
    /// </summary>
    public partial class ImportDataSourcesControl : XtraUserControl
    {
        private ImportViewModel _viewModel;
        private List<ImportStageBase> _importStages;
        /// <summary>
        /// Index of the stage that NotifyProgress updates; InitImportSteps resets it to 0.
        /// </summary>
        private int _currentStage;

        public ImportDataSourcesControl()
        {
            InitializeComponent();
            _importStages = new List<ImportStageBase>();
        }

        public void AssignData(ImportViewModel viewModel)
        {
            _viewModel = viewModel;
            InitImportSteps();
        }

        public void MoveNext()
        {
            // The cursor stops at the last stage, so extra calls keep pointing at the final row
            // instead of going out of range.
            if (_currentStage + 1 < _importStages.Count)
                _currentStage++;
        }

        public void NotifyProgress(string message, ExecutionResult result, string issueInfo)
        {
            // The list is empty before AssignData, or when no tables are selected.
            if (_importStages == null || _importStages.Count == 0)
                return;

            ImportStageBase stage = _importStages[_currentStage];
            stage.StageName = message;
            stage.Result = result;
            ((ImportStage)stage).IssueInfo += Environment.NewLine + issueInfo;

            // Only the row refresh goes through SafeBeginInvoke; the stage fields above are set on
            // the calling thread.
            this.SafeBeginInvoke(() =>
            {
                ImportStagesView.RefreshRow(stage.RowHandle);
            });
        }

        private void InitImportSteps()
        {
            // The grid, its columns, the list and the cursor are all cleared so a repeated
            // AssignData replaces the old rows rather than adding to them.
            ImportStagesGrid.DataSource = null;
            ImportStagesView.Columns.Clear();
            _importStages.Clear();
            _currentStage = 0;

            int tableCount = _viewModel.SelectedTables.Count;
            int importStepIndex = 0;
            // With two tables and copying on, the ids come out as 0 import A, 1 copy A, 2 import
            // B, 3 copy B.
            for (int i = 0; i < tableCount; i++)
            {
                TableDescriptor tableDescriptor = _viewModel.SelectedTables[i];
                ImportStage importStage = new ImportStage();
                importStage.StageId = importStepIndex++;
                importStage.StageName = string.Format(Localizer.ImportDataSourcesWizard.ImportToLibraryMessage, tableDescriptor.Name);
                importStage.Result = ExecutionResult.Pending;
                _importStages.Add(importStage);

                if (_viewModel.CurrentProjectDetails.ImportSourcesToProject)
                {
                    // Takes the name of the folder that holds DataPath; for a DataPath of
                    // Projects\Alpha\data the result is Alpha.
                    string projectName = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(_viewModel.CurrentProjectDetails.DataPath));
                    ImportStage copyStage = new ImportStage();
                    copyStage.StageId = importStepIndex++;
                    copyStage.StageName = string.Format(Localizer.ImportDataSourcesWizard.CopyToProjectMessage, tableDescriptor.Name, projectName);
                    copyStage.Result = ExecutionResult.Pending;
                    _importStages.Add(copyStage);
                }
            }

            ImportStagesGrid.DataSource = _importStages;

            // Each stage keeps its row index so NotifyProgress can refresh its row. This assumes
            // the view lists the rows in list order at this point.
            for (int i = 0; i < ImportStagesView.RowCount; i++)
            {
                ImportStage rowItem = ImportStagesView.GetRow(i) as ImportStage;
                if (rowItem != null)
                {
                    rowItem.RowHandle = i;
                }
            }

            ImportStagesGrid.BeginInit();
            ImportStagesView.BeginInit();

            DataGridViewHelper.AddStatusColumnToTaskGrid(ImportStagesView, "ResultIcon");
            DataGridViewHelper.HideGridColumn(ImportStagesView, "Result");

            DataGridViewHelper.MakeGridColumnAsHyperlink(ImportStagesView, "ResultText", ResultHyperlinkOnClick,50, 3);
            DataGridViewHelper.ConfigureColumn(ImportStagesView, "ResultText", false, null, Localizer.ImportDataSourcesWizard.StatusMessage);

            DataGridViewHelper.HideGridColumn(ImportStagesView, "RowHandle");

            DataGridViewHelper.ConfigureColumn(ImportStagesView, "StageId", true, 5, "#");
            DataGridViewHelper.ConfigureColumn(ImportStagesView, "StageName", true, 300, Localizer.ImportDataSourcesWizard.ProcessDescriptionMessage);
            DataGridViewHelper.ConfigureColumn(ImportStagesView, "ResultIcon", true, null, " ");

            DataGridViewHelper.MoveAndResizeColumn(ImportStagesView, "ResultIcon", 2, 5);

            ImportStagesGrid.EndInit();
            ImportStagesView.EndInit();
            Application.DoEvents();
        }

        private void ResultHyperlinkOnClick(object sender, EventArgs e)
        {
            // A negative focused handle means no data row is focused.
            if (ImportStagesView.FocusedRowHandle == int.MinValue || ImportStagesView.FocusedRowHandle < 0) return;

            ImportStage stage = ImportStagesView.GetFocusedRow() as ImportStage;
            // Details are shown only for stages that ended in failure or a warning.
            if (stage == null || !(stage.Result == ExecutionResult.Fail || stage.Result == ExecutionResult.Warning))
                return;

            using (var form = new ImportErrorDetailsForm())
            {
                form.DetailsText = stage.IssueInfo;
                form.ShowDialog();
            }
        }
    }
}
