/*
 * Runs a three-page import wizard: pick a source type, choose tables (or a custom SQL script) from
 * that source, then run the import with live progress. One ImportViewModel is shared by every page
 * control and by the MultipleSourceImporter, so the selections made on the second page are what
 * the importer reads. Page-change events drive the flow: arriving on the second page without going
 * back loads source descriptors, and leaving it forward starts the importer. Importer events come
 * back through SafeInvoke and add progress lines to the completion page; completion restores the
 * wizard buttons and raises DataSourcesImported.
 */
using VelviNex.Common.UI.Extensions;
using VelviNex.Core.Licensing.EventArguments;
using VelviNex.Core.Utils;
using VelviNex.Data;
using VelviNex.Data.Import.Descriptors;
using gardelio.DataGUI.FieldsChooserRenamer;
using gardelio.Data;
using gardelio.Globalization;
using gardelio.ImportSourcesWizard.Controls;
using gardelio.ImportSourcesWizard.EventArguments;
using gardelio.ImportSourcesWizard.Helpers;
using gardelio.ImportSourcesWizard.WaitFormRelated;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelviNex.Data.Import.Helpers;

namespace gardelio.ImportSourcesWizard
{
    public partial class ImportDataSourcesWizard : XtraForm
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor; its progress delegates and events are attached in
        /// InitializeSourceImporter.
        /// </summary>
        private MultipleSourceImporter _sourceImporter;
        private readonly ImportViewModel _viewModel = new ImportViewModel();
        private readonly WizardButtonsHelper _wizardButtonsHelper = new WizardButtonsHelper();
        /// <summary>
        /// Shared cancel flag: handed to the wait form in OnBeforeProgress, read by
        /// DescriptorHelper.IsCanceled while descriptors load, and reset to false in
        /// OnAfterProgress.
        /// </summary>
        private Locker _locker = new Locker();

        #endregion

        #region Constructors

        public ImportDataSourcesWizard()
        {
            // The designer controls must exist before InitViewModel attaches handlers to them.
            InitializeComponent();
            InitViewModel();
            InitializeSourceImporter();
        }

        #endregion

        #region Publics

        /// <summary>
        /// Raised once the importer reports completion, cancelled runs included.
        /// </summary>
        public event EventHandler<ImportCompletedEventArgs> DataSourcesImported;
        public ImportViewModel ViewModel { get { return _viewModel; } }

        #endregion

        #region Privates

        /// <summary>
        /// Both page controls must report a valid table state, and at least one must have a
        /// selection. For example, a valid tables control with two tables plus an invalid script
        /// control gives false.
        /// </summary>
        private bool CanImport
        {
            get
            {
                return SelectTablesControl.TableValid && CustomScriptControl.TableValid &&
                       (SelectTablesControl.AnyTableSelected || CustomScriptControl.AnyTableSelected);
            }
        }

        /// <summary>
        /// Both page controls feed the same handlers, and a selection change is routed to the
        /// validity handler so Next is recomputed either way.
        /// </summary>
        private void InitViewModel()
        {
            SelectSourceControl.AssignViewModel(_viewModel);
            _viewModel.SourceTypeChanged += ViewModel_SourceTypeChanged;
            SelectSourceControl.SourceTypeSelected += SelectSourceControl_SourceTypeSelected;
            // Reset after the handlers are attached so the wizard starts with no source chosen.
            _viewModel.SelectedSource = null;
            SelectTablesControl.AssignData(_viewModel);
            SelectTablesControl.FieldsValidChanged += SelectTablesControl_FieldsValidChanged;
            SelectTablesControl.TableValidChaned += SelectTablesControl_TableValidChaned;
            SelectTablesControl.TableSelectedChaned += SelectTablesControl_TableValidChaned;
            CustomScriptControl.AssignData(_viewModel);
            CustomScriptControl.FieldsValidChanged += SelectTablesControl_FieldsValidChanged;
            CustomScriptControl.TableValidChaned += SelectTablesControl_TableValidChaned;
            CustomScriptControl.TableSelectedChaned += SelectTablesControl_TableValidChaned;
            // Only the tables control gets these callbacks, which show and close the wait form.
            SelectTablesControl.OnAfterProgress = OnAfterProgress;
            SelectTablesControl.OnBeforeProgress = OnBeforeProgress;
        }

