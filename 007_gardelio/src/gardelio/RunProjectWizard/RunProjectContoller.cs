/*
 * Runs a saved matching project end to end on a background task while a modal wizard form shows
 * per-stage status. The constructor loads the project spec, builds the run settings and the form,
 * starts Run on a Task, and then blocks in ShowDialog. Run first checks every data source through
 * a throwaway ProjectInspector, then imports, standardizes, indexes, matches, processes,
 * overwrites, previews and optionally exports and emails, marking each stage on the form through
 * Invoke. The shared DataEvents hooks and cancellation token are swapped in for the run and
 * restored afterwards. The form calls back into the controller to edit export settings mid-run and
 * to save and apply them after finishing.
 */
using gardelio.Data;
using gardelio.Engine;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.Export;
using gardelio.Mailer;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.Properties;
using gardelio.SchedulerNamespace;
using gardelio.XtraGridHelper;
using VelviNex.Api.Specifications.Helpers;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Descriptors.RunProject;
using VelviNex.Project.Helpers;
using DevExpress.XtraEditors;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace gardelio.RunProjectWizard
{
    // The settings class, not the namespace gardelio.ApplicationSettings that the enclosing namespace would find first.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    /// <summary>
    /// Drives one project run for the wizard form, and owns both the form and the stage grid model
    /// it displays.
    /// </summary>
    public class RunProjectContoller
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(RunProjectContoller));

        /// <summary>
        /// Path of the project file, used both for loading the spec and for the final save in Run.
        /// </summary>
        private string fullProjectName;
        private RunProjectForm _view;
        /// <summary>
        /// Set on the UI thread while export settings are being edited and polled on the worker
        /// thread by SaveProjectInfo, so it is volatile to make each poll read the current value.
        /// </summary>
        private volatile bool _waitFinishEditing;
        /// <summary>
        /// Shared between the form, which edits it, and the run, which copies it into ProjectInfo;
        /// the Changed flag on it decides whether a save happens.
        /// </summary>
        private RunProjectSettings _runProjectSettings;
        /// <summary>
        /// Holds the stage rows shown in the form's grid; only touched inside Invoke so updates
        /// happen on the UI thread.
        /// </summary>
        private RunProjectModel _stages = new RunProjectModel();
        public RunProjectContoller(string fullProjectName)
        {
            this.fullProjectName = fullProjectName;

            // Email notification starts enabled only when an address is configured in the
            // application settings.
            var sendEmail = !string.IsNullOrEmpty(ApplicationSettings.Email);

            ProjectSpec project = new ProjectSpec();
            ProjectSpecHelper.LoadProject(project, fullProjectName);

            _runProjectSettings = BuildRunProjectSettings(project.RunProject);

            _view = RunProjectForm.Builder(fullProjectName, ExportSettingsChangedHandler, SaveExportSettingsAfterFinishing, _runProjectSettings, ApplicationSettings.Email, sendEmail, _stages.Stages);

            // Run is started before ShowDialog because ShowDialog blocks until the form closes;
            // Run reports back through _view.Invoke.
            var runTask = new Task(Run);
            runTask.Start();

            _view.ShowDialog();
        }

        /// <summary>
        /// Ignores all progress figures and only acts as a cancellation point: engine progress
        /// callbacks throw OperationCanceledException once the shared token is cancelled, which
        /// Run's catch recognises as a cancel.
        /// </summary>
        private void OnProgress(double partialProgressCount, string message, string unit, string unitsPerSec, long totalCount = 0)
        {
            DataEvents.CancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Executes the whole pipeline on the worker thread. currentStage is advanced before each
        /// step so that, if a step throws, the catch marks exactly that stage as failed.
        /// </summary>
        private void Run()
        {
            Log.Info("Start 'Run Project': " + fullProjectName);
            var sw = new Stopwatch();
            sw.Start();
            var isInterupted = false;
            // The current global progress hooks are saved here and put back in the finally, so
            // whatever had them before the run gets them back even after a failure or cancel.
            var previousAfterProgress = DataEvents.AfterProgress;
            var previousBeforeProgress = DataEvents.BeforeProgress;
            var previousOnProgress = DataEvents.OnProgress;
            DataEvents.CreateNewCancelationToken();
            DataEvents.IsRunning = true;
            DataEvents.OnProgress = OnProgress;
            DataEvents.AfterProgress = null;
            DataEvents.BeforeProgress = null;

            Stage currentStage = Stage.Importing;
            try
            {
                // The dry run in CheckProjectSettings must pass before any real work; on failure
                // Run returns early and the finally still switches the form to its finished state.
                if (!CheckProjectSettings())
                    return;

                using (var projectInfo = new ProjectInfo(null, null, null))     //uses no temp folder
                {
                    var projectStart = DateTime.Now;
                    currentStage = Stage.Importing;
                    if (!LoadProjectInfo(projectInfo))
                        return;
                    DataEvents.CancellationToken.ThrowIfCancellationRequested();

                    SetExecutness(currentStage, string.Format(Resources.RunProject_ImportSucces, PrettyTime(sw)),
                        ResultOfStage.Ok);
                    projectInfo.RunProjectSettings = _runProjectSettings;

                    currentStage = Stage.Standardization;
                    projectInfo.RunTransformation();
                    DataEvents.CancellationToken.ThrowIfCancellationRequested();

                    SetExecutness(Stage.Standardization, string.Format(Resources.RunProject_StandardSucces, PrettyTime(sw)),
                        ResultOfStage.Ok);

                    // The builder, the engine and the ProjectInfo are nested usings, so they are
                    // disposed in reverse order after export, reporting and the final save.
                    using (var matchDefinitionBuilder = projectInfo.MatchDefinitionBuilder)
                    {
                        matchDefinitionBuilder.InitOrRefresh();
                        using (var matchEngine = projectInfo.CreateMatchEngine())
                        {
                            matchEngine.OnMatchProgress = OnProgress;
                            // Saving before indexing persists any settings changed while import
                            // and standardization ran; SaveProjectInfo writes only when
                            // RunProjectSettings.Changed is set.
                            SaveProjectInfo(projectInfo);
                            currentStage = Stage.Indexing;
                            matchEngine.DoIndex();

                            SetExecutness(Stage.Indexing, string.Format(Resources.RunProject_IndexSuccess, PrettyTime(sw)),
                                ResultOfStage.Ok);

                            currentStage = Stage.Matching;
                            // The false argument and the two limits from the match definition are
                            // passed straight to the engine; the match results are then read back
                            // from FinalScoresGroupsTable.
                            matchEngine.DoMatch(projectInfo.MatchDefinitionBuilder.MaxMatchesForOneRow, false, projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup);

                            SetExecutness(Stage.Matching, string.Format(Resources.RunProject_MatchingSuccess, PrettyTime(sw)),
                                ResultOfStage.Ok);


                            currentStage = Stage.Processing;
                            matchEngine.ProcessFinalResults(false);
                            var finalScores = matchEngine.FinalScoresGroupsTable;
                            var pairsScores = matchEngine.PairsScoresTable;

                            // Stores a hash of the final groups table on the match definition so
                            // the result of this run is recorded with the project.
                            projectInfo.MatchDefinitionBuilder.LastRunHash = projectInfo.MatchDefinitionBuilder.GetPortableHashCode(matchEngine.FinalScoresGroupsTable);
                            projectInfo.DoAfterMatch();

                            SetExecutness(Stage.Processing, string.Format(Resources.RunProject_ProcessSuccess, PrettyTime(sw)), ResultOfStage.Ok);

                            SaveProjectInfo(projectInfo);
                            currentStage = Stage.Overwriting;

                            // The spec is reloaded from disk here to get the current merge and
                            // master record settings rather than values cached in ProjectInfo.
                            var project = new ProjectSpec();
                            ProjectSpecHelper.LoadProject(project, fullProjectName);
                            var mergeSettings = project.MergeSettings;
                            var mdrSettings = project.MasterRecordDeterminant;
                            // Two overwriters are built on the same groups table: the first
                            // applies the master record determinant rules to pick master records,
                            // and the second, called afterwards, applies the merge rules to
                            // overwrite field data.
                            var masterOverwritter = ResultOverwritterHelper.CreateOverwritter(projectInfo, matchEngine.FinalScoresGroupsTable);
                            masterOverwritter.OverwriteFieldRulesList = SpecificationHelper.BuildOverwriteRulesList(mdrSettings, matchEngine.FinalScoresGroupsTable);
                            masterOverwritter.DetermineMasterRecord();

                            var overwritter = ResultOverwritterHelper.CreateOverwritter(projectInfo, matchEngine.FinalScoresGroupsTable);
                            overwritter.OverwriteFieldRulesList = SpecificationHelper.BuildOverwriteRulesList(mergeSettings, matchEngine.FinalScoresGroupsTable);
                            overwritter.OverwriteData();
                            SetExecutness(Stage.Overwriting, string.Format(Resources.RunProject_OverwritingSuccess, PrettyTime(sw)), ResultOfStage.Ok);

                            SaveProjectInfo(projectInfo);
                            currentStage = Stage.Preview;

                            using (var exportParams = new FinalExport(projectInfo, matchEngine, projectInfo.FinalExportSettings,
                                 projectInfo.SavedResultsMatchDefinitionBuilder))
                            {
                                exportParams.Run();
                            }

                            // The export state is saved to the project's own file before the
                            // summary report is built and before the optional stages run.
                            projectInfo.Save(projectInfo.FullProjectFileName);

                            ReportCreator.BuildAndSaveSummaryReport(matchEngine, projectInfo, null, DataEvents.CancellationToken);

                            // A stage's success text is shown when the next optional stage starts,
                            // so the preview message appears only with profiling on, and the
                            // profiling message only when export runs.
                            if (projectInfo.RunProjectSettings.UseProfiling)
                            {
                                ShowMessage(string.Format(Resources.RunProject_PreviewSucces, PrettyTime(sw)));

                                currentStage = Stage.Profiling;
                            }
                            var c = projectInfo.RunProjectSettings.ExportConfiguration;
                            // Export needs both the flag and a configuration; with either missing,
                            // the Exporting stage is skipped.
                            if (projectInfo.RunProjectSettings.UseExport && c != null)
                            {
                                ShowMessage(string.Format(Resources.RunProject_ProfilingSuccess, PrettyTime(sw)));

                                currentStage = Stage.Exporting;
                                ExportdData(projectInfo, c);
                            }

                            if (projectInfo.RunProjectSettings.UseEmailNotification)
                            {
                                currentStage = Stage.Emailing;

                                ShowMessage(string.Format(Resources.RunProject_ExportSuccess, PrettyTime(sw)));
                                var diff = DateTime.Now - projectStart;
                                // Sending also needs a configured address; the mail carries the
                                // project start time, the elapsed duration and the auto-saved
                                // report path.
                                if (!string.IsNullOrEmpty(ApplicationSettings.Email))
                                {
                                    var autoSaved = ReportCreator.AutoSaveFullFileName;
                                    IDmeMailer mailer = new MailerToOffice();
                                    mailer.SendOnMatchNotification(projectInfo.ProjectName, projectStart, diff, autoSaved);
                                }
                            }

                            var finalProjectTime = sw.Elapsed;
                            ShowMessage(string.Format(Resources.RunProject_FinishSuccess, PrettyTime(sw)));
                            projectInfo.Save(fullProjectName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A cancel is recognised by the token's state rather than the exception type. A
                // new token is created so later work is not cancelled at once, and isInterupted
                // makes the finally close the form instead of showing the finished state.
                if (DataEvents.CancellationToken.IsCancellationRequested)
                {
                    DataEvents.CreateNewCancelationToken();
                    XtraMessageBox.Show("Operation cancelled", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ShowMessage(Resources.RunProject_Canceled);
                    isInterupted = true;
                    Log.Info("'Run Project' canceled");
                    
                }
                else
                {
                    // Any other failure marks the stage recorded in currentStage as failed and
                    // sends the message with its stack trace both to the form's error list and to
                    // the log.
                    SetExecutness(currentStage, string.Format(Resources.RunProject_Exception, currentStage), ResultOfStage.Fail);
                    AddErrorMessages(string.Format(Resources.RunProject_Exception, currentStage) + Environment.NewLine + ex.Message + " " + Environment.NewLine + ex.StackTrace + Environment.NewLine);

                    Log.Error("'Run Project' exception:" + string.Format(Resources.RunProject_Exception, currentStage) + Environment.NewLine + ex.Message + " " + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                }
            }
            finally
            {
                DataEvents.IsRunning = false;
                DataEvents.AfterProgress = previousAfterProgress;
                DataEvents.BeforeProgress = previousBeforeProgress;
                DataEvents.OnProgress = previousOnProgress;

                if (!isInterupted)
                {
                    // Invoke blocks the worker until the UI thread has applied the final form
                    // state.
                    _view.Invoke(new Action(() =>
                   {
                       _view.SetFinishedState();
                   }));
                }
                else
                {
                    _view.Invoke(new Action(() =>
                    {
                      _view.Close();
                    }));
                }
                Log.Info("'Run Project' finished");

            }
        }

        /// <summary>
        /// Formats elapsed time using the largest unit reached, with integer division throughout.
        /// Examples: 3,900,000 ms gives hours 1, min 65, so "1 h 5 min"; 125,000 ms gives "2 min 5
        /// sec"; 2,345 ms gives ts 23, so "2.3 sec"; 450 ms gives "450 ms".
        /// </summary>
        private string PrettyTime(Stopwatch sw)
        {
            var ms = sw.ElapsedMilliseconds;
            var hours = ms / 3600000;
            var min = ms / 60000;
            var sec = ms / 1000;
            if (hours > 0)
                return string.Format("{0} h {1} min", hours, min - 60 * hours);
            if (min > 0)
                return string.Format("{0} min {1} sec", min, sec - 60 * min);
            if (sec > 0)
            {
                var ts = (int)ms / 100;
                return string.Format("{0} sec", ts / 10.0);
            }
            return string.Format("{0} ms", ms);
        }

        /// <summary>
        /// Loads the project for running and rejects it when it has no data sources. When the
        /// export's include flags do not match the source count, they are rebuilt so every source
        /// is included, e.g. 3 sources and 2 flags become [true, true, true].
        /// </summary>
        private bool LoadProjectInfo(ProjectInfo projectInfo)
        {
            projectInfo.Load(fullProjectName, false);
            if (projectInfo == null)
            {
                ShowMessage(string.Format(Resources.RunProject_CouldntLoadProj, fullProjectName));
                return false;
            }
            if (projectInfo.DataSourceCount == 0)
            {
                ShowMessage(Resources.RunProject_DataSourcesAbsent);
                return false;
            }
            // Keeps DataSetsToInclude indexable by data source index for the export that runs
            // later.
            if (projectInfo.FinalExportSettings.DataSetsToInclude.Length != projectInfo.DataSourceCount)
            {
                projectInfo.FinalExportSettings.DataSetsToInclude = new bool[projectInfo.DataSourceCount];
                for (var i = 0; i < projectInfo.FinalExportSettings.DataSetsToInclude.Length; i++)
                    projectInfo.FinalExportSettings.DataSetsToInclude[i] = true;
            }

            return true;
        }

        /// <summary>
        /// Loads the project with different flags to Load than LoadProjectInfo uses; it is used
        /// only by SaveExportSettingsAfterFinishing after the run.
        /// </summary>
        private bool LoadProjectInfoAfterRunning(ProjectInfo projectInfo)
        {
            projectInfo.Load(fullProjectName, true, false);
            if (projectInfo == null)
            {
                ShowMessage(string.Format(Resources.RunProject_CouldntLoadProj, fullProjectName));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Waits in 100 ms steps while the export settings are being edited, so a half-edited
        /// configuration is not written, then saves only if the settings changed. Changed is
        /// cleared only when the save reports success, so a failed save is retried at the next
        /// call.
        /// </summary>
        private void SaveProjectInfo(ProjectInfo projectInfo)
        {
            while (_waitFinishEditing)
                System.Threading.Thread.Sleep(100);
            if (projectInfo.RunProjectSettings.Changed)
            {
                projectInfo.Save(projectInfo.FullProjectFileName);
                if (projectInfo.IsSaved)
                    projectInfo.RunProjectSettings.Changed = false;
            }
        }

        /// <summary>
        /// Checks the project in a scratch folder before running it. Each source is inspected for
        /// import, then for standardization, then the match definitions are checked against the
        /// standardized tables, then the final results. The first three checks can stop the run;
        /// the export check is only shown in the grid.
        /// </summary>
        private bool CheckProjectSettings()
        {
            // A new GUID folder per check keeps concurrent or leftover inspections apart; the
            // finally deletes it whatever the outcome.
            string appFolder = Path.Combine(ApplicationSettings.DataPath, "inspector", Guid.NewGuid().ToString());
            string temp = Path.Combine(appFolder, "Temp");
            string uncomplete = Path.Combine(appFolder, "uncomplete");

            try
            {
                using (var inspector = new ProjectInspector(fullProjectName, appFolder, uncomplete, temp,
                                                      ApplicationSettings.AccuPath, ApplicationSettings.GeoCodePath))
                {
                    var transformedTables = new OnDriveTable[inspector.DataSourceCount];
                    var transformedTableNames = new Dictionary<string, OnDriveTable>();

                    var importingResult = ResultOfStage.Ok;
                    for (var dsIndex = 0; dsIndex < inspector.DataSourceCount; dsIndex++)
                    {
                        string comp, err;
                        OnDriveTable importedTable;

                        var res = inspector.InspectSource(dsIndex, out importedTable, out comp, out err);
                        transformedTables[dsIndex] = importedTable;
                        // The stage result is folded across sources with FindStricter, so one
                        // source's worse result decides the whole stage.
                        importingResult = (FindStricter(importingResult, res));
                        AddErrorMessages(comp, err);
                        // A missing table forces Fail even if the inspector's own result was
                        // milder, and the source is named in the error list.
                        if (importedTable == null)
                        {
                            importingResult = ResultOfStage.Fail;
                            AddErrorMessages(string.Format(Resources.RunProject_ProblemImportingSource, inspector.GetDataSourceName(dsIndex)));
                        }
                        ShowMessage(string.Format(Resources.RunProject_CheckImporting, dsIndex + 1, inspector.DataSourceCount));
                        DataEvents.CancellationToken.ThrowIfCancellationRequested();
                    }

                    SetCorrectness(Stage.Importing, importingResult);

                    if (importingResult == ResultOfStage.Fail)
                    {
                        ShowMessage(Resources.RunProject_ImportingIncorret);
                        return false;
                    }

                    var standardizationResult = ResultOfStage.Ok;
                    for (var dsIndex = 0; dsIndex < inspector.DataSourceCount; dsIndex++)
                    {
                        string comp, err;
                        OnDriveTable important;
                        var res = inspector.InspectStandardization(dsIndex, transformedTables[dsIndex], out important, out comp, out err);
                        standardizationResult = FindStricter(standardizationResult, res);
                        AddErrorMessages(comp, err);
                        if (important == null)
                        {
                            AddErrorMessages(string.Format(Resources.RunProject_FailStandardize, inspector.GetDataSourceName(dsIndex)));
                            standardizationResult = ResultOfStage.Fail;
                        }
                        else
                        {
                            // Tables are keyed by lowercased source name for the match definition
                            // check; Dictionary.Add throws if two sources have names that differ
                            // only in case.
                            transformedTableNames.Add(inspector.GetDataSourceName(dsIndex).ToLower(), important);
                        }
                        ShowMessage(string.Format(Resources.RunProject_StandardChecking, dsIndex + 1, inspector.DataSourceCount));
                        DataEvents.CancellationToken.ThrowIfCancellationRequested();
                    }
                    SetCorrectness(Stage.Standardization, standardizationResult);

                    if (standardizationResult == ResultOfStage.Fail)
                    {
                        ShowMessage(Resources.RunProject_StandardIncorrect);
                        return false;
                    }

                    string mess;
                    var matchResult = inspector.InspectMatchDefinitions(transformedTableNames, out mess);
                    AddErrorMessages(mess);
                    SetCorrectness(Stage.Matching, matchResult);
                    DataEvents.CancellationToken.ThrowIfCancellationRequested();
                    if (matchResult == ResultOfStage.Fail)
                    {
                        ShowMessage(Resources.RunProject_MatchSettingsIncorrect);
                        return false;
                    }

                    string exportError;
                    // The export check outcome is recorded, but the method still returns true
                    // whatever it is.
                    var exportResult = inspector.CheckFinalResults(out exportError);
                    AddErrorMessages(exportError);
                    SetCorrectness(Stage.Exporting, exportResult);

                    return true;
                }
            }
            finally
            {
                // The subfolders are deleted before their parent; DeleteFolder swallows errors, so
                // a folder still in use does not hide the method's real result or exception.
                DeleteFolder(temp);
                DeleteFolder(uncomplete);
                DeleteFolder(appFolder);
            }
        }

        /// <summary>
        /// Deletes recursively and returns false instead of throwing on any error; callers here
        /// ignore the result.
        /// </summary>
        private bool DeleteFolder(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                    Directory.Delete(folderPath, true);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns whichever result has the greater underlying enum value; on ties it returns b.
        /// Folding with it means a stage's result can only move up, never back down.
        /// </summary>
        internal static ResultOfStage FindStricter(ResultOfStage a, ResultOfStage b)
        {
            if (a <= b)
                return b;
            return a;
        }

        /// <summary>
        /// Every string, including null or empty ones from inspector out parameters, is passed to
        /// the form; only non-empty ones are logged.
        /// </summary>
        private void AddErrorMessages(params string[] errors)
        {
            foreach (string str in errors)
            {
                _view.AddErrorMessage(str);
                if (!string.IsNullOrEmpty(str))
                    Log.Info(str);
            }
        }

        /// <summary>
        /// Records the pre-check verdict for a stage in the grid model, as opposed to
        /// SetExecutness, which records the outcome of actually running it.
        /// </summary>
        private void SetCorrectness(Stage stage, ResultOfStage correctness)
        {
            _view.Invoke(new Action(() =>
            {
                _stages.SetCorrectness(stage, correctness);
                _view.RefreshGrid();
            }));
        }

        private void ShowMessage(string msg)
        {
            _view.Invoke(new Action(() => _view.ProgressLabel.Text = msg));
        }
        /// <summary>
        /// Marks a stage as executed with its result and refreshes the grid on the UI thread; a
        /// null message leaves the progress label unchanged.
        /// </summary>
        private void SetExecutness(Stage stage, string msg, ResultOfStage res)
        {
            _view.Invoke(new Action(() =>
            {
                _stages.SetExecuted(stage, res);
                _view.RefreshGrid();
                if (msg != null)
                    _view.ProgressLabel.Text = msg;
            }));
        }

        /// <summary>
        /// Called from the form to change the export target, possibly while Run is in progress. The
        /// flag makes SaveProjectInfo wait until editing ends, and the finally clears it even on
        /// early return or exception.
        /// </summary>
        public void ExportSettingsChangedHandler()
        {
            _waitFinishEditing = true;
            try
            {
                ReaderConfiguration configuration;
                // If DefineConfiguration returns false, the existing settings stay untouched and
                // Changed is not set.
                if (!ExportFormHelper.DefineConfiguration(out configuration))
                {
                    return;
                }
                _runProjectSettings.ExportConfiguration = configuration;
                _runProjectSettings.UseExport = true;
                // Setting Changed makes the next SaveProjectInfo during the run persist the new
                // configuration.
                _runProjectSettings.Changed = true;
            }
            finally
            {
                _waitFinishEditing = false;
            }
        }

        /// <summary>
        /// Exports the engine's final groups table using the configuration's untemplated table and
        /// file names.
        /// </summary>
        private void ExportdData(ProjectInfo projectInfo, ReaderConfiguration configurarion)
        {
            var tableName = configurarion.UntemplatedTableName;
            var fileName = configurarion.UntemplatedFileName;
            ExportTable(projectInfo.MatchEngine.FinalScoresGroupsTable, configurarion, tableName, fileName);
        }
        /// <summary>
        /// Creates a reader from the configuration; a non-empty message from CreateReader is turned
        /// into an InvalidOperationException. Otherwise the file and table names are overridden on
        /// the reader's configuration, which is then used for the export.
        /// </summary>
        private void ExportTable(IContainer2CoordsMapper mapper, ReaderConfiguration configuration, string tableName, string fileName)
        {
            try
            {
                string message;
                var reader = IReaderHelperGUI.CreateReader(configuration, out message);
                if (string.IsNullOrEmpty(message))
                {
                    var readerConfiguration = reader.GetConfiguration();
                    readerConfiguration.FileName = fileName;
                    readerConfiguration.TableName = tableName;
                    reader.SetConfiguration(readerConfiguration);
                    NonGuiExportHelper.Export(mapper, readerConfiguration);
                }
                else
                {
                    throw new InvalidOperationException(message);
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the stored run spec to run settings; the field list from BuildReaderConfiguration
        /// is discarded, and Changed keeps its default.
        /// </summary>
        private RunProjectSettings BuildRunProjectSettings(RunProjectSpec spec)
        {
            List<Field> fields;
            return new RunProjectSettings()
            {
                ExportConfiguration = SpecificationHelper.BuildReaderConfiguration(spec.ExportConfiguration, out fields),
                UseEmailNotification = spec.UseEmail,
                UseProfiling = spec.UseProfiling,
                UseExport = spec.UseExport
            };
        }

        /// <summary>
        /// Called from the form after the run. It saves the controller's settings into the project
        /// and exports again only when the export target is new or changed. Example: with export on
        /// and a complete new configuration, if the previous run had export off, or any of type,
        /// file or table name differs, it exports; if all three match, it does not. Any exception
        /// makes it return false.
        /// </summary>
        public bool SaveExportSettingsAfterFinishing()
        {
            try
            {
                if (_runProjectSettings == null) return false;

                using (var projectInfo = new ProjectInfo(null, null, null))     //uses no temp folder
                {
                    if (!LoadProjectInfoAfterRunning(projectInfo))
                        return false;

                    var previousRunProjectSettings = projectInfo.RunProjectSettings;
                    // The previous settings are kept so the comparison below can detect what
                    // changed in the new settings that were just saved.
                    projectInfo.RunProjectSettings = _runProjectSettings;
                    projectInfo.Save(projectInfo.FullProjectFileName);

                    var isExportingRequired = false;
                    var c = previousRunProjectSettings?.ExportConfiguration;
                    var c1 = _runProjectSettings.ExportConfiguration;
                    // Export is considered only when it is enabled and the new configuration has a
                    // type, file name and table name.
                    if (projectInfo.RunProjectSettings.UseExport && c1 != null && c1.DataSourceTypeDescription != null && c1.FileName != null && c1.TableName != null)
                    {
                        isExportingRequired = c?.DataSourceTypeDescription == null || c?.FileName == null || c?.TableName == null || !previousRunProjectSettings.UseExport;
                        if (!isExportingRequired)
                            isExportingRequired = isExportingRequired || projectInfo.RunProjectSettings.UseExport != previousRunProjectSettings.UseExport ||
                                                  !c1.DataSourceTypeDescription.Equals(c?.DataSourceTypeDescription) ||
                                                  !c1.FileName.Equals(c?.FileName) ||
                                                  !c1.TableName.Equals(c?.TableName);
                        if (isExportingRequired)
                        {
                            ShowMessage("Exporting...");
                            ExportdData(projectInfo, c1);
                        }
                    }


                    // A notification is sent only when email is now enabled but was not in the
                    // saved settings. It uses the current time as the start time, a zero duration
                    // and no report path.
                    if (_runProjectSettings.UseEmailNotification)
                    {
                        if (previousRunProjectSettings?.UseEmailNotification != true)
                        {
                            if (!string.IsNullOrEmpty(ApplicationSettings.Email))
                            {
                                IDmeMailer mailer = new MailerToOffice();
                                mailer.SendOnMatchNotification(projectInfo.ProjectName, DateTime.Now, DateTime.Now - DateTime.Now, null);
                            }
                        }
                    }


                    // The final export table is released without deleting its files, so the
                    // results written by the run stay on disk.
                    projectInfo.MatchEngine.FinalExportTable.ToDeleteFilesAfterClosing = false;
                    projectInfo.MatchEngine.FinalExportTable.Dispose();
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }
    }
}
