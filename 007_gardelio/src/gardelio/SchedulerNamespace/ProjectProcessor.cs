/*
 * Runs one scheduled task with no user interface. It checks the licence state, loads application
 * settings and the scheduler file, then opens the task's project and works through its stages in
 * order: profiling, transformation, cleaned-data export, matching, overwrite rules, and the
 * matched, formatted and summary-report exports. Each stage change is printed to the console as a
 * packed ProcessStage string, and the task's state and report are saved back to the scheduler
 * settings file. Init must run before AutoProcessProject, because it loads the scheduler and
 * installs the DataEvents progress delegates. A background thread reads a cancel command, and the
 * next progress callback acts on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments;
using VelviNex.Api.Export;
using VelviNex.SchedulerNamespace;
using DmeScheduler;
using DmeSchedulerServer;
using DmeSchedulerServer.CommandParser;
using DmeSchedulerServer.Enums;
using gardelio.Data;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.FuzzyDups;
using gardelio.IO;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.Scheduler.Exceptions;
using gardelio.XtraGridHelper;
using log4net;
using SourceDb = gardelio.Data.SourceDb;

namespace gardelio.SchedulerNamespace
{
    /// <summary>
    /// One instance handles one task id. The static DataEvents delegates point at this instance's
    /// handlers after Init, so progress from the engine, the profiler and FinalExport all passes
    /// through the same percent logging and cancellation check.
    /// </summary>
    public class ProjectProcessor
    {
        /// <summary>
        /// Every LogError, LogInfo and LogWarning call writes here and also to the console with a
        /// level prefix.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ProjectProcessor));

        /// <summary>
        /// Path of the scheduler settings file. Scheduler.Load reads it, and every status change
        /// that has to persist is saved back to it through Scheduler.Save.
        /// </summary>
        private readonly string SettingsFileName;
        private readonly string TaskId;
        /// <summary>
        /// When not empty, this overrides the data path loaded from application settings for this
        /// process only. The same rule applies to TempDataPath below.
        /// </summary>
        private readonly string DataPath;
        private readonly string TempDataPath;
        /// <summary>
        /// Passed to ProjectInfo.LoadSimple when the project is opened.
        /// </summary>
        private readonly bool IsReloadSources;
        /// <summary>
        /// Loaded in Init and then queried and saved for the single task this processor runs.
        /// </summary>
        private readonly VelviNex.SchedulerNamespace.DmeScheduler Scheduler;

        /// <summary>
        /// May be null. The cancellation monitor then returns at once, and CancelExecution skips
        /// disposing it.
        /// </summary>
        private readonly DmeAgentClient AgentClient;
        /// <summary>
        /// Volatile because the monitor thread writes it and progress callbacks read it on
        /// whichever thread reports progress.
        /// </summary>
        private volatile bool _cancelled;
        /// <summary>
        /// Kept so CancelExecution can record the cancelled state, since it runs inside a progress
        /// callback and has no access to the local task.
        /// </summary>
        private ProjectTask _task;
        /// <summary>
        /// Collects summary-report error messages. They are appended to the execution report when
        /// the task finishes with warnings.
        /// </summary>
        private List<string> _warningList = new List<string>();
        /// <summary>
        /// The highest percent logged so far in the current progress run. It is reset to zero by
        /// OnBeforeProgress.
        /// </summary>
        private int _prevPercent;

        /// <summary>
        /// Pair counters for the matching stage. onTableProgress uses them to turn per-batch counts
        /// into a running percentage; AutoProcessProject resets the current count to zero and loads
        /// the total just before DoMatch.
        /// </summary>
        private long currentNumberOfRecordPairsToMatch;
        private long totalNumberOfRecordPairsToMatch;
        /// <summary>
        /// Set from the engine before indexing and then increased by onTableProgress while the
        /// engine status is Indexing.
        /// </summary>
        private long totalNumberOfRowsToIndex;

        /// <summary>
        /// Copy of the project's match engine. onTableProgress reads its Status to choose how to
        /// interpret each progress value, so this must be set before OnMatchProgress is hooked.
        /// </summary>
        private MatchEngine _matchEngine;
        /// <summary>
        /// The stage most recently sent through NotifyProcessStatus. OnProgress uses it to ignore
        /// cancellation while project data loads, and CancelExecution uses it to mark that stage as
        /// cancelled.
        /// </summary>
        private StageType _currentStage;

        /// <summary>
        /// Positional arguments: index 1 is the settings file and index 2 is the task id, and index
        /// 0 is not read. Indexes 3 and 4 are the data paths, and a "/r" after them, which the agent
        /// adds when asked to, turns on source reloading. With null args, every path stays null.
        /// </summary>
        public ProjectProcessor(string[] args, DmeAgentClient agentClient)
        {
            AgentClient = agentClient;
            if (args != null)
            {
                // With three or more arguments, the settings file and task id are taken from
                // indexes 1 and 2.
                if (args.Length > 2)
                {
                    SettingsFileName = args[1];
                    TaskId = args[2];
                    if (args.Length > 4)
                    {
                        DataPath = args[3];
                        TempDataPath = args[4];
                        // The reload flag is true only when a sixth argument exists and is exactly
                        // "/r". Any other sixth value leaves reloading off.
                        IsReloadSources = args.Length > 5 && args[5] == "/r";
                    }
                    else
                    {
                        // With three or four arguments the paths become empty strings, so Init
                        // keeps the data and temp paths from the loaded application settings.
                        DataPath = string.Empty;
                        TempDataPath = string.Empty;
                    }
                }
                else
                {
                    // With fewer than three arguments both values are empty, so Init returns false
                    // without loading settings or the scheduler.
                    SettingsFileName = string.Empty;
                    TaskId = string.Empty;
                }
            }
            // The scheduler is created empty here and only filled when Init calls Load.
            Scheduler = new VelviNex.SchedulerNamespace.DmeScheduler();
        }

        /// <summary>
        /// Takes the same values as the positional constructor without checking them. Null or empty
        /// data paths behave like absent ones in Init, and the settings file and task id must still
        /// pass Init's checks.
        /// </summary>
        public ProjectProcessor(string settingsFileName, string taskId, string dataPath, string tempDataPath, DmeAgentClient agentClient, bool reloadDataSources = false)
        {
            AgentClient = agentClient;
            SettingsFileName = settingsFileName;
            TaskId = taskId;
            DataPath = dataPath;
            TempDataPath = tempDataPath;
            IsReloadSources = reloadDataSources;
            Scheduler = new VelviNex.SchedulerNamespace.DmeScheduler();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so entries added during AutoProcessProject are
        /// visible to the caller afterwards.
        /// </summary>
        public List<string> WarningList
        {
            get { return _warningList; }
        }

        /// <summary>
        /// Returns true only when the registration check passes, the task id is set, the settings
        /// file exists, and the scheduler reports the task as executable. The application
        /// directories are created and the Init stage status is printed even when the result is
        /// false.
        /// </summary>
        public bool Init(bool rewriteDirPaths = true)
        {
            Console.WriteLine("Initializing environment...");
            Console.WriteLine("Creating application directories...");
            App.Paths.CreateAppDirsIfNotExist();
            Console.WriteLine("Checking registration...");
            NotifyProcessStatus(StageType.Init, StageStatus.Running);
            // CheckRegistration runs first in the && chain, so the licence state is checked and
            // reported before the settings file or task id is looked at.
            bool readyToRun = CheckRegistration() && !string.IsNullOrEmpty(SettingsFileName)
                              && !string.IsNullOrEmpty(TaskId) && File.Exists(SettingsFileName);
            if (readyToRun)
            {
                Console.WriteLine("Loading application settings...");
                Matching.ApplicationSettings.Load();
                // Overrides from the constructor are applied after Load, so they replace the
                // stored values for this run.
                if (!string.IsNullOrEmpty(DataPath))
                    Matching.ApplicationSettings.DataPath = DataPath;
                if (!string.IsNullOrEmpty(TempDataPath))
                    Matching.ApplicationSettings.TempDataPath = TempDataPath;
                // Set after the overrides so on-drive tables use the temp path that is actually in
                // effect.
                OnDriveTable.CommonPath = Matching.ApplicationSettings.TempDataPath;
                if (!Directory.Exists(Matching.ApplicationSettings.TempDataPath))
                {
                    Directory.CreateDirectory(Matching.ApplicationSettings.TempDataPath);
                }
                if (!Directory.Exists(Matching.ApplicationSettings.DataPath))
                {
                    Directory.CreateDirectory(Matching.ApplicationSettings.DataPath);
                }

                // Installed before any stage can report progress. Without this, the null checks on
                // DataEvents would silently drop progress and cancellation would never be checked.
                AddProgressDelegates();
                Console.WriteLine("Loading scheduled tasks...");
                Scheduler.Load(SettingsFileName);
                // The final answer comes from the scheduler, so a task missing from the loaded
                // file, or one it rejects, makes Init return false.
                readyToRun = Scheduler.CanTaskBeExecuted(TaskId);
            }
            return readyToRun;
        }

        /// <summary>
        /// Prints one Init status, Finished or Failed, plus an INFO or ERROR line, and returns
        /// whether the run may continue. The branches are tried in order: a failed check on a
        /// once-registered copy, a wrong clock, a registration key, an expired evaluation, and
        /// otherwise a running trial.
        /// </summary>
        private bool CheckRegistration()
        {
            Registration reg = Registration.GlobalRegistrationInstance;
            DateTime demoEnds;
            string failMessage;
            bool result = true;
            // A failed check only stops the run here if the copy was ever registered. An
            // unregistered copy falls through to the clock and trial branches below.
            if (!reg.Check(out demoEnds, out failMessage) && reg.WasEverRegistered)
            {
                if (!reg.IsRegisrationFileExists)
                {
                    // A missing registration file replaces whatever message Check returned with
                    // the resource text for that case.
                    failMessage = Properties.Resources.SplashScreenRegistrationFileNotExistsText;
                }

                NotifyProcessStatus(StageType.Init, StageStatus.Failed);
                Console.WriteLine("ERROR: {0}", failMessage);
                result = false;
            }
            else if (reg.WrongTime)
            {
                // A wrong time fails the run whether or not a key exists, because this branch is
                // tested before the key branch.
                NotifyProcessStatus(StageType.Init, StageStatus.Failed);
                Console.WriteLine("ERROR: {0}", Properties.Resources.SplashScreenPeriodExpiredText);
                result = false;
            }
            else if (Registration.KeyExists)
            {
                // TimeSpan.Days truncates toward zero. For example, demoEnds ten days after today
                // gives 10, and a date before today gives a negative count.
                TimeSpan timeSpan = demoEnds.Subtract(DateTime.Today);
                int remainingDays = timeSpan.Days;
                if (reg.Expired)
                {
                    NotifyProcessStatus(StageType.Init, StageStatus.Failed);
                    Console.WriteLine("ERROR: {0}", Properties.Resources.SplashScreenActivationExpiredText);
                    result = false;
                }
                else
                {
                    string alert;

                    // The three alert texts differ only by registration kind. Each receives the
                    // same remaining-day count as its format argument.
                    if (Registration.UnlimitedDemo)
                    {
                        alert = string.Format(Properties.Resources.SplashScreenUnlimitedDemoText, remainingDays);
                    }
                    else if (Registration.DemoExtension)
                    {
                        alert = string.Format(Properties.Resources.SplashScreenExtendedDemoText, remainingDays);
                    }
                    else
                    {
                        alert = string.Format(Properties.Resources.SplashScreenRegistrationEndsText, remainingDays);
                    }
                    NotifyProcessStatus(StageType.Init, StageStatus.Finished);
                    Console.WriteLine("INFO: {0}", alert);
                    result = true;
                }
            }
            else if (reg.Expired)
            {
                // Reached only when no registration key exists, so this is the end of the
                // evaluation period rather than of an activation.
                NotifyProcessStatus(StageType.Init, StageStatus.Failed);
                Console.WriteLine("ERROR: {0}", Properties.Resources.SplashScreenEvaluationPeriodExpiredText);
                result = false;
            }
            else
            {
                // The trial is still running, and the message is formatted with the remaining days
                // and the trial length.
                NotifyProcessStatus(StageType.Init, StageStatus.Finished);
                Console.WriteLine("INFO: {0}",
                    string.Format(Properties.Resources.SplashScreenDaysRemainingText, reg.Remains, reg.TrialPeriod));
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Records the failure in the task and saves the settings file at once, so the failed state
        /// persists even when the caller returns early or keeps going with later stages.
        /// </summary>
        private void LogErrorAndSetFailedStatus(ProjectTask task, string message)
        {
            LogError(message);
            task.Jobs.LastRun = DateTime.Now;
            task.Jobs.TaskState = TaskStates.FinishedWithError;
            task.Jobs.ExecutionReport = message;
            Scheduler.Save(SettingsFileName);
        }

        /// <summary>
        /// Returns false as soon as opening, checking, loading, match-engine creation, matching,
        /// overwriting or a summary-report-only failure stops the run. Once the project has loaded,
        /// a failed profile or data export only sets exportFailed, and the result is its negation.
        /// A summary-report error alongside other exports still returns true, with warnings.
        /// </summary>
        public bool AutoProcessProject()
        {
            // A background thread does not keep the process alive, so the run can end while the
            // monitor is still waiting for a command.
            Thread cancelationThread = new Thread(CancellationMonitorThread) { IsBackground = true };
            cancelationThread.Start();
            NotifyProcessStatus(StageType.OpenTask, StageStatus.Running);
            var task = Scheduler.GetTaskById(TaskId);
            // Stored before any stage runs so CancelExecution can save a cancelled state from
            // inside a progress callback.
            _task = task;
            bool err = false;
            bool finishedWithWarnings = false;
            bool exportFailed = false;
            if (task == null)
            {
                // No task object exists here, so nothing is written to the settings file, only the
                // log and the OpenTask failure.
                LogError("Couldn't load task data for the task #" + TaskId);
                NotifyProcessStatus(StageType.OpenTask, StageStatus.Failed);
                return false;
            }
            else
            {
                NotifyProcessStatus(StageType.OpenTask, StageStatus.Finished);
                NotifyProcessStatus(StageType.CheckTask, StageStatus.Running);

                try
                {
                    // A TaskCheckException only means the summary report cannot be produced while
                    // other exports can, so it becomes a warning and the run continues. Any other
                    // exception ends the run.
                    CheckIfTaskCanBeExecuted(task);
                    NotifyProcessStatus(StageType.CheckTask, StageStatus.Finished);
                }
                catch (TaskCheckException e)
                {
                    LogWarning(e.Message);
                    NotifyProcessStatus(StageType.CheckTask, StageStatus.FailedForNext);
                }
                catch (Exception e)
                {
                    // The exception message is appended to a fixed prefix and stored as the task's
                    // execution report.
                    LogErrorAndSetFailedStatus(task, "Task can't be executed by one or more reasons:" + Environment.NewLine + e.Message);
                    err = true;
                }
                if (err)
                {
                    NotifyProcessStatus(StageType.CheckTask, StageStatus.Failed);
                    return false;
                }

                LogInfo("Opening the project \"" + task.Jobs.ProjectFileName + "\"");

                NotifyProcessStatus(StageType.LoadProjectData, StageStatus.Running);

                // The project is disposed when this block ends, including on every early return
                // inside it.
                using (var projectinfo = new ProjectInfo(null, null, null))
                {
                    try
                    {
                        LogInfo("Loading project: '" + task.Jobs.ProjectFileName + "'");

                        // The project loader reports its own progress through LogInfo. When it
                        // returns false, its LastError is preferred over the generic message.
                        if (!projectinfo.LoadSimple(task.Jobs.ProjectFileName, true, IsReloadSources, LogInfo))
                        {
                            var errorMessage = !string.IsNullOrEmpty(projectinfo.LastError)
                                ? projectinfo.LastError
                                : "Could not load the project" + task.Jobs.ProjectFileName;
                            LogErrorAndSetFailedStatus(task, errorMessage);
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogErrorAndSetFailedStatus(task, "Error loading project " + task.Jobs.ProjectFileName + "\nError: " + ex.Message);
                        err = true;
                    }
                    if (err)
                    {
                        NotifyProcessStatus(StageType.LoadProjectData, StageStatus.Failed);
                        return false;
                    }

                    // A project with no data sources fails here even if loading succeeded, because
                    // every later stage works per data source or through the match engine.
                    if (projectinfo.DataSourceCount == 0)
                    {
                        LogErrorAndSetFailedStatus(task, "There are no data sources selected for the task #" + TaskId);
                        NotifyProcessStatus(StageType.LoadProjectData, StageStatus.Failed);
                        return false;
                    }
                    NotifyProcessStatus(StageType.LoadProjectData, StageStatus.Finished);
                    // This check includes every export kind, so only a task that selects none
                    // stops here.
                    if (!task.Jobs.ExportMatchedData && !task.Jobs.ExportFormattedData &&
                        !task.Jobs.ExportCleanedData && !task.Jobs.ExportDataProfile &&
                        !task.Jobs.ExportSummaryReport)
                    {
                        LogErrorAndSetFailedStatus(task, "Nothing to export!\nPlease select Export Cleaned Data, Export Matched Data, Final Export or their combination!");
                        return false;
                    }

                    // Read once and written back unchanged at the end. The export helpers take
                    // these as parameters rather than changing the configuration stored in the
                    // task.
                    string tableName = task.Jobs.ReaderConfiguration.TableName;
                    string fileName = task.Jobs.ReaderConfiguration.FileName;

                    //profiling
                    if (task.Jobs.ExportDataProfile)
                    {
                        try
                        {
                            LogInfo("Running data profiler...");
                            NotifyProcessStatus(StageType.DataProfiling, StageStatus.Running);
                            ExportDataProfiles(projectinfo, task, tableName, fileName);
                            LogInfo("Data profiles has been created successfully");
                            NotifyProcessStatus(StageType.DataProfiling, StageStatus.Finished);
                        }
                        catch (Exception ex)
                        {
                            // Export failures after loading are recorded as a failed task state,
                            // but execution carries on to the next stage. The final save at the
                            // end keeps that state.
                            LogErrorAndSetFailedStatus(task, "Error exporting data profile\nError: " + ex.Message);
                            exportFailed = true;
                            NotifyProcessStatus(StageType.DataProfiling, StageStatus.Failed);
                        }
                    }
                    //profiling

                    //transformation
                    LogInfo("Running transformation...");
                    NotifyProcessStatus(StageType.Transformation, StageStatus.Running);
                    // The Before/After pair brackets the transformation as one progress run, so
                    // the percent counter resets and a fresh cancellation token is created.
                    DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.CancelableProgress, 1);
                    // The callback only logs a warning when the drive is low. The transformation
                    // is not stopped.
                    projectinfo.RunTransformation(DoOnMinSpaceReached);
                    DataEvents.AfterProgress?.Invoke();
                    LogInfo("data transformed");
                    NotifyProcessStatus(StageType.Transformation, StageStatus.Finished);
                    //transformation

                    //export cleaned data
                    if (task.Jobs.ExportCleanedData)
                    {
                        try
                        {
                            NotifyProcessStatus(StageType.ExportCleanedData, StageStatus.Running);
                            ExportTransformedData(projectinfo, task, tableName, fileName);
                            NotifyProcessStatus(StageType.ExportCleanedData, StageStatus.Finished);
                        }
                        catch (Exception ex)
                        {
                            LogErrorAndSetFailedStatus(task, "Error exporting cleaned data\nError: " + ex.Message);
                            exportFailed = true;
                            NotifyProcessStatus(StageType.ExportCleanedData, StageStatus.Failed);
                        }
                    }
                    //export cleaned data

                    if (task.Jobs.ExportMatchedData || task.Jobs.ExportFormattedData || task.Jobs.ExportSummaryReport)
                    {
                        //matching
                        NotifyProcessStatus(StageType.MatchInitProcess, StageStatus.Running);

                        // A project saved without a match engine gets one created here. A creation
                        // failure ends the run.
                        if (projectinfo.MatchEngine == null)
                        {
                            LogInfo("Match Engine does not exists in the project. Creating it...");
                            try
                            {
                                projectinfo.MatchEngine = projectinfo.CreateMatchEngine();
                            }
                            catch (Exception ex)
                            {
                                LogErrorAndSetFailedStatus(task, "Error creating MatchEngine!\n" + ex.Message);
                                err = true;
                            }
                        }
                        // Assigned even when creation failed, but the err check below returns
                        // before onTableProgress could read it.
                        _matchEngine = projectinfo.MatchEngine;

                        if (err)
                        {
                            NotifyProcessStatus(StageType.MatchInitProcess, StageStatus.Failed);
                            return false;
                        }
                        else
                        {
                            NotifyProcessStatus(StageType.MatchInitProcess, StageStatus.Finished);
                            // Holds the matching stages that have not finished yet. Each is
                            // removed on success, so after an exception only the unfinished ones
                            // are reported failed. For example, if DoMatch throws, MatchIndexing
                            // is already removed, and Matching and ResultsProcessing are marked
                            // Failed.
                            HashSet<StageType> matchingStages = new HashSet<StageType>
                            {
                                StageType.MatchIndexing, StageType.MatchMatching, StageType.MatchResultsProcessing
                            };
                            try
                            {
                                totalNumberOfRowsToIndex = projectinfo.MatchEngine.GetTotalNumberOfRecordsToIndex();

                                // Routes engine progress through onTableProgress, which turns it
                                // into stage-specific values before passing it to
                                // DataEvents.OnProgress.
                                projectinfo.MatchEngine.OnMatchProgress = onTableProgress;
                                LogInfo("Start indexing...");
                                NotifyProcessStatus(StageType.MatchIndexing, StageStatus.Running);
                                projectinfo.MatchEngine.DoIndex();
                                matchingStages.Remove(StageType.MatchIndexing);
                                NotifyProcessStatus(StageType.MatchIndexing, StageStatus.Finished);
                                LogInfo("indexing finished");

                                // Taken after indexing, then used by onTableProgress as the
                                // denominator for the matching percentage.
                                totalNumberOfRecordPairsToMatch = projectinfo.MatchEngine.GetTotalNumberOfRecordPairsToMatch();
                                currentNumberOfRecordPairsToMatch = 0;

                                NotifyProcessStatus(StageType.MatchMatching, StageStatus.Running);
                                // The row and group limits come from the project's match
                                // definition builder.
                                projectinfo.MatchEngine.DoMatch(projectinfo.MatchDefinitionBuilder.MaxMatchesForOneRow, true, projectinfo.MatchDefinitionBuilder.MaxMatchesPerGroup);
                                matchingStages.Remove(StageType.MatchMatching);
                                NotifyProcessStatus(StageType.MatchMatching, StageStatus.Finished);
                                LogInfo("matching finished");

                                NotifyProcessStatus(StageType.MatchResultsProcessing, StageStatus.Running);
                                // Only ideal pairs are calculated when final results are processed
                                // here.
                                projectinfo.MatchEngine.ProcessFinalResults(calculateOnlyIdealPairs: true);
                                matchingStages.Remove(StageType.MatchResultsProcessing);
                                NotifyProcessStatus(StageType.MatchResultsProcessing, StageStatus.Finished);
                                LogInfo("results processed");
                            }
                            catch (Exception ex)
                            {
                                LogErrorAndSetFailedStatus(task, "Error during matching!\nError: " + ex.Message);
                                err = true;
                            }

                            if (err)
                            {
                                foreach (StageType stage in matchingStages)
                                {
                                    NotifyProcessStatus(stage, StageStatus.Failed);
                                }
                                return false;
                            }
                            else
                            {
                                try
                                {
                                    NotifyProcessStatus(StageType.ResultOverwrite, StageStatus.Running);
                                    // Overwriting must succeed before any result export, because
                                    // the matched, final and summary exports read the groups it
                                    // updates. A failure here ends the run.
                                    OverwriteResults(projectinfo);
                                    NotifyProcessStatus(StageType.ResultOverwrite, StageStatus.Finished);
                                }
                                catch (Exception ex)
                                {
                                    LogErrorAndSetFailedStatus(task, "Error overwriting results!\nError: " + ex.Message);
                                    err = true;
                                }
                                if (err)
                                {
                                    NotifyProcessStatus(StageType.ResultOverwrite, StageStatus.Failed);
                                    return false;
                                }
                                else
                                {//export Matched data
                                    // The three result exports are independent. A failure in one
                                    // is recorded and the next still runs.
                                    if (task.Jobs.ExportMatchedData)
                                    {
                                        try
                                        {
                                            NotifyProcessStatus(StageType.ExportMatchedData, StageStatus.Running);
                                            ExportMatchedData(projectinfo, task, tableName, fileName);
                                            NotifyProcessStatus(StageType.ExportMatchedData, StageStatus.Finished);
                                        }
                                        catch (Exception ex)
                                        {
                                            LogErrorAndSetFailedStatus(task, "Error exporting matched data\nError: " + ex.Message);
                                            exportFailed = true;
                                            NotifyProcessStatus(StageType.ExportMatchedData, StageStatus.Failed);
                                        }
                                    }
                                    //export Matched data

                                    //export formatted data
                                    if (task.Jobs.ExportFormattedData)
                                    {
                                        try
                                        {
                                            NotifyProcessStatus(StageType.ExportFormattedData, StageStatus.Running);
                                            ExportFinalData(projectinfo, task, tableName, fileName);
                                            NotifyProcessStatus(StageType.ExportFormattedData, StageStatus.Finished);
                                        }
                                        catch (Exception ex)
                                        {
                                            LogErrorAndSetFailedStatus(task, "Error exporting formatted data\nError: " + ex.Message);
                                            exportFailed = true;
                                            NotifyProcessStatus(StageType.ExportFormattedData, StageStatus.Failed);
                                        }
                                    }
                                    //export formatted data

                                    //export summary report
                                    if (task.Jobs.ExportSummaryReport)
                                    {
                                        // True when any other export was selected. In that case a
                                        // summary report error is downgraded to a warning instead
                                        // of failing the task.
                                        bool forceNext = task.Jobs.ExportCleanedData
                                                         || task.Jobs.ExportDataProfile
                                                         || task.Jobs.ExportFormattedData
                                                         || task.Jobs.ExportMatchedData;
                                        string errMessage = string.Empty;

                                        try
                                        {
                                            NotifyProcessStatus(StageType.ExportSummaryReport, StageStatus.Running);
                                            ExportSummaryReport(projectinfo, task, fileName);
                                            NotifyProcessStatus(StageType.ExportSummaryReport, StageStatus.Finished);
                                        }
                                        catch (Exception ex)
                                        {
                                            // err is still false at this point, because every
                                            // earlier error path returned, so it only reflects the
                                            // summary report.
                                            err = true;
                                            errMessage = ex.Message;
                                            // Added before the forceNext check. The list feeds the
                                            // execution report only when the run finishes with
                                            // warnings.
                                            WarningList.Add(ex.Message);
                                        }

                                        if (err)
                                        {
                                            if (!forceNext)
                                            {
                                                LogErrorAndSetFailedStatus(task, "Error saving summary report!\nError: " + errMessage);
                                                NotifyProcessStatus(StageType.ExportSummaryReport, StageStatus.Failed);
                                                return false;
                                            }
                                            LogWarning("Error saving summary report!\nError: " + errMessage);
                                            NotifyProcessStatus(StageType.ExportSummaryReport, StageStatus.FailedForNext);
                                            finishedWithWarnings = true;
                                            // The process exit code becomes 102 while the method
                                            // goes on to save and return true.
                                            Environment.ExitCode = 102;
                                        }
                                    }
                                    //export summary report
                                }
                            }
                        }
                        //matching
                    }

                    //save result data to task
                    task.Jobs.ReaderConfiguration.TableName = tableName;
                    // The task's last-run time is updated on every path that reaches here,
                    // successful or not.
                    task.Jobs.ReaderConfiguration.FileName = fileName;
                    task.Jobs.LastRun = DateTime.Now;
                    // When an export failed, the FinishedWithError state and report already set by
                    // LogErrorAndSetFailedStatus are left as they are and only saved again.
                    if (!exportFailed)
                    {
                        task.Jobs.TaskState = finishedWithWarnings ? TaskStates.FinishedWithWarnings : TaskStates.Finished;
                        // With one warning "X" the report becomes "Finished with warnings", a
                        // newline, then "X". With an empty list no newline is added.
                        task.Jobs.ExecutionReport = finishedWithWarnings
                            ? "Finished with warnings"
                              + (WarningList.Count > 0 ? Environment.NewLine : string.Empty)
                              + string.Join(Environment.NewLine, WarningList)
                            : "Executed successfully!";
                    }
                    Scheduler.Save(SettingsFileName);
                    //save result data to task
                }
            }
            // Early failures return false above. From here, only a failed export makes the result
            // false.
            return !exportFailed;
        }

        /// <summary>
        /// Refreshes each data source in index order against the project's data paths. An error
        /// from one source is logged and the loop moves on to the next.
        /// </summary>
        private void ReloadDataSources(ProjectInfo projectInfo)
        {
            for (int i = 0; i < projectInfo.DataSourceCount; i++)
            {
                string err;
                projectInfo[i].Refresh(projectInfo.DataPath, projectInfo.UncompleteDataPath, out err);
                if (!string.IsNullOrEmpty(err))
                {
                    LogError(err);
                }
            }
        }

        /// <summary>
        /// Writes one mapper's rows to the task's export target. A new reader is built from the
        /// task configuration, and its file and table name are replaced with the given ones. Any
        /// exception is logged and rethrown so the calling stage is marked failed.
        /// </summary>
        private void ExportTable(IContainer2CoordsMapper mapper, ProjectTask task,
            string tableName, string fileName)
        {
            try
            {
                string errorMessage;
                // A reader creation error is logged and thrown, so the caller reports the export
                // as failed.
                IReader reader = IReaderHelperGUI.CreateReader(task.Jobs.ReaderConfiguration, out errorMessage);
                if (string.IsNullOrEmpty(errorMessage))
                {
                    // The configuration is read, changed and set back, so the new names apply to
                    // the reader only and not to the task's stored configuration.
                    ReaderConfiguration config = reader.GetConfiguration();
                    config.FileName = fileName;
                    config.TableName = tableName;
                    reader.SetConfiguration(config);

                    // The task's BulkCopy setting is passed through to the export settings,
                    // together with the target's source type, schema and table name.
                    DataExportHelper.ExportWithBulkCheck(mapper, reader,
                        new ExportSettings(config.DataSourceType, config.SchemaName, tableName, false, false,
                            task.Jobs.BulkCopy));

                    LogInfo("Table '" + tableName + "' exported successfully.");
                }
                else
                {
                    log.ErrorFormat(@"Error exporting {0}. Problem: {1}", tableName, errorMessage);
                    throw new Exception("Error exporting " + tableName + ". Problem: " + errorMessage);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Both handlers log the same message and rethrow with the original stack trace.
                LogError("Error during exporting data table. Problem: " + ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LogError("Error during exporting data table. Problem: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes two outputs: the final pairs view and the groups table. Each gets a table name
        /// from ExportHelper and a file name with a "_pairs" or "_groups" suffix. If the pairs
        /// export throws, the groups are not written.
        /// </summary>
        private void ExportMatchedData(ProjectInfo projectInfo, ProjectTask task, string memTableName, string fileName)
        {
            LogInfo("Exporting matched data");
            //MatchPairs
            SourceDb sourceDb = task.Jobs.ReaderConfiguration.DataSourceType;
            string tableName = ExportHelper.GetTableName(sourceDb, ExportHelper.ExportDataType.Pairs, memTableName);
            var fName = IOHelper.AddSuffixToFileName(fileName, "_pairs");
            LogInfo("Exporting pairs");
            LogInfo("Table name: \"" + tableName + "\"; File name: \"" + fName + "\"");
            ExportTable(projectInfo.MatchEngine.FinalPairsView, task, tableName, fName);

            //MatchGroups
            tableName = ExportHelper.GetTableName(sourceDb, ExportHelper.ExportDataType.Groups, memTableName);
            fName = IOHelper.AddSuffixToFileName(fileName, "_groups");
            LogInfo("Exporting groups");
            LogInfo("Table name: \"" + tableName + "\"; File name: \"" + fName + "\"");
            ExportTable(projectInfo.MatchEngine.FinalScoresGroupsTable, task, tableName, fName);
        }

        private void ExportTransformedData(ProjectInfo projectInfo, ProjectTask task, string memTableName, string fileName)
        {
            // A missing project or final export settings counts as zero, and nothing is exported.
            // Only the first dsNo sources by index are exported. For example, 3 included data sets
            // and 2 sources export sources 0 and 1.
            int dsPVal = task.Project?.FinalExportSettings?.DataSetsToInclude.Length ?? 0;
            int dsNo = Math.Min(dsPVal, projectInfo.DataSourceCount);

            LogInfo("Exporting transformed data");
            LogInfo($"Project data source count: {dsPVal}; Task data source count: {dsNo}");

            if ((projectInfo != null) && (projectInfo.DataSourceCount > 0) && (dsPVal > 0))
            {
                // Keeps names unique for table and file names. Three sources named A become A, A_1
                // and A_2: the first stores count 1, and each repeat appends the current count and
                // then increments it.
                Dictionary<string, int> transformedSet = new Dictionary<string, int>();
                for (int i = 0; i < dsNo; i++)
                {
                    DataSourceInfo dsi = projectInfo[i];
                    // Each source is transformed again in internal SQL mode right before its
                    // transformed values table is exported.
                    dsi.RunTransformation(OperationModes.InternalSql);
                    string dsiName = dsi.Name;
                    if (!transformedSet.ContainsKey(dsiName))
                    {
                        transformedSet.Add(dsiName, 1);
                    }
                    else
                    {
                        string baseName = dsiName;
                        dsiName = dsiName + "_" + transformedSet[baseName];
                        transformedSet[baseName]++;
                    }

                    string dsTableName = ExportHelper.GetTableName(task.Jobs.ReaderConfiguration.DataSourceType, ExportHelper.ExportDataType.Transformed, memTableName, dsiName);
                    // The suffixed name goes into both the table name and the "_transformed_" file
                    // suffix, so every source gets its own target.
                    string dsFileName = IOHelper.AddSuffixToFileName(fileName, "_transformed_" + dsiName);

                    ExportTable(dsi.TransformedValuesTable, task, dsTableName, dsFileName);
                }
            }
        }

        /// <summary>
        /// Runs the project's final export to build FinalExportTable, then writes it with a
        /// "_final" file suffix. The task's project supplies the final export settings, which are
        /// copied onto the project before FinalExport is built.
        /// </summary>
        private void ExportFinalData(ProjectInfo projectInfo, ProjectTask task, string memTableName, string fileName)
        {
            SourceDb sourceDb = task.Jobs.ReaderConfiguration.DataSourceType;
            projectInfo.FinalExportSettings = task.Project.FinalExportSettings;
            var finalExport = new FinalExport(projectInfo, projectInfo.MatchEngine, projectInfo.FinalExportSettings, projectInfo.SavedResultsMatchDefinitionBuilder);

            try
            {
                // Hooked only for the duration of Run and removed in finally, so this FinalExport
                // does not keep forwarding progress after the call.
                AddEventHandlersToFinalExport(finalExport);
                finalExport.Run();
            }
            finally
            {
                RemoveEventHandlersFromFinalExport(finalExport);
            }
            // A missing final table is logged as an error without throwing, so the caller still
            // reports the stage as finished.
            if (projectInfo.MatchEngine.FinalExportTable != null)
            {
                string tableName = ExportHelper.GetTableName(sourceDb, ExportHelper.ExportDataType.Final, memTableName);
                var fName = IOHelper.AddSuffixToFileName(fileName, "_final");

                ExportTable(projectInfo.MatchEngine.FinalExportTable, task, tableName, fName);
            }
            else
            {
                LogError("There is no data in the preview!");
            }
        }

        /// <summary>
        /// Rebuilds the master-record determinant and then the results overwriter against the
        /// current groups table, keeping each one's existing field rules. A step that is not
        /// defined in the project is skipped with a warning.
        /// </summary>
        private void OverwriteResults(ProjectInfo projectInfo)
        {
            if (projectInfo == null)
            {
                LogError("Project is not defined!");
                return;
            }

            if (projectInfo.MasterRecordDeterminant != null)
            {
                // Saved before replacement because the new overwriter from the helper does not
                // carry the project's rules over. They are assigned back before
                // DetermineMasterRecord runs.
                var prevOwrRules = projectInfo.MasterRecordDeterminant.OverwriteFieldRulesList;
                ResultsOverwritter determiner = Engine.ResultOverwritterHelper.CreateOverwritter(projectInfo,
                    projectInfo.MatchEngine.FinalScoresGroupsTable);
                projectInfo.MasterRecordDeterminant = determiner;
                projectInfo.MasterRecordDeterminant.OverwriteFieldRulesList = prevOwrRules;
                projectInfo.MasterRecordDeterminant.DetermineMasterRecord();
                LogInfo("Master record has been determined!");
            }
            else
            {
                LogWarning("Master records are not defined!");
            }

            if (projectInfo.ResultsOverwriter != null)
            {
                // The same pattern as the master-record step: build a fresh overwriter on the new
                // groups table, restore the previous rules, then apply them with OverwriteData.
                var prevOwrRules = projectInfo.ResultsOverwriter.OverwriteFieldRulesList;
                ResultsOverwritter resover = Engine.ResultOverwritterHelper.CreateOverwritter(projectInfo,
                    projectInfo.MatchEngine.FinalScoresGroupsTable);
                projectInfo.ResultsOverwriter = resover;
                projectInfo.ResultsOverwriter.OverwriteFieldRulesList = prevOwrRules;
                projectInfo.ResultsOverwriter.OverwriteData();
                LogInfo("Overwrite rules has been applied!");
            }
            else
            {
                LogWarning("Overwrite rules are not defined!");
            }
        }

        /// <summary>
        /// Uses the same source count and duplicate-name suffixing as the transformed-data export.
        /// It profiles each source's input table rather than transformed values, since it runs
        /// before transformation.
        /// </summary>
        private void ExportDataProfiles(ProjectInfo projectInfo, ProjectTask task, string memTableName, string fileName)
        {
            int dsPVal = task.Project?.FinalExportSettings?.DataSetsToInclude.Length ?? 0;
            int dsNo = Math.Min(dsPVal, projectInfo.DataSourceCount);

            LogInfo("Exporting data profiles");
            LogInfo($"Project data source count: {dsPVal}; Task data source count: {dsNo}");

            if ((projectInfo != null) && (projectInfo.DataSourceCount > 0) && (dsPVal > 0))
            {
                Dictionary<string, int> transformedSet = new Dictionary<string, int>();
                for (int i = 0; i < dsNo; i++)
                {
                    DataSourceInfo dsi = projectInfo[i];
                    string dsiName = dsi.Name;
                    if (!transformedSet.ContainsKey(dsiName))
                    {
                        transformedSet.Add(dsiName, 1);
                    }
                    else
                    {
                        string baseName = dsiName;
                        dsiName = dsiName + "_" + transformedSet[baseName];
                        transformedSet[baseName]++;
                    }

                    // The name passed here is the suffixed dsiName, so duplicate source names map
                    // to distinct profile table and file names.
                    ExportDataProfile(projectInfo.ProjectName, dsi.InputTable, dsiName, task, memTableName, fileName);
                }
            }
        }

        /// <summary>
        /// Profiles every column of one input and exports the profile as a table. Profiler working
        /// data goes under the data path joined with the project name. The view created here and
        /// the profiler are disposed whether or not the export succeeds.
        /// </summary>
        private void ExportDataProfile(string projectName, IContainer2CoordsMapper input, string dataSourceName, ProjectTask task, string memTableName, string fileName)
        {
            // A table mapper is wrapped in a read-only view for profiling. Other inputs are used
            // directly.
            IContainer2CoordsMapper mapper = input is ITable2CoordsMapper
                ? (input as ITable2CoordsMapper).GetReadOnlyView()
                : input;
            string dataPath = Path.Combine(Matching.ApplicationSettings.DataPath, projectName);

            var profiler = new Profiler.Profiler(mapper, dataPath, dataSourceName, true);

            try
            {
                profiler.OnMinSpaceReached += DoOnMinSpaceReached;
                // Every column index is analysed. For example, 4 columns give the list 0, 1, 2, 3.
                var analyzedColumns = Enumerable.Range(0, mapper.ColumnCount).ToList();
                // Brackets the analysis as one progress run, so percent logging restarts and
                // cancellation is checked during profiling.
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.CancelableProgress, 1);
                profiler.Analyze(analyzedColumns, true);
                DataEvents.AfterProgress?.Invoke();

                string tableName = ExportHelper.GetTableName(task.Jobs.ReaderConfiguration.DataSourceType, ExportHelper.ExportDataType.Profile, memTableName, dataSourceName);
                string dsFileName = IOHelper.AddSuffixToFileName(fileName, "_profile_" + dataSourceName);
                // The profiler itself is passed as the mapper, so its analysis results are what
                // gets exported.
                ExportTable(profiler, task, tableName, dsFileName);
            }
            catch (Exception e)
            {
                LogError(e.Message);
                throw;
            }
            finally
            {
                // Only the read-only view built above is disposed. The caller's input is left
                // open.
                if (input is ITable2CoordsMapper)
                {
                    (mapper as ITable2CoordsMapper)?.Dispose();
                }

                profiler.OnMinSpaceReached -= DoOnMinSpaceReached;
                profiler.Dispose();
            }
        }

        /// <summary>
        /// For file-based targets, the report is saved beside the export file with a
        /// "_SummaryReport" suffix and a .pdf extension. For database targets, the task's
        /// SummaryReportFileName is used, and a missing name throws UnauthorizedAccessException so
        /// the caller's summary-report error handling takes over.
        /// </summary>
        private void ExportSummaryReport(ProjectInfo projectInfo, ProjectTask task, string fullFileName)
        {
            string fileName = Path.ChangeExtension(IOHelper.AddSuffixToFileName(fullFileName, "_SummaryReport"), "pdf");
            MatchReport report = ReportCreator.CreateReports(projectInfo.MatchEngine, projectInfo);

            if (task.Jobs.ReaderConfiguration.IsFileBased)
            {
                if (!string.IsNullOrEmpty(fileName))
                    report.SaveMatchReport(fileName);
            }
            else
            {
                string repName = task?.Jobs?.SummaryReportFileName;
                if (string.IsNullOrEmpty(repName))
                {
                    throw new UnauthorizedAccessException(@"File name for summary report is missed!");
                }
                if (!string.IsNullOrEmpty(repName))
                    report.SaveMatchReport(repName);
            }
        }

        /// <summary>
        /// Throws for any condition that makes the whole task impossible. A summary report problem
        /// only sets a flag when other exports are selected, and that becomes a TaskCheckException
        /// raised last, after the other checks have passed.
        /// </summary>
        private void CheckIfTaskCanBeExecuted(ProjectTask task)
        {
            bool sumRepError = false;
            if (task?.Jobs == null)
            {
                throw new ArgumentNullException("ProjectTask", "Project task loaded incorrectly.");
            }
            if (string.IsNullOrEmpty(task.Jobs.ProjectFileName))
            {
                throw new ArgumentException("Project file is not defined.");
            }
            if (!File.Exists(task.Jobs.ProjectFileName))
            {
                throw new FileNotFoundException("Project file is missed: '" + task.Jobs.ProjectFileName + "'.");
            }
            if (!task.Jobs.IsReaderConfigurationDefined())
            {
                throw new ArgumentNullException("ReaderConfiguration", "Export fomrat is not defined.");
            }
            var readerConfiguration = task.Jobs.ReaderConfiguration;

            // The summary report is left out of this flag, so it tells whether any data export
            // would still run if the report failed.
            bool exportAnyData = task.Jobs.ExportDataProfile | task.Jobs.ExportCleanedData
                                | task.Jobs.ExportMatchedData | task.Jobs.ExportFormattedData;
            if (task.Jobs.ExportSummaryReport)
            {
                // The report location is the export file for file-based targets and the separate
                // summary report name otherwise, matching what ExportSummaryReport uses.
                string repfilename = readerConfiguration.IsFileBased
                    ? readerConfiguration.FileName
                    : task.Jobs.SummaryReportFileName;
                if (string.IsNullOrEmpty(repfilename))
                {
                    if (exportAnyData)
                    {
                        sumRepError = true;
                    }
                    else
                    {
                        throw new ArgumentException("Summary report file is not defined.");
                    }
                }
                // Used only to build the permission error message.
                string repDir = string.IsNullOrEmpty(repfilename) ? string.Empty : Path.GetDirectoryName(repfilename);
                if (!IOHelper.CheckIfAccessIsAllowed(repfilename))
                {
                    if (exportAnyData)
                    {
                        sumRepError = true;
                    }
                    else
                    {
                        throw new UnauthorizedAccessException("User has no permissions to write into directory: '" +
                                                              repDir + "'.");
                    }
                }
            }
            // Reached when the summary report checks passed or were downgraded. The task still
            // needs at least one selected output.
            if (!(task.Jobs.ExportSummaryReport || exportAnyData))
            {
                throw new ArgumentException("Nothing to export.");
            }
            // File targets are checked for write access. Database targets get a connection test,
            // which is skipped when no reader exists for the source type description.
            if (readerConfiguration.IsFileBased)
            {
                string fileName = readerConfiguration.FileName;
                if (!IOHelper.CheckIfAccessIsAllowed(fileName))
                {
                    throw new UnauthorizedAccessException("User has no permissions to write into directory: '" + fileName + "'.");
                }
            }
            else
            {
                IReader reader = IReaderHelperGUI.CreateReader(readerConfiguration.DataSourceTypeDescription);
                if (reader != null)
                {
                    reader.SetConfiguration(readerConfiguration);
                    string err;
                    reader.Connect(out err);

                    if (!string.IsNullOrEmpty(err))
                    {
                        throw new Exception(@"Unable connect to DB: " + Environment.NewLine + err);
                    }
                }
            }
            // Raised last so every fatal condition above takes precedence over the summary report
            // problem.
            if (sumRepError)
            {
                throw new TaskCheckException("Data can be exported, but Summary Report could not be created.");
            }
        }

        /// <summary>
        /// Passed to the transformation and the profiler as their low-space callback. It only logs
        /// a warning when the minimum free space check fails, and does not stop the work.
        /// </summary>
        private void DoOnMinSpaceReached(string directoryName)
        {
            ulong sizeInMb;
            double sizeInPercents;
            if (!ApplicationSettings.DriveSpaceHelper.IsMinSpaceOnDriveFree(directoryName, out sizeInMb, out sizeInPercents))
            {
                LogWarning("Can't write data to directory " + directoryName + ". Low disk space.");
            }
        }

        /// <summary>
        /// The console copy lets whoever reads this process's output see the message. The same
        /// pattern is used for info and warnings.
        /// </summary>
        private void LogError(string message)
        {
            log.Error(message);
            Console.WriteLine("ERROR: {0}", message);
        }

        private void LogInfo(string message)
        {
            log.Info(message);
            Console.WriteLine("INFO: {0}", message);
        }

        private void LogWarning(string message)
        {
            log.Warn(message);
            Console.WriteLine("WARNING: {0}", message);
        }

        /// <summary>
        /// Updates _currentStage before printing, so a cancellation that arrives next is reported
        /// against this stage.
        /// </summary>
        private void NotifyProcessStatus(StageType stageType, StageStatus stageStatus)
        {
            _currentStage = stageType;
            Console.WriteLine(
                CommandParser.Pack(new ProcessStage(stageType) { Status = stageStatus }));
        }

        #region Message delegates

        /// <summary>
        /// Plain assignment replaces any handlers already set on DataEvents, so only this instance
        /// receives progress.
        /// </summary>
        private void AddProgressDelegates()
        {
            DataEvents.BeforeProgress = OnBeforeProgress;
            DataEvents.OnProgress = OnProgress;
            DataEvents.AfterProgress = OnAfterProgress;
        }

        /// <summary>
        /// Starts a progress run: the percent counter is reset so logging restarts from zero, a new
        /// cancellation token is created, and the run is marked as active.
        /// </summary>
        private void OnBeforeProgress(DataEvents.ProgressTypes progressType, int subProcessCount = 1)
        {
            _prevPercent = 0;

            DataEvents.CreateNewCancelationToken();
            DataEvents.IsRunning = true;
            LogWarning("Process started");
        }

        /// <summary>
        /// A cancelled token is replaced so the next progress run does not start already cancelled.
        /// </summary>
        private void OnAfterProgress()
        {
            if (DataEvents.CancellationToken.IsCancellationRequested)
            {
                GC.Collect();
                DataEvents.CreateNewCancelationToken();
            }
            DataEvents.IsRunning = false;
            LogWarning("Process finished");
        }

        /// <summary>
        /// Cancellation takes effect only here, on the next progress report, and never while
        /// project data is loading. CancelExecution ends the process, so the rest of the call does
        /// not run.
        /// </summary>
        private void OnProgress(double progressCount, string message, string unit = "records", string unitsPerSec = "records/sec", long totalCount = 0)
        {
            if (_cancelled && (_currentStage != StageType.LoadProjectData))
            {
                LogWarning("User cancelled.");
                CancelExecution();
            }
            // Percent is progress over total. For example, 250 of 1000 gives 25. A zero total
            // gives 0, and a percent is logged only when it exceeds the last logged one, so
            // repeats such as 25, 25 print once.
            int percent = (int)(totalCount == 0 ? 0 : (progressCount * 100 / totalCount));
            if (percent > _prevPercent)
            {
                LogInfo($"Progress: {percent} %");
                _prevPercent = percent;
            }
        }

        /// <summary>
        /// Converts match engine progress into the value passed to DataEvents.OnProgress, based on
        /// the engine's current status. A status not listed below reports 0.
        /// </summary>
        internal void onTableProgress(double partialProgressCount, string message, string unit, string unitsPerSec, long totalCount = 0)
        {
            double progressCount = 0;
            if (_matchEngine.Status == MatchEngine.EngineStatuses.Indexing)
            {
                // While indexing, each partial count is added to totalNumberOfRowsToIndex and the
                // running sum is passed on as the progress value.
                totalNumberOfRowsToIndex += Convert.ToInt64(partialProgressCount);
                progressCount = totalNumberOfRowsToIndex;
            }

            else if (_matchEngine.Status == MatchEngine.EngineStatuses.IndexingByCluster)
            {
                progressCount = partialProgressCount;
            }

            else if (_matchEngine.Status == MatchEngine.EngineStatuses.Matching)
            {
                // During matching, progress is reported as a percentage of record pairs, so the
                // unit labels are replaced.
                unit = "%";
                unitsPerSec = "%/sec";
                long value = Convert.ToInt64(partialProgressCount);
                long count = Thread.VolatileRead(ref currentNumberOfRecordPairsToMatch);
                count += value;
                Thread.VolatileWrite(ref currentNumberOfRecordPairsToMatch, count);

                // When the running count reaches the total, the total is raised by the same batch
                // so the percentage stays under 100. For example, total 1000, count 990 and batch
                // 20 give count 1010 and total 1020, which is about 99.0 percent.
                if (currentNumberOfRecordPairsToMatch >= totalNumberOfRecordPairsToMatch)
                {
                    count = Thread.VolatileRead(ref totalNumberOfRecordPairsToMatch);
                    count += value;
                    Thread.VolatileWrite(ref totalNumberOfRecordPairsToMatch, count);
                }
                progressCount = (currentNumberOfRecordPairsToMatch * 100.0) / totalNumberOfRecordPairsToMatch;
            }

            else if (_matchEngine.Status == MatchEngine.EngineStatuses.ProcessingResults)
            {
                progressCount = partialProgressCount;
            }

            else if (_matchEngine.Status == MatchEngine.EngineStatuses.IdealPairsOnly)
            {
                progressCount = partialProgressCount;
            }

            if (DataEvents.OnProgress != null)
                DataEvents.OnProgress(progressCount, message, unit, unitsPerSec, totalCount);
        }

        /// <summary>
        /// Records the cancelled state, reports the current stage as Canceled, saves the settings
        /// file, releases the agent connection and ends the process with exit code 100. The run
        /// stops here, inside the progress callback.
        /// </summary>
        private void CancelExecution()
        {
            if (_task != null)
            {
                _task.Jobs.LastRun = DateTime.Now;
                _task.Jobs.TaskState = TaskStates.Canceled;
                _task.Jobs.ExecutionReport = "User cancelled!";
                NotifyProcessStatus(_currentStage, StageStatus.Canceled);
                Scheduler.Save(SettingsFileName);
            }
            if (AgentClient != null)
            {
                AgentClient.Dispose();
            }

            Environment.Exit(100);
        }

        /// <summary>
        /// Reads a single command from the agent client. Only the cancel command sets the flag. Any
        /// other command ends the thread without setting it.
        /// </summary>
        private void CancellationMonitorThread()
        {
            if (AgentClient == null)
            {
                return;
            }
            string command = AgentClient.ReceiveCommand();
            if (!string.IsNullOrEmpty(command) && command.Equals(AgentCommands.CommandCancel))
            {
                _cancelled = true;
            }
        }

        #endregion Message delegates

        #region "DataExport progress delegates"

        /// <summary>
        /// Forwards FinalExport's start, progress and finish events to the DataEvents delegates, so
        /// the final export gets the same percent logging and cancellation check as other stages.
        /// </summary>
        private void AddEventHandlersToFinalExport(FinalExport finalExport)
        {
            finalExport.FinalExportExecuting += _finalExport_FinalExportExecuting;
            finalExport.FinalExportProgress += _finalExport_FinalExportProgress;
            finalExport.FinalExportExecuted += _finalExport_FinalExportExecuted;
        }

        private void RemoveEventHandlersFromFinalExport(FinalExport finalExport)
        {
            finalExport.FinalExportExecuting -= _finalExport_FinalExportExecuting;
            finalExport.FinalExportProgress -= _finalExport_FinalExportProgress;
            finalExport.FinalExportExecuted -= _finalExport_FinalExportExecuted;
        }

        /// <summary>
        /// Invoked without a null check, so the DataEvents delegates must already be installed by
        /// Init.
        /// </summary>
        private void _finalExport_FinalExportExecuted(object sender, EventArgs e)
        {
            DataEvents.AfterProgress.Invoke();
        }

        private void _finalExport_FinalExportProgress(object sender,
            FinalExportProgressEventArgs e)
        {
            DataEvents.OnProgress.Invoke(e.ProgressCount, e.Message,
                e.Unit, e.UnitsPerSec, e.TotalCount);
        }

        private void _finalExport_FinalExportExecuting(object sender, FinalExportRunningEventArgs e)
        {
            DataEvents.BeforeProgress.Invoke(e.ProgressType, e.SubProcessCount);
        }

        #endregion "DataExport progress delegates"
    }
}