        private void InitializeSourceImporter()
        {
            _sourceImporter = new MultipleSourceImporter(_viewModel);
            _sourceImporter.TableCopyProgressDelegate = OnTableCopyProgress;
            _sourceImporter.FileCopyProgressDelegate = OnFileCopyProgress;
            _sourceImporter.MinimumDiskSpaceReachedDelegate = DataEventsGui.OnMinSpaceReached;
            _sourceImporter.ImportCompleted += _sourceImporter_ImportCompleted;
            _sourceImporter.NotifyProgress += _sourceImporter_NotifyProgress;
            _sourceImporter.MoveNext += _sourceImporter_MoveNext;
        }

        /// <summary>
        /// When reimport is true (the user came back from the completion page), the loaded
        /// descriptors are kept and only aliases and grids are refreshed. Returns false on a
        /// declined prompt, no selected source, or no descriptors found.
        /// </summary>
        private bool ActivateAddRemoveSourcePage(bool reimport)
        {
            // Hidden first so the tab stays hidden on any early return.
            ScriptXtraTabPage.PageVisible = false;

            // Asks only on a fresh load that would replace existing descriptors; answering
            // anything but Yes keeps them.
            if (!reimport && _viewModel.SourceDescriptors != null && _viewModel.SourceDescriptors.Count > 0 && XtraMessageBox.Show(Localizer.ImportDataSourcesWizard.ClearSourcesMessage, Localizer.ImportDataSourcesWizard.ClearSourcesCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return false;
            }

            if (!_viewModel.SelectedSource.HasValue)
            {
                return false;
            }

            SourceDb selectedSource = _viewModel.SelectedSource.Value;

            if (!reimport)
            {
                // These handlers are attached only around GetSourceDescriptors and removed right
                // after, so the helper shows this form's wait form only during that call.
                DescriptorHelper.OnBeforeProgress += OnBeforeProgress;
                DescriptorHelper.OnAfterProgress += OnAfterProgress;
                DescriptorHelper.IsCanceled = () => _locker.IsCanceled;
                List<SourceDescriptor> sourceDescriptors = MultipleImportHelper.GetSourceDescriptors(selectedSource, OnProgress);
                DescriptorHelper.OnBeforeProgress -= OnBeforeProgress;
                DescriptorHelper.OnAfterProgress -= OnAfterProgress;

                // A null or empty result leaves the previous descriptors in place.
                if (sourceDescriptors == null || sourceDescriptors.Count == 0)
                {
                    return false;
                }

                _viewModel.ClearDescriptors();

                foreach (var sourceDescriptor in sourceDescriptors)
                {
                    _viewModel.AddDescriptor(sourceDescriptor);
                }
            }



            // The script tab is offered only when the first descriptor allows custom SQL; an empty
            // list keeps it hidden.
            ScriptXtraTabPage.PageVisible = _viewModel.SourceDescriptors.Count > 0 && _viewModel.SourceDescriptors[0].AllowCustomSql;

            // Aliases are updated before the controls re-read their validity and data.
            DescriptorHelper.UpdateTableAliases(_viewModel.Tables, _viewModel.SourceDescriptors, _viewModel.ProjectSources);

            CustomScriptControl.UpdateTableValidState();
            SelectTablesControl.UpdateTableValidState();
            SelectTablesControl.RefreshDataSource();
            SelectTablesControl.ActionsWhenHaveOnlyOneSource();
            CustomScriptControl.RefreshDataSource();
            return true;
        }

        private void OnAfterProgress()
        {
            // Closes only an open wait form and clears the cancel flag so the next load starts
            // uncancelled.
            if (ImportSplashScreen.IsSplashFormVisible)
            {
                ImportSplashScreen.CloseWaitForm();
                _locker.IsCanceled = false;
            }
        }

        private void OnBeforeProgress()
        {
            ImportSplashScreen.ShowWaitForm();
            ImportSplashScreen.SetWaitFormDescription(Localizer.ImportDataSourcesWizard.PleaseWait);
            // Passes _locker to the wait form, the same object whose IsCanceled DescriptorHelper
            // polls.
            ImportSplashScreen.SendCommand(ImportWaitForm.WaitFormCommand.SendObject, _locker);
        }

        private void OnProgress(double progresscount, string message, string unit, string unitspersec, long totalcount)
        {
            // Example: message "Reading", progresscount 3.7, totalcount 10 gives "Reading", a
            // newline, the progress label, a tab, then "(3 / 10)"; the cast truncates.
            string strcaption = string.Format("{0}{1}{2}:\t({3} / {4})", message, Environment.NewLine, Localizer.ImportDataSourcesWizard.ProgressMessage, (int)progresscount, totalcount);
            ImportSplashScreen.SetWaitFormDescription(strcaption);
        }

        private void ActivateAddSourcesPage()
        {
            // Finish, Back and Cancel are locked while the import runs; the bottom panel's own
            // Cancel button takes over.
            SetWizardButtonsVisibility(false);
            _wizardButtonsHelper.HideCancelButton();
            BottomPanelControl.Visible = true;
            ImportSourcesControl.AssignData(_viewModel);
            _sourceImporter.DemoRecordLimitExceeded += sourceImporter_DemoRecordLimitExceeded;
            // Results return through the importer's events wired in InitializeSourceImporter.
            _sourceImporter.Start();
        }

        private void sourceImporter_DemoRecordLimitExceeded(object sender, LicensingEventArgs e)
        {
            XtraMessageBox.Show(e.IssueDescription, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void CancelProcess()
        {
            _sourceImporter.Cancel();
        }

        private bool CancelConfirmed()
        {
            return XtraMessageBox.Show(Localizer.PopUps.CancelOperation.Text, Localizer.PopUps.CancelOperation.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void OnTableCopyProgress(double progresscount, string message, string unit, string unitspersec, long totalcount)
        {
            int value = (int)progresscount;
            ImportSourcesControl.NotifyProgress(string.Format(Localizer.ImportDataSourcesWizard.ImportingSourcesMessage, value), ImportStages.ExecutionResult.Info, string.Empty);
            // Lets queued window messages, such as repaints, be processed so the progress text
            // updates while copying continues.
            Application.DoEvents();
        }

        private void OnFileCopyProgress(double progresscount, string message, string unit, string unitspersec, long totalcount)
        {
            // The value is truncated before formatting, e.g. 1234567.8 becomes 1234567 and, under
            // an English culture, "1,234,567".
            string value = String.Format("{0:n0}", (long)progresscount);
            ImportSourcesControl.NotifyProgress(string.Format(Localizer.ImportDataSourcesWizard.CopyingTableMessage, value), ImportStages.ExecutionResult.Info, string.Empty);
            Application.DoEvents();
        }

        protected void OnDataSourcesImported(ImportCompletedEventArgs e)
        {
            DataSourcesImported?.Invoke(this, e);
        }

        /// <summary>
        /// All three flags move together: off while importing, on again when the importer
        /// completes.
        /// </summary>
        private void SetWizardButtonsVisibility(bool visible)
        {
            WizardPageComplete.AllowFinish = visible;
            WizardPageComplete.AllowBack = visible;
            WizardPageComplete.AllowCancel = visible;
        }

        #endregion

        #region Form Controls Events

        private void ImportDataSourcesWizard_Load(object sender, EventArgs e)
        {
            BottomPanelControl.Visible = false;
        }

        private void ViewModel_SourceTypeChanged(object sender, DmeSourceChangedEventArgs e)
        {
            // Next is enabled only once a source type is chosen; Back stays hidden on the first
            // page.
            WizardPageSourceSelect.AllowNext = e.SourceType.HasValue;
            _wizardButtonsHelper.SetBackButtonVisibility(ImportWizardControl.SelectedPage != WizardPageSourceSelect);
        }

        void SelectSourceControl_SourceTypeSelected(object sender, DmeSourceChangedEventArgs e)
        {
            // Choosing a source jumps straight to the table page, which triggers
            // ImportWizardControl_SelectedPageChanged and the descriptor load.
            ImportWizardControl.SelectedPage = WizardPageAddRemoveSource;
        }

        private void ImportWizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // The Next button reads Import while the table page is the target, otherwise Next.
            ImportWizardControl.NextText = e.Page == WizardPageAddRemoveSource ? Localizer.ImportDataSourcesWizard.ImportMessage : Localizer.ImportDataSourcesWizard.NextMessage;
            WizardPageAddRemoveSource.AllowNext = _viewModel.SelectedTables.Count > 0;


            // Leaving for the completion page is blocked when the tables control reports import
            // not possible. The grids are refreshed and saved in both cases.
            if (e.Page == WizardPageComplete)
            {
                if (!SelectTablesControl.ImportIsPossible())
                {
                    e.Cancel = true;
                    ImportWizardControl.NextText = Localizer.ImportDataSourcesWizard.ImportMessage;
                    WizardPageAddRemoveSource.AllowNext = false;
                }

                CustomScriptControl.RefreshGridViews();
                SelectTablesControl.SaveGrids();
            }
        }

        private void ImportWizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            _wizardButtonsHelper.ShowCancelButton();
            // Back is hidden only on the first page.
            _wizardButtonsHelper.SetBackButtonVisibility(e.Page != WizardPageSourceSelect);


            if (e.Page == WizardPageAddRemoveSource)
            {
                // Arriving backward means reimport, so existing descriptors are kept.
                ActivateAddRemoveSourcePage(e.Direction == Direction.Backward);
            }
            else
            {
                // The import starts only when moving forward out of the table page.
                if (e.PrevPage == WizardPageAddRemoveSource && e.Direction == Direction.Forward)
                {
                    ActivateAddSourcesPage();
                }
            }
        }

        void SelectTablesControl_TableValidChaned(object sender, EventArgs e)
        {
            WizardPageAddRemoveSource.AllowNext = CanImport;
        }

        private void SelectTablesControl_FieldsValidChanged(object sender, EventArgs e)
        {
            // A FieldsChooseRenameControl sender must also report FieldsValid; other senders need
            // only CanImport.
            WizardPageAddRemoveSource.AllowNext = CanImport && (!(sender is FieldsChooseRenameControl) || ((FieldsChooseRenameControl)sender).FieldsValid);
        }
        private void _sourceImporter_ImportCompleted(object sender, ImportCompletedEventArgs e)
        {
            // All importer handlers marshal their UI work through SafeInvoke.
            this.SafeInvoke(() =>
            {
                BottomPanelControl.Visible = false;
                OnDataSourcesImported(e);
                SetWizardButtonsVisibility(true);
                _wizardButtonsHelper.HideCancelButton();

                // A cancelled import shows a notice and then closes the wizard.
                if (e.Cancelled)
                {
                    XtraMessageBox.Show(Localizer.PopUps.OperationCanceled.Text, Localizer.PopUps.OperationCanceled.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
            });
        }

        private void _sourceImporter_NotifyProgress(object sender, NotifyProgressEventArgs e)
        {
            this.SafeInvoke(() => ImportSourcesControl.NotifyProgress(e.Message, e.Result, e.ErrorMessage));
        }

        private void _sourceImporter_MoveNext(object sender, EventArgs e)
        {
            this.SafeInvoke(() => ImportSourcesControl.MoveNext());
        }

        private void CancelSimpleButton_Click(object sender, EventArgs e)
        {
            // Nothing is cancelled unless the user confirms.
            if (CancelConfirmed())
            {
                CancelProcess();
            }
        }

        private void ImportWizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            // Hands the wizard's command-button event data to the helper; its later Show, Hide and
            // position calls act on what Init receives.
            _wizardButtonsHelper.Init(e);
        }

        private void ImportDataSourcesWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            SelectSourceControl.DetachControl();
        }

        private void ImportDataSourcesWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a running import asks for confirmation; No keeps the form open, Yes
            // cancels the import and lets the close proceed.
            if (ImportWizardControl.SelectedPage == WizardPageComplete)
            {
                if (_sourceImporter?.IsRunning ?? false)
                {
                    if (CancelConfirmed())
                    {
                        CancelProcess();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void ImportDataSourcesWizard_Resize(object sender, EventArgs e)
        {
            // Buttons are repositioned only on the completion page, where the bottom panel can be
            // shown.
            if (ImportWizardControl.SelectedPage == WizardPageComplete)
            {
                _wizardButtonsHelper.UpdateButtonsPositions();
            }
        }

        #endregion
    }
}
