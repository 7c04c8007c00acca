/*
 * Handles the main window's project lifecycle: creating, opening, restoring from backup, removing
 * and initializing projects, plus application settings and the standardization run. All paths
 * share the form's ProjectInfo, which InitProject replaces. It disposes the old instance, loads
 * the new one if asked, subscribes to its events and hands it to every child control. A finally
 * block then always clears the busy state and recomputes the tabs. SetTabsEnabledState acts as the
 * gate for the workflow tabs and runs after each create or open and on every OnProjectChanged
 * event. OpenProject protects the project file with a ".bak" copy while the user repairs missing
 * input sources.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using VelviNex.Api.Backups;
using VelviNex.Core;
using VelviNex.Core.Helpers;
using VelviNex.SchedulerNamespace;
using gardelio.AddressVerificationGUI;
using gardelio.ApplicationSettingsGui;
using gardelio.Data;
using gardelio.Data.DataTransformation;
using gardelio.DataProfileGUI;
using gardelio.DataSources;
using gardelio.DataSourcesGUI;
using gardelio.Extensions;
using gardelio.FileHelper;
using gardelio.Globalization;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Matching.Controls;
using gardelio.Matching.Forms;
using gardelio.Matching.Project;
using gardelio.ProgressControl;
using gardelio.Project;
using gardelio.ProjectGUI;
using gardelio.Properties;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using log4net;

namespace gardelio
{
    internal partial class MainForm : RibbonForm
    {
        #region Methods
        /// <summary>
        /// Tabs form a chain. Input tables enable profiling, standardization and address
        /// verification. Transformed tables enable choosing sources to match. A match engine plus
        /// ready pairs enable results, survivorship and export.
        /// </summary>
        private void SetTabsEnabledState()
        {
            // A project counts as selected only when its name is non-empty, so an unnamed
            // ProjectInfo leaves every gated tab disabled.
            var projectNameIsSelected = ProjectInfo != null && !String.IsNullOrEmpty(ProjectInfo.ProjectName);

            bool matchDefinitionBuilderExists = projectNameIsSelected && _matchEngine != null;
            bool allInputTablesExist = projectNameIsSelected && ProjectInfo.DataSourceCount > 0;
            // Starts equal to allInputTablesExist, so with zero data sources both flags are false;
            // the loop below can only clear them, never set them.
            bool allTransformedValuesTablesExist = allInputTablesExist;

            // One missing slot or table in any source clears the flag for the whole project. For
            // example, with two sources where the second has an InputTable but no
            // TransformedValuesTable, the input tabs turn on while the matching tabs stay off.
            for (int i = 0; i < ProjectInfo.DataSourceCount; i++)
            {
                if ((ProjectInfo[i] == null) || (ProjectInfo[i].InputTable == null))
                    allInputTablesExist = false;

                if ((ProjectInfo[i] == null) || (ProjectInfo[i].TransformedValuesTable == null))
                    allTransformedValuesTablesExist = false;
            }

            // The null-conditional chain gives a null int? when the builder or visualizator is
            // absent, and a lifted comparison of null > 0 is false, so a missing builder reads as
            // "not ready" instead of throwing.
            bool allPairsAreReadyToBuild = (allInputTablesExist && (ProjectInfo.MatchDefinitionBuilder?.MatchingDataSourcePairsVisualizator?.GetActualCountOfPairs() > 0));
            // With exactly one data source there are no pairs to configure, so readiness rests on
            // the input tables alone.
            if (allInputTablesExist && (ProjectInfo.DataSourceCount == 1)) // single data source, singleSourceTranslation
                allPairsAreReadyToBuild = true;

            addressVerificationXtraTabPage.PageEnabled = allInputTablesExist;
            dataProfileXtraTabPage.PageEnabled = allInputTablesExist;
            standardizationXtraTabPage.PageEnabled = allInputTablesExist;

            dataSourcesToMatchXtraTabPage.PageEnabled = allTransformedValuesTablesExist;
            // The scenario tab needs transformed tables, while the three tabs below need the match
            // engine instead; all four also need ready pairs.
            scenarioXtraTabPage.PageEnabled = allTransformedValuesTablesExist && allPairsAreReadyToBuild;
            deduplicationResultsXtraTabPage.PageEnabled = matchDefinitionBuilderExists && allPairsAreReadyToBuild;
            survivorXtraTabPage.PageEnabled = matchDefinitionBuilderExists && allPairsAreReadyToBuild;
            finalExportXtraTabPage.PageEnabled = matchDefinitionBuilderExists && allPairsAreReadyToBuild;

            // Back/next availability is derived from the page states just set, so it must be
            // refreshed after them.
            SetNextBackButtonsEnabledState();
        }

        private void OpenFirstProjectTab()
        {
            // A project that already has a match engine opens on its results; otherwise the user
            // starts at data import.
            mainXtraTabControl.SelectedTabPage = ProjectInfo.MatchEngine != null ? deduplicationResultsXtraTabPage : dataImportXtraTabPage;
        }

        private DialogResult SaveProjectWasConfirmed()
        {
            // Callers read Yes as "save, then continue", No as "discard changes and continue" and
            // Cancel as "abort the whole operation".
            return XtraMessageBox.Show(Localizer.PopUps.SaveProject.Text + " \"" + ProjectInfo.ProjectName + "\"?", Localizer.PopUps.SaveProject.Caption, MessageBoxButtons.YesNoCancel);
        }

        public void CheckForDmeUpdates()
        {
            // When update checks are turned off in the settings, no check is started at all.
            if (Matching.ApplicationSettings.CheckForUpdates)
            {
                _dmeDownloadManager.CheckForDmeUpdatesAsync(this);
            }
        }

        public void CheckForCassUpdates()
        {
            // Uses the same setting as the engine update check; the download manager receives this
            // form.
            if (Matching.ApplicationSettings.CheckForUpdates)
            {
                _dmeDownloadManager.CheckForCassUpdatesAsync(this);
            }
        }

        private void newBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The ribbon button and the accordion element below share one path; tabs are
            // recomputed even if the user cancelled.
            LogHelper.Click(Log, "newBarButtonItem");
            CreateNewProject();
            SetTabsEnabledState();
        }

        private void newProjectAccordionControlElement_Click(object sender, EventArgs e)
        {
            LogHelper.Click(Log, "newProjectAccordionControlElement");
            CreateNewProject();
            SetTabsEnabledState();
        }

        private void CreateNewProject()
        {
            // Prompts only for unsaved changes to a named project; an unnamed project is replaced
            // without asking.
            if (!ProjectInfo.IsSaved && !String.IsNullOrEmpty(ProjectInfo.ProjectName))
            {
                var saveProject = SaveProjectWasConfirmed();
                if (saveProject == DialogResult.Yes)
                {
                    SaveProject();
                }
                else if (saveProject == DialogResult.Cancel)
                {
                    return;
                }
            }

            string newProjectName, newProjectDescription;

            // The dialog is disposed at the end of the using block, so its name and description
            // are copied into locals first.
            using (var newProjectForm = new NewProjectForm())
            {
                if (newProjectForm.ShowDialog() == DialogResult.OK)
                {
                    if (ProjectInfo != null)
                    {
                        // close current opened project
                        CloseCurrentProject();
                    }

                    // delete files in already exist project
                    if (File.Exists(newProjectForm.FullProjectName) || Directory.Exists(newProjectForm.FullProjectPath))
                    {
                        // Choosing the name of an existing project overwrites it. Its files are
                        // deleted unless its supply directory is in use, in which case only a
                        // warning is shown and creation still continues.
                        if (ProjectFileHelper.GetProjectSupplyDirectory(newProjectForm.FullProjectName).IsInUse())
                        {
                            NewProjectForm.ShowProjectInUseWarning(newProjectForm.ProjectName);
                        }
                        else
                        {
                            DeleteAllFilesFromProjectFolder(newProjectForm.FullProjectName);
                        }
                    }

                    newProjectName = newProjectForm.ProjectName;
                    newProjectDescription = newProjectForm.ProjectDescription;
                }
                else
                {
                    return;
                }
            }

            // The name and description go in through the initializer; the full file name is read
            // right after so the project list remembers it as the last opened project.
            var newProjectInfo = new ProjectInfo(null, null, null)
            {
                ProjectName = newProjectName,
                Description = newProjectDescription
            };
            projectListControl.LastOpenedProjectFullName = newProjectInfo.FullProjectFileName;

            Log.Info("Creating project \"" + newProjectName + "\"...");
            // With loadProject false, nothing is read from disk and InitProject marks the project
            // unsaved, so leaving it later triggers the save prompt.
            InitProject(newProjectInfo, string.Empty, false);
            // Runs after InitProject has swapped the instance, so the defaults land on the new
            // project; these defaults are filled only for newly created projects.
            ProjectInfo.ProfilerPatternOptions.FillInWithPredefinedPatterns();
            ProjectInfo.ProfilerDictionaryOptions.FillWithDefaultDictionaries();
            Log.Info("Project \"" + newProjectName + "\" created.");
            mainXtraTabControl.SelectedTabPage = dataImportXtraTabPage;
        }

        private static void DeleteAllFilesFromProjectFolder(string fullProjectFileName)
        {
            // The folder is the data path plus the file name without its extension: a project file
            // named Alpha with any extension maps to DataPath\Alpha.
            string projectPath = Path.Combine(Matching.ApplicationSettings.DataPath, Path.GetFileNameWithoutExtension(fullProjectFileName));
            IO.IOHelper.RemoveAllFiles(projectPath);
            if (Directory.Exists(projectPath))
                Directory.Delete(projectPath);
            File.Delete(fullProjectFileName);
        }

        private void openBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "openBarButtonItem");
            OpenExistingProject();
            SetTabsEnabledState();
        }

        /// <summary>
        /// Returns true only after the project was initialized. Checks run in order: settings
        /// folders, file existence, the save prompt for the current project, then in-use. Each
        /// failed check returns false before any state changes.
        /// </summary>
        private bool OpenProject(string selectedProjectFullName, bool restoreFromBackup = false)
        {
            if (!Matching.ApplicationSettings.SettingsValid())
            {
                XtraMessageBox.Show("Please check permissions for \"Application settings\" folders.", Localizer.PopUps.CannotOpenProject.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Log.Info("Opening project \"" + selectedProjectFullName + "\"...");

            if (!File.Exists(selectedProjectFullName))
            {
                Log.Info("Project \"" + selectedProjectFullName + "\" doesn't exist");
                // A missing file is only logged here; no message is shown to the user.
                return false;
            }

            if (!ProjectInfo.IsSaved && !String.IsNullOrEmpty(ProjectInfo.ProjectName))
            {
                switch (SaveProjectWasConfirmed())
                {
                    case DialogResult.No:
                        // Declining falls through and the current changes are dropped when the new
                        // project replaces it.
                        break;

                    case DialogResult.Yes:
                        SaveProject();
                        break;

                    case DialogResult.Cancel:
                        return false;
                }
            }

            if (ProjectFileHelper.GetProjectSupplyDirectory(selectedProjectFullName).IsInUse())
            {
                Log.Warn("Project \"" + selectedProjectFullName + "\" is in use.");
                XtraMessageBox.Show(Localizer.PopUps.CannotOpenProject.TextPart1 + " " + Path.GetFileNameWithoutExtension(selectedProjectFullName) + " " + Localizer.PopUps.CannotOpenProject.TextPart2, Localizer.PopUps.CannotOpenProject.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The backup sits beside the project file with ".bak" appended; for example,
            // "Alpha.prj" gives "Alpha.prj.bak". An older backup is overwritten.
            string backupFileName = selectedProjectFullName + ".bak";

            bool isBackupCopied = true;
            try
            {
                File.Copy(selectedProjectFullName, backupFileName, true);
            }
            catch
            {
                // A failed copy does not stop opening; it only means a cancel below cannot put the
                // original file back.
                isBackupCopied = false;
            }

            var projectInfo = new ProjectInfo(null, null, null);
            projectInfo.RestoredFromBackup = restoreFromBackup;
            // Repeats until every input is imported or present, or the user cancels the repair
            // dialog. Exceptions other than the two caught below propagate to the caller.
            while (true)
            {
                ProjectInputConfigurations datasourRederConfigurations;
                try
                {
                    datasourRederConfigurations = projectInfo.GetDatasourceRederConfigurations(selectedProjectFullName);
                }
                catch (Exception exception) when (exception is XmlException || exception is System.Xml.Schema.XmlSchemaException)
                {
                    // Malformed XML and schema errors end the open; the half-built ProjectInfo is
                    // disposed because it was never installed as the current project.
                    XtraMessageBox.Show("The project has failed to open.\n\nThe file\n\n\t\"" + selectedProjectFullName +
                                        "\"\n\nis corrupted (REASON: invalid markup).", "Opening Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Error(exception.Message);
                    projectInfo.Dispose();
                    return false;
                }
                catch (System.Security.Cryptography.CryptographicException exception)
                {
                    // Raised while reading a data source's stored password; handled the same way
                    // as bad markup.
                    XtraMessageBox.Show("The project has failed to open.\n\nThe file\n\n\t\"" + selectedProjectFullName +
                                        "\"\n\nis corrupted  (REASON: failed to decrypt the password of a data source).", "Opening Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Error(exception.Message);
                    projectInfo.Dispose();
                    return false;
                }

                Log.Info(datasourRederConfigurations.GetDescription());

                if (datasourRederConfigurations.AllInputFilesOrImportedOrExist())
                {
                    Log.Info("Project without problems");
                    break;
                }
                // test file existance and warn
                var form = new ProjectFilesExistanceForm(projectInfo);
                // The dialog gets both the project and its file path so the user can redefine
                // missing sources, after which the loop reads the configurations again.
                form.SelectedProjectFullName = selectedProjectFullName;

                // On cancel the pre-open copy is written back over the project file and then
                // removed; errors during this restore are ignored.
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    Log.Info("Redefine sources canceling");
                    // restore file            
                    if (isBackupCopied)
                    {
                        try
                        {
                            File.Copy(backupFileName, selectedProjectFullName, true);
                            File.Delete(backupFileName);
                        }
                        catch
                        {
                        }
                    }
                    return false;
                }
            }

            // After a successful check the backup is no longer needed; a failed delete is ignored.
            if (isBackupCopied)
            {
                try
                {
                    File.Delete(backupFileName);
                }
                catch
                {
                }
            }

            // With loadProject true the file is loaded through LoadSimple and the project is
            // marked as saved.
            InitProject(projectInfo, selectedProjectFullName, true);
            finalExportControl.RefreshControl();
            Log.Info("Project \"" + selectedProjectFullName + "\" opened.");
            return true;
        }

        private void OpenExistingProject()
        {
            // Unlike CreateNewProject, this prompts even when the current project has no name.
            if (!ProjectInfo.IsSaved)
            {
                var saveProject = SaveProjectWasConfirmed();
                if (saveProject == DialogResult.Yes)
                {
                    SaveProject();
                }
                else if (saveProject == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Only the save prompt runs here; afterwards the start page is shown, and OpenProject
            // performs the actual load.
            mainXtraTabControl.SelectedTabPage = startXtraTabPage;
        }

        private bool OpenFromBackup(string backupFileName, string projectFileName)
        {
            // Returns false without touching any file when either name is empty or the backup file
            // is missing.
            if (String.IsNullOrEmpty(backupFileName) ||
                String.IsNullOrEmpty(projectFileName) ||
                !File.Exists(backupFileName))
            {
                return false;
            }

            bool hasError = false;

            if (File.Exists(projectFileName))
            {
                try
                {
                    // Before the backup overwrites it, the existing project file is kept under the
                    // same name with the extension "backup"; for example, "Alpha.prj" becomes
                    // "Alpha.backup". Any failure in either copy leads to the warning below.
                    string fakeFileName = Path.ChangeExtension(projectFileName, "backup");
                    File.Copy(projectFileName, fakeFileName, true);
                    File.Copy(backupFileName, projectFileName, true);
                }
                catch (Exception exception)
                {
                    hasError = true;
                    Log.Warn(exception);
                }
            }
            else
            {
                // With no current project file, the backup is simply copied in; exceptions from
                // this copy are not caught here.
                File.Copy(backupFileName, projectFileName);
            }

            if (hasError)
            {
                XtraMessageBox.Show(Resources.MainForm_OpenFromBackup_Unable_to_restore_project_from_backup_, Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The true flag marks the loaded ProjectInfo as RestoredFromBackup.
            if (!OpenProject(projectFileName, true)) return false;

            SetTabsEnabledState();
            OpenFirstProjectTab();

            // Tells the backup manager that the restored project now matches its saved state.
            BackupManager.Current.UpdateBackupAsSaved(ProjectInfo);

            return true;
        }

        /// <summary>
        /// Passed to LoadSimple as a callback so the wait form shows loading progress.
        /// </summary>
        private void UpdateLoadStatus(string status)
        {
            SplashScreenManager.Default.SetWaitFormDescription(status);
        }

        /// <summary>
        /// Must be paired with EndLongTermOperation; InitProject calls the two inside try/finally
        /// so the busy flag and wait form are always cleared.
        /// </summary>
        private void StartLongTermOperation()
        {
            IsBusy = true;
            onBeforeProgress();
            SplashScreenManager.ShowForm(ParentForm, typeof (TransformationWaitForm), true, true, false);
        }

        private void EndLongTermOperation()
        {
            IsBusy = false;
            onAfterAfterProgress();
            SplashScreenManager.CloseForm();
        }

        private void ActivateProperTabPage()
        {
            // Prefers results, then data import, then the start page, depending on which of them
            // SetTabsEnabledState left enabled.
            mainXtraTabControl.SelectedTabPage = deduplicationResultsXtraTabPage.PageEnabled ? deduplicationResultsXtraTabPage : (dataImportXtraTabPage.PageEnabled ? dataImportXtraTabPage : startXtraTabPage);
        }

        private void InitProject(ProjectInfo newProjectInfo, string fullProjectName, bool loadProject)
        {
            try
            {
                Log.Info("Initializing project \"" + fullProjectName + "\"...");
                // Switching to the start page and pumping messages lets the UI repaint before the
                // blocking work begins.
                mainXtraTabControl.SelectedTabPage = startXtraTabPage;
                Application.DoEvents();

                StartLongTermOperation();

                // dispose existing project info
                ProjectInfo?.Dispose();

                // The old ProjectInfo has already been disposed by this point; the new instance is
                // installed before loading so that every later step acts on it.
                CloseProject();
                ProjectInfo = newProjectInfo;

                Application.DoEvents();

                // load project
                if (loadProject)
                { 
                    // A load failure only shows LastError; initialization continues with whatever
                    // was loaded, and the project is still marked as saved.
                    if (!ProjectInfo.LoadSimple(fullProjectName, true, false, UpdateLoadStatus))
                    {
                        XtraMessageBox.Show(ProjectInfo.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // After the load, which gives an opened project its name.
                DisplayProductNameOnTop();

                // Subscribes on the new instance only.
                SubscribeToProjectEvents();

                // assign data members of 'mainForm.cs' to child controls
                AssignProjectToControls();

                // Opened projects start out saved; new projects start out unsaved.
                ProjectInfo.IsSaved = loadProject;

                var totalTime = new TimeSpan();

                // Result controls are initialized with a zero TimeSpan.
                InitResultControls(totalTime, false);

                // Backups now follow the new project.
                BackupManager.Current.AssignProject(ProjectInfo);

                Log.Info("Project \"" + fullProjectName + "\" initialized.");
            }
            finally
            {
                // Runs even if loading throws, so the form never stays busy and the tabs always
                // reflect whatever project ended up installed.
                EndLongTermOperation();
                SetTabsEnabledState();
                ActivateProperTabPage();
            }
        }

        private void AssignProjectToControls()
        {
            // Every child control receives the same ProjectInfo instance, some through
            // AssignProject and some through properties, so edits in one control are seen by the
            // others.
            matchDefinitionBuilderControl.AssignProject(ProjectInfo);
            matchingDataSourcePairsControl.AssignProject(ProjectInfo);
            transformationControl.AssignProject(ProjectInfo);
            survivorshipControl.ProjectInfo = ProjectInfo;
            addressVerificationSettingsControl.ProjectInfo = ProjectInfo;
            // The address verification control also gets the project's settings object directly,
            // not only the project.
            addressVerificationSettingsControl.AddressVerificationSettings = ProjectInfo.AddressVerificationSettings;
            dataProfileControl.AssignProject(ProjectInfo);
            schedulerControl.CurrentProjectInfo = ProjectInfo;
            dataSourcesControl.AssignProject(ProjectInfo);
            projectListControl.OpenProjectName = ProjectInfo.ProjectName;
        }

        private void SubscribeToProjectEvents()
        {
            // Three OnProjectChanged sources below all route to SetTabsEnabledState: the project,
            // its match definition builder and the pair visualizator.
            if (ProjectInfo == null)
                return;
            ProjectInfo.DataSourceAdded          += ProjectInfo_DataSourceAdded;
            ProjectInfo.DataSourceReplaced       += ProjectInfo_DataSourceReplaced;
            ProjectInfo.DataSourceListChanged    += schedulerControl.DoOnDataSourceListChanged;
            ProjectInfo.OnProjectChanged         += SetTabsEnabledState;
            ProjectInfo.ProjectSaving            += ProjectInfo_ProjectSaving;
            ProjectInfo.ProjectSaved             += ProjectInfo_ProjectSaved;
            ProjectInfo.MatchDefinitionBuilder.OnProjectChanged += SetTabsEnabledState;
            ProjectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.OnProjectChanged += SetTabsEnabledState;
        }

        void ProjectInfo_DataSourceAdded(object sender, DataSourceAddedEventArgs e)
        {
            // Each newly added data source gets alias change handlers bound.
            BindAliasesChangedHandlers(e.DataSourceInfo);
        }

        void ProjectInfo_DataSourceReplaced(object sender, DataSourceReplacedEventArgs e)
        {
            // A replaced source's old name is swapped for the new one in the builder, its
            // available fields and the pair visualizator. Raising OnProjectChanged afterwards
            // makes the tabs recompute.
            ProjectInfo.MatchDefinitionBuilder?.RenameDataSource(e.OldDataSourceInfo.Name, e.NewDataSourceInfo.Name);
            ProjectInfo.MatchDefinitionBuilder?.ReplaceInAvailableFields(e.OldDataSourceInfo, e.NewDataSourceInfo);
            ProjectInfo.MatchDefinitionBuilder?.MatchingDataSourcePairsVisualizator?.RenameDataSource(e.OldDataSourceInfo.Name, e.NewDataSourceInfo.Name);

                    ProjectInfo.OnProjectChanged?.Invoke();
        }

        private void RemoveProject(string selectedProjectFullName)
        {
            if (ProjectInfo == null || String.IsNullOrEmpty(selectedProjectFullName))
                return;

            bool isProjectFileInUse = ProjectFileHelper.GetProjectSupplyDirectory(selectedProjectFullName).IsInUse();
            // File names are compared case-insensitively under the current culture, so the open
            // project cannot be removed even when its path is spelled differently.
            bool isSelectedProjectOpen = String.Equals(ProjectInfo.FullProjectFileName, selectedProjectFullName, StringComparison.CurrentCultureIgnoreCase);
            if (isProjectFileInUse || isSelectedProjectOpen)
            {
                Log.Info("Project files are used for project: \"" + selectedProjectFullName + "\"");
                XtraMessageBox.Show(Localizer.PopUps.RemoveOpenProject.Text, Localizer.PopUps.RemoveOpenProject.Caption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The confirmation shows the name selected in the project list, not the path passed
            // in.
            DialogResult removeProject = XtraMessageBox.Show(
                string.Format(Localizer.PopUps.RemoveProject.Text, projectListControl.SelectedProjectName),
                Localizer.PopUps.RemoveProject.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (removeProject == DialogResult.No)
                return;

            if (schedulerControl.CheckIfProjectIsUsed(selectedProjectFullName))
            {
                Log.Info("Project \"" + selectedProjectFullName + "\" is used in the Scheduler.");
                DialogResult removeProjectFromScheduler = XtraMessageBox.Show(
                    string.Format(Localizer.PopUps.RemoveProjectFromScheduler.Text, projectListControl.SelectedProjectName),
                    Localizer.PopUps.RemoveProjectFromScheduler.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Declining keeps the scheduler entry, but the project files are still removed
                // below.
                if (removeProjectFromScheduler == DialogResult.Yes)
                {
                    schedulerControl.RemoveProjectFromScheduler(selectedProjectFullName);
                    Log.Info("Project \"" + selectedProjectFullName + "\" has been removed from the Scheduler list.");
                }
            }

            if (File.Exists(selectedProjectFullName))
            {
                Log.Info("Removing project \"" + selectedProjectFullName + "\"...");

                bool removingOfProjectIsDone = false;
                // The in-use check is repeated because time has passed during the dialogs above.
                if (!ProjectFileHelper.GetProjectSupplyDirectory(selectedProjectFullName).IsInUse())
                {
                    try
                    {
                        // Only an IOException is turned into the "unable to remove" warning; other
                        // exceptions propagate.
                        DeleteAllFilesFromProjectFolder(selectedProjectFullName);
                        projectListControl.SetFocusOnOpenProject();
                        dataSourcesControl.DoOnProjectRemoved(selectedProjectFullName);
                        Log.Info("Project \"" + selectedProjectFullName + "\" successfully removed.");
                        // removed successfully (consider the "case" when user tries removing twice)
                        removingOfProjectIsDone = true;
                    }
                    catch (IOException)
                    {
                    } // project files are in use
                }

                if (!removingOfProjectIsDone)
                {
                    Log.Info("Unable to remove project: \"" + selectedProjectFullName + "\"");
                    XtraMessageBox.Show(string.Format(Localizer.PopUps.UnableToRemoveProject.Text, selectedProjectFullName),
                                        Localizer.PopUps.UnableToRemoveProject.Caption, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                }
            }
        }

        private void onProjectSelected(string selectedProjectFullName)
        {
            // When a backup restore takes over the selection, the normal open is skipped.
            if (CheckIfRestoreFromBackupIsNeeded(selectedProjectFullName))
            {
                return;
            }

            try
            {
                if (OpenProject(selectedProjectFullName, false))
                {
                    // Assign project name to top label
                    DisplayProductNameOnTop();
                    // Enable/disable any tabpage if it's neccessary
                    SetTabsEnabledState();

                    // Opening first tabpage of current project                
                    OpenFirstProjectTab();
                }

            }
            catch (UnauthorizedAccessException ex)
            {
                // An access error during opening closes the current project before showing the
                // message.
                CloseCurrentProject();
                XtraMessageBox.Show(ex.Message, Localizer.PopUps.AccessDenied.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DisplayProductNameOnTop()
        {
            // For example, a project named "Alpha" gives the product name and version followed by
            // " [Alpha]"; an empty name shows the no-project-loaded text instead.
            Text =
                Registration.ProductNameAndVersion +
                (string.IsNullOrEmpty(ProjectInfo.ProjectName)
                     ? " [" + Resources.NoProjectLoaded + "]"
                     : " [" + ProjectInfo.ProjectName + "]");
        }

        /// <summary>
        /// Called when user clicked on a project row in list of projects(projectListControl)
        /// </summary>
        private void onFocusedRowChanged(bool isFocusOnTheProject)
        {

        }

        /// <summary>
        /// Called when user clicked on a project in list(projectListControl) UNDER 
        /// /* main menu strip */->/* Project */->/* Open Project */->/* Open Dialog */-> "list of projects"
        /// </summary>
        private void OnProjectListActivated(bool isFocusOnTheProject)
        {

        }

        private void settingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "settingsBarButtonItem");
            ShowSettingsFormAndAdditionalChecks();
        }

        public void ShowSettingsForm()
        {
            // The form is told whether a named project is open; the ?. operator makes a null
            // ProjectInfo count as no project.
            using (var settingsForm = new ApplicationSettingsForm(!String.IsNullOrEmpty(ProjectInfo?.ProjectName)))
            {
                settingsForm.DataPathChanging += ApplicationSettingsForm_DataPathChanging;
                settingsForm.DataPathChanged += ApplicationSettingsForm_DataPathChanged;
                // The project list watcher is paused while the dialog runs, because the data path
                // may change, and it is restarted afterwards whatever the result.
                projectListControl.StopWatcher();
                LogHelper.FormLoad(Log, "applicationSettingsForm");
                settingsForm.ShowDialog();
                if (settingsForm.DialogResult == DialogResult.OK)
                {
                    // The skin is applied only when the dialog returns OK.
                    GlobalLookAndFeel.SkinName = Matching.ApplicationSettings.SkinName;
                }
            }

            projectListControl.RestartWatcher();
        }

        public void ShowSettingsFormAndAdditionalChecks()
        {
            // The flag is captured before the dialog so it can be compared with the state after
            // the user changes folders.
            bool avModuleHasFailedToInitialize = Registration.IsAvFoldersNotFound;
            ShowSettingsForm();

            if (avModuleHasFailedToInitialize)
            {
                if (!Registration.IsAvBlocked)
                {
                    CheckAvExpirationDateAndShowAlertIfExpired();
                }
                else
                {
                    // When address verification is blocked, the expired flag is cleared and a
                    // module-initialization warning is shown.
                    Registration.IsAvExpired = false;
                    XtraMessageBox.Show(Resources.ErrorUnableToInitializeAddressVerificationModule, Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void CheckAvExpirationDateAndShowAlertIfExpired()
        {
            // The expiration check runs only when the address verification folders are found; the
            // result sets IsAvExpired either way.
            if (!Registration.IsAvFoldersNotFound)
            {
                string expiredMessage;
                if (DiagramGenerator.IsCassExpired(Matching.ApplicationSettings.AccuPath, out expiredMessage))
                {
                    expiredMessage = expiredMessage + "\n\n" + Resources.UpdateAvFilesSuggestionMsg;
                    XtraMessageBox.Show(expiredMessage, Localizer.PopUps.AddressVerificationError.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Registration.IsAvExpired = true;
                }
                else
                {
                    Registration.IsAvExpired = false;
                }
            }
        }

        private void ApplicationSettingsForm_DataPathChanging(object sender, EventArgs e)
        {
            // The preview grid is released before data source files are moved to the new data
            // path.
            dataSourcesControl.UnbindPreviewGridBeforeMovingDataSourceFiles();
        }

        private void ApplicationSettingsForm_DataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            // Every shared source's directory is moved from the old path to the new path.
            dataSourcesControl.UpdateDirectoryForEverySharedSource(e.OldPath, e.NewPath);
        }

        async private Task<ProcessExecutionResult> DoTransform()
        {
            return await RunTransformationIfRequired();
        }

        private async Task<ProcessExecutionResult> RunTransformationIfRequired()
        {
            // NotExecuted when the project is already processed, Executed after a completed run,
            // Cancelled when the token is cancelled.
            ProcessExecutionResult result = ProcessExecutionResult.NotExecuted;

            // run transformation (only if it haven't run yet)
            if (!ProjectInfo.IsProcessed())
            {
                Log.Info("Standardization in RunTransformationIfRequired() ...");
                DoOnBeforeProgress();
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Standardization, 1);
                try
                {
                    // A cancellation observed before or during the task is swallowed by the
                    // filter; any other exception propagates once the finally block has closed
                    // progress.
                    await Task.Run(() => RunTransformation(), DataEvents.CancellationToken);
                    result = ProcessExecutionResult.Executed;
                }
                catch (OperationCanceledException) when (DataEvents.CancellationToken.IsCancellationRequested)
                {
                }
                finally
                {
                    DataEvents.AfterProgress?.Invoke();
                    DoOnAfterProgress();
                }
            }

            // Checked even when nothing ran, so a token cancelled earlier reports Cancelled and
            // switches to the standardization page. For example, an already processed project with
            // a cancelled token returns Cancelled instead of NotExecuted.
            if (DataEvents.CancellationToken.IsCancellationRequested)
            {
                Log.Warn("Standardization cancelled");
                result = ProcessExecutionResult.Cancelled;
                // go to transformation tabpage
                mainXtraTabControl.SelectedTabPage = standardizationXtraTabPage;
            }

            return result;
        }

        private void RunTransformation()
        {
            // Runs on a worker thread through Task.Run. On cancellation, exceptions are logged and
            // swallowed, and the match engine is disposed; otherwise the exception is rethrown
            // with its stack intact.
            try
            {
                ProjectInfo.RunTransformation(DataEventsGui.OnMinSpaceReached);
            }
            catch (Exception ex)
            {
                if (DataEvents.CancellationToken.IsCancellationRequested)
                {
                    Log.Warn("Project transformation cancelled.");
                    if (_matchEngine != null)
                    {
                        _matchEngine.Dispose();
                    }
                }
                else
                {
                    Log.Error("Transformation: " + ex.Message);
                    throw;
                }
            }
        }

        private void registrationSimpleButton_Click(object sender, EventArgs e)
        {
            LogHelper.Click(Log, "registrationSimpleButton");
            var registrationForm = new RegistrationForm();
            // The registration form takes on this form's look and feel before it is shown.
            registrationForm.LookAndFeel.Assign(defaultLookAndFeel.LookAndFeel);
            registrationForm.ShowDialog();
        }

        private void saveBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "saveBarButtonItem");
            SaveProject();
        }

        private void saveAsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "saveAsBarButtonItem");
            SaveProjectAs();
        }

        private void renameBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "renameBarButtonItem");
            // Rename is wired through the ribbon like save and save-as, with each click logged
            // first.
            RenameProject();
        }
        #endregion
    }
}
