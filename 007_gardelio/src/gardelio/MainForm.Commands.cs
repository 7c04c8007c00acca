/*
 * Handles the main window's user commands: closing, opening, creating, removing and running
 * projects, tab and accordion navigation, and update alerts. Closing starts in
 * CloseProjectCommand, which confirms with the user, may save the project or delete its data
 * folder, and then calls CloseCurrentProject and SetTabsEnabledState. CloseProject detaches every
 * view from the project and disposes the match engine's result tables with
 * ToDeleteFilesAfterClosing set to false. ClearAllMatchingResults keeps the engine but sets that
 * flag to true on the tables it clears. Update alerts go through StartDownloadUpdates to the
 * shared _dmeDownloadManager, which is disposed together with the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using gardelio.AddressVerificationGUI;
using gardelio.App;
using gardelio.DataProfileGUI;
using gardelio.DataSourcesGUI;
using gardelio.Matching;
using DevExpress.XtraBars.Ribbon;
using gardelio.Matching.Controls;
using gardelio.Dialogs;
using gardelio.Data.DataTransformation;
using gardelio.Matching.Project;
using gardelio.Properties;
using gardelio.Utils;
using DevExpress.XtraBars.Navigation;
using gardelio.Matching.Forms;
using gardelio.Extensions;
using DevExpress.XtraEditors;

namespace gardelio
{
    using System.Diagnostics;
    using System.Net.NetworkInformation;

    using gardelio.Globalization;
    using gardelio.IO;

    using DevExpress.Utils;
    using VelviNex.Common.UI.Contracts;
    using VelviNex.Common.UI.Controls;
    using log4net;
    using gardelio.AutoUpdate;
    using gardelio.Licensing;
    using DevExpress.XtraBars.Alerter;
    using VelviNex.Core.Helpers;
    
    internal partial class MainForm : RibbonForm
    {
        #region work with paths

        /// <summary>
        /// Returns true only when AccuPath is non-empty, its folder is accessible, and a file named
        /// GeoCodePath plus ".dat" exists. For example, GeoCodePath "C:\geo\data" requires
        /// "C:\geo\data.dat". The empty check comes first, so the short-circuit &amp;&amp; never
        /// passes an empty path to FolderAccessible.
        /// </summary>
        private bool AccuZipPathsArePresent()
        {
            var accuPresent = !string.IsNullOrEmpty(Matching.ApplicationSettings.AccuPath) && IOHelper.FolderAccessible(Matching.ApplicationSettings.AccuPath);
            var geoCodePresent = File.Exists(Matching.ApplicationSettings.GeoCodePath + ".dat");
            return accuPresent && geoCodePresent;
        }
        #endregion

        #region ClosingProject

        /// <summary>
        /// Guards edits to source data once matching has produced final group results. It returns
        /// true when there is nothing to lose, or when the user answers Yes and the results are
        /// wiped. It returns false on No, and in that case nothing is cleared.
        /// </summary>
        private bool DoOnUserTryingToChangeSourceData()
        {
            var makeChanges = true;

            // The null-conditional chain treats a missing project, a missing engine and a missing
            // final groups table alike: all three mean no results, so no prompt is shown.
            if (ProjectInfo?.MatchEngine?.FinalScoresGroupsTable != null)
            {
                var dr = XtraMessageBox.Show(Localizer.PopUps.ChangeSettings.Text, Localizer.PopUps.ChangeSettings.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    makeChanges = true;
                    // Results are cleared before SetTabsEnabledState, so the tab states are
                    // recomputed from the emptied results.
                    FullClearMatchingResults();
                    SetTabsEnabledState();
                }
                else
                {
                    makeChanges = false;
                }
            }

            return makeChanges;
        }

        /// <summary>
        /// Wipes matching results but keeps the engine. The result grids are unbound first, so no
        /// control keeps displaying a table that is about to be disposed. Each table gets
        /// ToDeleteFilesAfterClosing = true, then Clear(false), then Dispose; CloseProject uses
        /// false instead. FinalExportTable, PairsScoresTable and FinalScoresGroupsTable are set to
        /// null, so checks such as the one in DoOnUserTryingToChangeSourceData then see no results.
        /// </summary>
        private void ClearAllMatchingResults()
        {
            matchingResultsControl.ClearAllResultControls();
            survivorshipControl.UnbindGridDataSources();
            finalExportControl.RefreshControl();

            // The UI controls are reset even when no engine exists; this return only skips the
            // table cleanup.
            if (_matchEngine == null)
                return; 
            if (_matchEngine.UndoableFinalScoresGroupsTable != null)
            {
                _matchEngine.UndoableFinalScoresGroupsTable.ToDeleteFilesAfterClosing = true;
                _matchEngine.UndoableFinalScoresGroupsTable.Clear(false);
                _matchEngine.UndoableFinalScoresGroupsTable.Dispose();
            }
            if (_matchEngine.FinalExportTableFilter != null)
            {
                _matchEngine.FinalExportTableFilter.Dispose();
            }
            if (_matchEngine.FinalExportTable != null)
            {
                _matchEngine.FinalExportTable.ToDeleteFilesAfterClosing = true;
                _matchEngine.FinalExportTable.Clear(false);
                _matchEngine.FinalExportTable.Dispose();
                _matchEngine.FinalExportTable = null;
            }
            if (_matchEngine.PairsScoresTable != null)
            {
                _matchEngine.PairsScoresTable.ToDeleteFilesAfterClosing = true;
                _matchEngine.PairsScoresTable.Clear(false);
                _matchEngine.PairsScoresTable.Dispose();
                _matchEngine.PairsScoresTable = null;
            }
            if (_matchEngine.FinalScoresGroupsTableFilter != null)
            {
                _matchEngine.FinalScoresGroupsTableFilter.Dispose();
            }
            if (_matchEngine.FinalScoresGroupsTable != null)
            {
                _matchEngine.FinalScoresGroupsTable.ToDeleteFilesAfterClosing = true;
                _matchEngine.FinalScoresGroupsTable.Clear(false);
                _matchEngine.FinalScoresGroupsTable.Dispose();
                _matchEngine.FinalScoresGroupsTable = null;
            }
            
            // The log table hangs off MatchingStats, so both must be non-null before it is
            // touched.
            if (_matchEngine.MatchingStats != null && _matchEngine.MatchingStats.LogTable != null)
            {
                _matchEngine.MatchingStats.LogTable.ToDeleteFilesAfterClosing = true;
                _matchEngine.MatchingStats.LogTable.Clear(false);
                _matchEngine.MatchingStats.LogTable.Dispose();
            }
            
       }

        /// <summary>
        /// Detaches every view by giving it a null project, unbinds all grids, and disposes the
        /// engine's tables without clearing them, with ToDeleteFilesAfterClosing set to false. It
        /// then disposes and drops the engine itself, empties the grid data-source dictionary, and
        /// finally handles any exceptions recorded during the session.
        /// </summary>
        private void CloseProject()
        {
            dataProfileControl.AssignProject(null);
            dataSourcesControl.AssignProject(null);
            transformationControl.AssignProject(null);
            matchDefinitionBuilderControl.AssignProject(null);
            matchingDataSourcePairsControl.AssignProject(null);
            matchingResultsControl.AssignProject(null);
            finalExportControl.ProjectInfo = null;
            schedulerControl.CurrentProjectInfo = null;
            addressVerificationSettingsControl.ProjectInfo = null;
            projectListControl.OpenProjectName = null;

            // Grids are unbound before the tables below are disposed, so no grid reads from a
            // disposed table.
            matchingResultsControl.ClearAllResultControls();
            survivorshipControl.UnbindGridDataSources();
            matchingResultsControl.UnbindResultGridsDataSources();
            if (_matchEngine != null)
            {
                if (_matchEngine.FinalExportTableFilter != null)
                {
                    _matchEngine.FinalExportTableFilter.Dispose();
                    Log.Debug($"\"{nameof(_matchEngine.FinalExportTableFilter)}\" disposed.");
                }
                if (_matchEngine.FinalExportTable != null)
                {
                    _matchEngine.FinalExportTable.ToDeleteFilesAfterClosing = false;
                    _matchEngine.FinalExportTable.Dispose();
                    _matchEngine.FinalExportTable = null;
                    Log.Debug($"\"{nameof(_matchEngine.FinalExportTable)}\" disposed.");
                }
                if (_matchEngine.PairsScoresTable != null)
                {
                    _matchEngine.PairsScoresTable.ToDeleteFilesAfterClosing = false;
                    _matchEngine.PairsScoresTable.Dispose();
                    _matchEngine.PairsScoresTable = null;
                    Log.Debug($"\"{nameof(_matchEngine.PairsScoresTable)}\" disposed.");
                }
                if (_matchEngine.FinalScoresGroupsTableFilter != null)
                {
                    _matchEngine.FinalScoresGroupsTableFilter.Dispose();
                    Log.Debug($"\"{nameof(_matchEngine.FinalScoresGroupsTableFilter)}\" disposed.");
                }
                if (_matchEngine.FinalScoresGroupsTable != null)
                {
                    _matchEngine.FinalScoresGroupsTable.ToDeleteFilesAfterClosing = false;
                    _matchEngine.FinalScoresGroupsTable.Dispose();
                    _matchEngine.FinalScoresGroupsTable = null;
                    Log.Debug($"\"{nameof(_matchEngine.FinalScoresGroupsTable)}\" disposed.");
                }
                // The engine is disposed only after its tables have been handled and set to null
                // one by one.
                _matchEngine.Dispose();
                _matchEngine = null;
                Log.Debug($"\"{nameof(_matchEngine)}\" disposed.");
            }
            // The results control keeps its own reference to the engine; clearing it stops that
            // control from holding the disposed engine.
            matchingResultsControl.MatchEngine = null;
            _gridControlsDataSourcesDictionary.Clear();

            finalExportControl.ClearGrids();
            finalExportControl.RefreshControl();

            // The error-log prompt appears only when the monitor has found exceptions. The state
            // is cleared regardless of the answer, so the next project does not inherit earlier
            // exceptions.
            if (ExceptionsMonitor.Current.State == ExceptionMonitorStates.ExceptionsFound)
            {
                var dr = XtraMessageBox.Show(Localizer.PopUps.SaveErrorLog.Text, Localizer.PopUps.SaveErrorLog.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    ExceptionsForm.ProposeToSaveLog();
                }
            }
            ExceptionsMonitor.Current.ClearState();
        }

        [Obsolete]
        private void BindAliasesChangedHandlers()
        {
            for (int i = 0; i < ProjectInfo.DataSourceCount; i++)
            {
                BindAliasesChangedHandlers(ProjectInfo[i]);
            }
        }

        [Obsolete]
        private void BindAliasesChangedHandlers(DataSourceInfo dataSourceInfo)
        {
        }

        #endregion

        #region bar tool strip

        /// <summary>
        /// This ribbon button, the accordion element below and the Cancel navigation button all
        /// lead to the same CloseProjectCommand.
        /// </summary>
        private void closeProjectBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "closeProjectBarButtonItem");
            CloseProjectCommand();
        }

        #endregion
        

        private void closeProjectAccordionControlElement_Click(object sender, EventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "closeProjectAccordionControlElement");
            CloseProjectCommand();
        }

        /// <summary>
        /// Only Yes in the first prompt proceeds. A project that is unsaved and has a name gets a
        /// second prompt. Yes saves it and aborts the close if it is still unsaved. No either
        /// closes normally, when the project file exists on disk, or closes the project and deletes
        /// its DataPath folder. Cancel, or any other answer, aborts the close. Saved or unnamed
        /// projects go straight to CloseCurrentProject.
        /// </summary>
        private void CloseProjectCommand()
        {
            var dr = XtraMessageBox.Show(Localizer.PopUps.CloseProject.Text, Localizer.PopUps.CloseProject.Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                var cancelClosingProject = false;
                if (!ProjectInfo.IsSaved && !string.IsNullOrEmpty(ProjectInfo.ProjectName))
                {
                    var saveProjectRes = SaveProjectWasConfirmed();
                    switch (saveProjectRes)
                    {
                        case DialogResult.Yes:
                            //if user did no modifications, project settings will not be save
                            if (Registration.UseAdressVerification && ProjectInfo.AddressVerificationSettings.SettingsChanged())
                            {
                                // Marks the output settings as changed before SaveProject runs, so
                                // address verification edits are included in the save.
                                ProjectInfo.AddressVerificationSettings.ForceOnOutputSettingsChanged();
                            }

                            SaveProject();
                            // SaveProject may leave the project unsaved, so IsSaved is rechecked
                            // afterwards to decide whether the close goes ahead.
                            cancelClosingProject = !ProjectInfo.IsSaved;
                            break;
                        case DialogResult.No:
                            
                            if (File.Exists(ProjectInfo.FullProjectFileName))
                            {
                                break;//if projects file was imported - no need to delete files.
                            }

                            // The path is read while the project is still open, before
                            // CloseCurrentProject runs.
                            string supplyPath = ProjectInfo.DataPath;
                            DirectoryInfo dir = new DirectoryInfo(supplyPath);

                            // The project is closed before its folder is deleted, so the open
                            // project is no longer using that folder during the delete.
                            CloseCurrentProject();

                            try
                            {
                                if (Directory.Exists(supplyPath))
                                {
                                    // Deletes the folder recursively. Access and IO errors are
                                    // only shown to the user, because the project is already
                                    // closed at this point.
                                    dir.Delete(true);
                                }
                            }
                            catch (UnauthorizedAccessException exception)
                            {
                                XtraMessageBox.Show(exception.Message, Localizer.PopUps.AccessDenied.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            catch (IOException)
                            {
                                XtraMessageBox.Show("Unable to cleanup project directory: " +
                                                 $"{Environment.NewLine}{supplyPath}", "Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // This path returns without calling SetTabsEnabledState, unlike the
                            // normal close at the end of the method.
                            return;
                        case DialogResult.Cancel:
                            return;
                        default:
                            return;
                    }
                }
                if (cancelClosingProject)
                {
                    return;
                }
                CloseCurrentProject();
                SetTabsEnabledState();
            }
        }
        /// <summary>
        /// Builds the path dmeinstall.exe inside Paths.Temp and deletes any earlier copy, so the
        /// download writes a fresh file. The transfer itself is handed to _dmeDownloadManager; the
        /// handler at dmeDownloadManager_InstallationFilesDownloaded reacts when its event fires.
        /// </summary>
        private void DownloadAndInstallNewDmeVersion()
        {
            string dmeUrl = AutoUpdateManager.Current.GetDmeUpdateLink();
            string _tempPath = Paths.Temp;
            string dmeFileName = "dmeinstall.exe";
            string dmeFilePath = Path.Combine(_tempPath, dmeFileName);
            if (File.Exists(dmeFilePath))
            {
                File.Delete(dmeFilePath);
            }
		    _dmeDownloadManager.DownloadDmeFiles(dmeUrl, dmeFilePath);
        }

        private void DownloadAndInstallNewCassVersion()
        {
            // Passes every file URL of the most recent record to the download manager in one call.
            string[] fileUrls = AutoUpdateManager.Current.GetMostRecentCassRecord().FileUrls;
            _dmeDownloadManager.DownloadCassFiles(fileUrls);
        }


        #region Accordion actions

        /// <summary>
        /// Posts messages 513 and 514 to the accordion's window handle, with the point (3,3) packed
        /// into lParam by GetLParam. PostMessage only queues them, so the accordion processes them
        /// after this click handler returns.
        /// </summary>
        private void ResizeAccordionControl()
        {
            gardelio.SpecialPoint.Point point = new gardelio.SpecialPoint.Point(3, 3);
            IntPtr lParam = point.GetLParam();

            ClickMessageFilter.PostMessage(menuAccordionControl.Handle, 513, IntPtr.Zero, lParam);
            ClickMessageFilter.PostMessage(menuAccordionControl.Handle, 514, IntPtr.Zero, lParam);
        }
        #endregion

        /// <summary>
        /// Walks the whole control tree recursively and adds every control that implements
        /// IEngineNotified, at any depth, to _notificationList. Once a BaseUserControl is found, it
        /// is passed down as parentControl to all of its descendants.
        /// </summary>
        private void InitializeViews(Control.ControlCollection controls, BaseUserControl parentControl)
        {
            foreach (Control ctl in controls)
            {
                var engineNotified = ctl as IEngineNotified;
                if (engineNotified != null)
                {
                    _notificationList.Add(engineNotified);
                }
                InitializeViews(ctl.Controls, parentControl ?? ctl as BaseUserControl);
            }
        }

        /// <summary>
        /// Runs whenever the application goes idle, so the resize element's image follows the
        /// accordion's minimized state without a dedicated event.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            resizeAccordionControlElement.ImageIndex = menuAccordionControl.OptionsMinimizing.State == AccordionControlState.Minimized ? 12 : 13;
        }

        #region Tabs navigation

        /// <summary>
        /// Next stops on the last tab. Before moving forward, the current project info is saved for
        /// predictions; this is skipped when no project is open.
        /// </summary>
        private void nextBackCancelControl_NextClick(object sender, EventArgs e)
        {
            if (mainXtraTabControl.SelectedTabPageIndex < mainXtraTabControl.TabPages.Count - 1)
            {
                ProjectInfo?.SaveInfoForPredictions(ProjectInfo);

                mainXtraTabControl.SelectedTabPageIndex++;
            }
        }

        private void nextBackCancelControl_BackClick(object sender, EventArgs e)
        {
            // Back stops at the first tab, so the index never goes below 0.
            if (mainXtraTabControl.SelectedTabPageIndex > 0)
                mainXtraTabControl.SelectedTabPageIndex--;
        }

        private void nextBackCancelControl_CancelClick(object sender, EventArgs e)
        {
            CloseProjectCommand();
        }

        #endregion

        #region Alerter actions

        private void mainAlertControl_ButtonClick(object sender, AlertButtonClickEventArgs e)
        {
            // Only the download button reacts. e.Info.Tag must hold an UpdateType, or the cast
            // throws.
            if ("downloadAlertButton".Equals(e.ButtonName, StringComparison.OrdinalIgnoreCase))
            {
                StartDownloadUpdates(e.AlertForm, e.Button, (UpdateType)e.Info.Tag);
            }
        }

        private void mainAlertControl_AlertClick(object sender, AlertClickEventArgs e)
        {
            // Clicking the alert body works like the download button. FirstOrDefault gives null
            // when no such button exists, and StartDownloadUpdates accepts that null.
            AlertButton downloadButton = e.AlertForm.Buttons.OfType<AlertButton>().FirstOrDefault(b => "downloadAlertButton".Equals(b.Name, StringComparison.OrdinalIgnoreCase));
            StartDownloadUpdates(e.AlertForm, downloadButton, (UpdateType)e.Info.Tag);
        }

        /// <summary>
        /// Hides the download button so the same alert cannot start the download again. Update
        /// types other than Dme and Cass are ignored.
        /// </summary>
        private void StartDownloadUpdates(AlertFormCore alertForm, AlertButton downloadButton, UpdateType updateType)
        {
            if (downloadButton != null)
                downloadButton.Visible = false;
            switch (updateType)
            {
                case UpdateType.Dme:
                    DownloadAndInstallNewDmeVersion();
                    break;
                case UpdateType.Cass:
                    DownloadAndInstallNewCassVersion();
                    break;
            }
        }

        private void dmeDownloadManager_InstallationFilesDownloaded(object sender, System.EventArgs e)
        {
            // Once the installation files have arrived, offers to save a project that has a name
            // and is unsaved. Nothing is asked when no project is open.
            if (ProjectInfo != null && !string.IsNullOrWhiteSpace(ProjectInfo.ProjectName) && !ProjectInfo.IsSaved)
            {
                DialogResult dr = SaveProjectWasConfirmed();
                if (dr == DialogResult.Yes)
                    SaveProject();
            }
        }

        #endregion

        private void AddressVerificationSettingsControl_TabActivated(object sender, System.EventArgs e)
        {
            // Checks for Cass updates each time the address verification tab is activated.
            CheckForCassUpdates();
        }

        private void menuAccordionControl_ElementClick(object sender, ElementClickEventArgs e)
        {
            // Only item-style elements act; groups fall through. The resize element triggers
            // ResizeAccordionControl; any other item selects a tab.
            if (e.Element.Style == ElementStyle.Item)
            {
                if ("resizeAccordionControlElement".Equals(e.Element.Name, StringComparison.OrdinalIgnoreCase))
                {
                    ResizeAccordionControl();
                }
                else
                {
                    int index = menuAccordionControl.Elements.FindIndex(el => el.Name == e.Element.Name);
                    // The tab index is the element's position minus one: the element at index 3
                    // selects tab page 2.
                    mainXtraTabControl.SelectedTabPageIndex = index - 1;
                }
            }
        }

        private void appSettingsAccordionControlElement_Click(object sender, System.EventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "appSettingsAccordionControlElement");
            ShowSettingsFormAndAdditionalChecks();
        }

        private void openProjectAccordionControlElement_Click(object sender, EventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "openProjectAccordionControlElement");
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes from the ExceptionsMonitor singleton, which lives longer than the form,
            // so it stops calling handlers on a closed form.
            ExceptionsMonitor.Current.MonitorStateChanged -= Current_MonitorStateChanged;
            ExceptionsMonitor.Current.ExceptionAdded -= Current_ExceptionAdded;
        }

        private void infoHyperlinkLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "infoHyperlinkLabel");
            // Process.Start hands the link to the shell, which opens it with the default
            // associated program.
            Process.Start(e.Link);
        }
        #region ProjectListControl methods

        private void backupListButton_Click(object sender, EventArgs e)
        {
            ShowBackupDialog();
        }

        #endregion

        #region Searching

        private void newProjectButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "newProjectButtonItem");
            CreateNewProject();
            SetTabsEnabledState();
        }

        private void openProjectButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "openProjectButtonItem");
            // When CheckIfRestoreFromBackupIsNeeded returns true, the backup dialog has already
            // taken over, so the normal open is skipped.
            if (CheckIfRestoreFromBackupIsNeeded(projectListControl.SelectedProjectFullName))//if return true backup selection dialog shown, then project will be restored or not
            {
                return;
            }

            // The tabs are enabled and the first project tab is shown only when OpenProject
            // reports success.
            if (OpenProject(projectListControl.SelectedProjectFullName, false))
            {
                SetTabsEnabledState();
                OpenFirstProjectTab();
            }
        }

        private void removeProjectButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "removeProjectButtonItem");
            RemoveProject(projectListControl.SelectedProjectFullName);
        }

        private void projectHistoryButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "projectHistoryButtonItem");
            ShowBackupDialog();
        }

        private void refreshListButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "refreshListButtonItem");
            projectListControl.Reload();
        }

        private void settingsButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "settingsButtonItem");
            ShowSettingsFormAndAdditionalChecks();
        }



        #endregion

        /// <summary>
        /// Returns false for a null or empty name, or when the segment after the last backslash is
        /// exactly ".dmeproj". For example, "C:\p\.dmeproj" is rejected and "C:\p\a.dmeproj" is
        /// accepted. Only backslashes count as separators.
        /// </summary>
        private bool IsCorrectFileName(string newProjectFullFileName)
        {
            if (string.IsNullOrEmpty(newProjectFullFileName))
            {
                return false;
            }
            var name = newProjectFullFileName.Split(new string[] { "\\" }, StringSplitOptions.None);
            if (name[name.Length-1] == ".dmeproj")
            {
                return false;
            }
            return true;
        }

        #region RunProject

        private void runProjectButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "runProjectButtonItem");

            // A project that has a name counts as open, and running another project is refused
            // while it stays open.
            var openedProjectName = ProjectInfo?.ProjectName;
            if (openedProjectName != null)
            {
                XtraMessageBox.Show("Project '" + openedProjectName + "' already opened");
                return;
            }
            var selectedProjectFilename = projectListControl.SelectedProjectFullName;

            // A missing file is only logged; the user sees no message.
            if (!File.Exists(selectedProjectFilename))
            {
                Log.Info("File \"" + selectedProjectFilename + "\" doesn't exist");
                return;
            }

            // Refuses to run when the project's supply directory is in use, and shows the project
            // name without its extension in the message.
            if (FileHelper.ProjectFileHelper.GetProjectSupplyDirectory(selectedProjectFilename).IsInUse())
            {
                Log.Warn($"Project \"{selectedProjectFilename}\" is in use.");
                XtraMessageBox.Show(Localizer.PopUps.CannotOpenProject.TextPart1 + ' ' + Path.GetFileNameWithoutExtension(selectedProjectFilename) + ' ' + Localizer.PopUps.CannotOpenProject.TextPart2, Localizer.PopUps.CannotOpenProject.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The wizard is started by its constructor alone; the created controller is not stored
            // here.
            new RunProjectWizard.RunProjectContoller(selectedProjectFilename);
        }

        #endregion

        /// <summary>
        /// Disposes the designer components, then the download manager, then the base form, and
        /// that last call always runs. The download manager is disposed even when disposing is
        /// false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (_dmeDownloadManager != null)
            {
                _dmeDownloadManager.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
