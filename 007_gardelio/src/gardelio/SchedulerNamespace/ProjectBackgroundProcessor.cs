/*
 * Runs a saved matching project end to end without a user interface and reports each step to the
 * log and the console. Init creates the application and data directories and loads settings, but
 * loads settings only while the registration has not expired. AutoProcessProject loads the project
 * and runs its transformation, then does whichever parts the parameters ask for: export of cleaned
 * data, or matching with overwrite rules followed by export of pairs and groups and the final
 * export. The steps share state through the static DataEvents: the progress callback, the
 * cancellation token and the IsRunning flag. A low-disk callback cancels that token, and the next
 * progress report then stops the running step.
 */
namespace gardelio.SchedulerNamespace
{
    using Data;
    using log4net;
    using Matching;
    using Matching.Project;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using VelviNex.Api.Export;
    using Engine;
    using Extensions;
    using FileHelper;
    using XtraGridHelper;
    using VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments;
    using IO;

    public class ProjectBackgroundProcessor
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProjectBackgroundProcessor));

        /// <summary>
        /// Read by every step: the project path, the three export flags, the target table and file
        /// names, the reader configuration, the export format and the bulk-copy choice.
        /// </summary>
        private readonly ProjectRunParameters Parameters;

        public ProjectBackgroundProcessor(ProjectRunParameters parameters)
        {
            this.Parameters = parameters;
        }

        /// <summary>
        /// Application directories are created whatever the licence state. Settings are loaded and
        /// the temp and data directories created only when the registration is still valid. The
        /// return value is just that validity check.
        /// </summary>
        public bool Init()
        {
            App.Paths.CreateAppDirsIfNotExist();

            var success = !Licensing.Registration.GlobalRegistrationInstance.Expired;

            if (success)
            {
                ApplicationSettings.Load();

                //computing directories and create them if not exist
                if (!Directory.Exists(ApplicationSettings.TempDataPath))
                {
                    Directory.CreateDirectory(ApplicationSettings.TempDataPath);
                }

                if (!Directory.Exists(ApplicationSettings.DataPath))
                {
                    Directory.CreateDirectory(ApplicationSettings.DataPath);
                }
            }

            return success;
        }

        /// <summary>
        /// Writes the message to the log at error level and to the console, and changes no state.
        /// Callers stop the run themselves by returning or by clearing a success flag.
        /// </summary>
        private void LogErrorAndSetFailedStatus(string message)
        {
            log.Error(message);

            Console.WriteLine(message);
        }

        private void LogInfo(string message)
        {
            log.Info(message);

            Console.WriteLine(message);
        }

        /// <summary>
        /// Each step that fails logs why and returns at once, so later steps never see a
        /// half-finished earlier one. The method returns nothing, so the outcome shows only in the
        /// log and on the console.
        /// </summary>
        public void AutoProcessProject()
        {
            bool isFinished = false;

            LogInfo("Opening the project \"" + this.Parameters.ProjectFileName + "\"");

            if (!File.Exists(this.Parameters.ProjectFileName))
            {
                LogErrorAndSetFailedStatus("Project file does not exists.");
                return;
            }

            // An in-use supply directory is taken to mean that another process has the project
            // open, so the run stops before loading anything.
            if (FileSystemExtensions.IsInUse(ProjectFileHelper.GetProjectSupplyDirectory(this.Parameters.ProjectFileName)))
            {
                LogErrorAndSetFailedStatus("Cannot open project " +
                                           Path.GetFileNameWithoutExtension(this.Parameters.ProjectFileName) +
                                           ". The project has already been opened.");
                return;
            }

            // The using block disposes the loaded project on every return path below, including
            // the early ones.
            using (var projectInfo = new ProjectInfo())
            {
                try
                {
                    if (!projectInfo.Load(this.Parameters.ProjectFileName, true, this.Parameters.ForceReloadSources))
                    {
                        var errorMessage = !string.IsNullOrEmpty(projectInfo.LastError) ? projectInfo.LastError :
                            "Could not load the project" + this.Parameters.ProjectFileName;

                        LogErrorAndSetFailedStatus(errorMessage);
                        return;
                    }
                }
                catch (Exception e)
                {
                    LogErrorAndSetFailedStatus("Error loading project " + this.Parameters.ProjectFileName + "\nError: " + e.Message);
                    // Sets the flag instead of returning. The check below then ends the run, and
                    // the using block still disposes the project.
                    isFinished = true;
                }

                if (isFinished)
                {
                    return;
                }

                // Check whether at least one data source is defined.
                if (projectInfo.DataSourceCount == 0)
                {
                    LogErrorAndSetFailedStatus("There are no data sources selected for the project: " + this.Parameters.ProjectFileName);
                    return;
                }

                // Check for export tasks.
                if (!(this.Parameters.ExportMatchedData || this.Parameters.ExportFormattedData || this.Parameters.ExportCleanedData))
                {
                    LogErrorAndSetFailedStatus("Nothing to export!\nPlease select Export Cleaned Data, Export Matched Data, Final Export or their combination!");
                    return;
                }

                // Routes all progress reports through OnProgress, which throws once cancellation
                // is requested. A fresh token is created so that a cancellation from an earlier
                // run cannot abort this one.
                DataEvents.OnProgress = this.OnProgress;
                DataEvents.CreateNewCancelationToken();
                DataEvents.IsRunning = true;

                LogInfo("Running transformation...");

                //Memory table name/file name to export
                var memoryTableName = this.Parameters.TableName;
                var fileName = this.Parameters.FileName;

                try
                {
                    // OnMinSpaceReached is passed as the low-disk callback. When space runs short
                    // it cancels, the next progress report throws, and control lands in the catch
                    // below.
                    projectInfo.RunTransformation(this.OnMinSpaceReached);

                    LogInfo("Data transformed");
                }
                catch (Exception exception)
                {
                    // Cancellation is told apart from a real failure by asking the token, not by
                    // the exception type. A low-disk stop therefore logs "Operation cancelled."
                    // after its own disk-space error.
                    if(DataEvents.CancellationToken.IsCancellationRequested)
                        LogInfo("Operation cancelled.");
                    else
                        LogErrorAndSetFailedStatus("Error during transformation!\nError: " + exception.Message);

                    isFinished = true;
                }
                finally
                {
                    // IsRunning is cleared whether the transformation finished or threw.
                    DataEvents.IsRunning = false;
                }

                if (isFinished) return;

                // ExportTable only logs its own errors. A failed export of cleaned data therefore
                // does not stop matching or the final save.
                if (this.Parameters.ExportCleanedData)
                {
                    this.ExportTransformedData(projectInfo, memoryTableName, fileName);
                }

                if (this.Parameters.ExportMatchedData || this.Parameters.ExportFormattedData)
                {
                    // It's necessary to create the match engine
                    if (projectInfo.MatchEngine == null)
                    {
                        LogInfo("Match Engine does not exists in the project. Creating it...");

                        try
                        {
                            projectInfo.MatchEngine = projectInfo.CreateMatchEngine();
                            projectInfo.MatchEngine.OnMinSpaceReached += OnMinSpaceReached;
                            projectInfo.MatchEngine.OnMatchProgress += DataEvents.OnProgress;
                        }
                        catch (Exception exception)
                        {
                            LogErrorAndSetFailedStatus("Error creating MatchEngine!\n" + exception.Message);
                            isFinished = true;
                        }
                    }

                    if (isFinished) return;

                    //Check whether the match is possible
                    string errorMessage = null;
                    // Checks that the match definition can be run before anything is saved or
                    // indexed. The builder's explanation is logged when it cannot.
                    if (!MatchDefinitionBuilderHelper.EnsureIfMatchIsPossible(projectInfo.MatchDefinitionBuilder, out errorMessage))
                    {
                        LogErrorAndSetFailedStatus(errorMessage);
                        return;
                    }

                    // In this branch the project is saved three times: before indexing, after
                    // matching and after the overwrite rules. Any failed save ends the run.
                    if (!this.TrySaveProject(projectInfo))
                    {
                        return;
                    }

                    try
                    {
                        // Gives the matching phase its own token, because the transformation phase
                        // ended with the previous one.
                        DataEvents.CreateNewCancelationToken();
                        DataEvents.IsRunning = true;

                        // Call the do index
                        LogInfo("Start indexing...");

                        // Indexing, matching and processing of final results run in this order on
                        // the same engine.
                        projectInfo.MatchEngine.DoIndex();

                        LogInfo("Indexing finished");

                        LogInfo("Start matching...");

                        // The match limits come from the project's match definition: the maximum
                        // matches for one row and the maximum per group.
                        projectInfo.MatchEngine.DoMatch(projectInfo.MatchDefinitionBuilder.MaxMatchesForOneRow, true,
                            projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup);

                        LogInfo("Matching finished");

                        LogInfo("Processing final export...");

                        projectInfo.MatchEngine.ProcessFinalResults(true);

                        LogInfo("Results processed");

                        DataEvents.IsRunning = false;

                        // Stores a hash of the final score groups in the definition builder. The
                        // save that follows writes it into the project file.
                        projectInfo.MatchDefinitionBuilder.LastRunHash =
                            projectInfo.MatchDefinitionBuilder.GetPortableHashCode(projectInfo.MatchEngine.FinalScoresGroupsTable, false);

                        projectInfo.DoAfterMatch();

                    }
                    catch (Exception exception)
                    {
                        // After a cancellation the handlers are detached and the engine disposed.
                        // After any other error the engine is left as it is, and the run ends
                        // either way.
                        if (DataEvents.CancellationToken.IsCancellationRequested)
                        {
                            projectInfo.MatchEngine.OnMatchProgress -= DataEvents.OnProgress;
                            projectInfo.MatchEngine.OnMinSpaceReached -= OnMinSpaceReached;
                            projectInfo.MatchEngine.Dispose();
                            LogInfo("Operation canceled.");
                        }
                        else
                            LogErrorAndSetFailedStatus("Error during matching!\nError: " + exception.Message);
                        
                        isFinished = true;

                    }

                    if (isFinished) return;

                    if (!this.TrySaveProject(projectInfo))
                    {
                        return;
                    }

                    try
                    {
                        // Rebuilds the master-record and overwrite objects against the final score
                        // groups that matching has just produced.
                        this.OverwriteResults(projectInfo);
                    }
                    catch (Exception exception)
                    {
                        LogErrorAndSetFailedStatus("Error overwriting results!\nError: " + exception.Message);
                        isFinished = true;
                    }

                    if (isFinished) return;

                    if (!this.TrySaveProject(projectInfo))
                    {
                        return;
                    }

                    if (this.Parameters.ExportMatchedData)
                    {
                        this.ExportMatchedData(projectInfo, memoryTableName, fileName);
                    }

                    if (this.Parameters.ExportFormattedData)
                    {
                        // final export
                        if (projectInfo?.FinalExportSettings != null)
                        {
                            var dataSourceCount = projectInfo.DataSourceCount;
                            if (dataSourceCount > 0)
                            {
                                // If the DataSetsToInclude is empty...
                                if (projectInfo.FinalExportSettings.DataSetsToInclude.Length == 0)
                                {
                                    // ... select all data sources for the export...
                                    projectInfo.FinalExportSettings.DataSetsToInclude = new bool[dataSourceCount];
                                    for (var index = 0; index < dataSourceCount; ++index)
                                        projectInfo.FinalExportSettings.DataSetsToInclude[index] = true;
                                }

                                // Only a failure inside ExportFinalData skips the final save.
                                // Failures in the other exports are logged by ExportTable and the
                                // run carries on.
                                if (!ExportFinalData(projectInfo, memoryTableName, fileName))
                                    return;
                            }
                        }
                        else
                            LogErrorAndSetFailedStatus("Final export settings are not defined.");
                    }
                }

                // If nothing had gone wrong so far during the processing we are saving the project
                if (!this.TrySaveProject(projectInfo))
                {
                    return;
                }
            }

            // Logged only after the project has been disposed, and only when no step returned
            // early.
            LogInfo("Processing of the project '" + Path.GetFileNameWithoutExtension(this.Parameters.ProjectFileName) + "' has been finished.");
        }

        /// <summary>
        /// Saves back to the path the project was loaded from. An exception is logged and turned
        /// into false, and callers end the run on that result.
        /// </summary>
        private bool TrySaveProject(ProjectInfo projectInfo)
        {
            var success = true;

            LogInfo("Saving the project before matching...");

            try
            {
                projectInfo.Save(this.Parameters.ProjectFileName);
                LogInfo("Project saved successfully.");
            }
            catch (Exception exception)
            {
                LogErrorAndSetFailedStatus("Error during saving of the project:\n\r" + exception.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Does not stop anything itself. It cancels DataEvents.TokenSource, and the running
        /// operation stops at its next progress report, when OnProgress throws.
        /// </summary>
        private void OnMinSpaceReached(string lpDirectoryName)
        {
            ulong driveFreeBytes;
            double driveFreeMB;

            if (!gardelio.ApplicationSettings.DriveSpaceHelper.IsMinSpaceOnDriveFree(lpDirectoryName, out driveFreeBytes, out driveFreeMB))
            {
                // Only the drive root goes into the message; "C:\data\tmp", for example, yields
                // "C:\".
                var drive = Path.GetPathRoot(lpDirectoryName);

                LogErrorAndSetFailedStatus("Disk space is running low at drive '" + drive + "'");

                DataEvents.TokenSource.Cancel();
            }
        }

        /// <summary>
        /// Ignores all its progress values. Its only effect is to throw OperationCanceledException
        /// once cancellation is requested, which unwinds transformation, matching or final export
        /// into the callers' catch blocks.
        /// </summary>
        private void OnProgress(double partialProgressCount, string message, string unit, string unitsPerSec,
            long totalCount = 0)
        {
            // If the task was canceled the matching should stop too.
            DataEvents.CancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Builds a fresh reader from the configured reader settings, changes only its file and
        /// table name, and exports the mapped data through it. Errors are written only to the log
        /// and never rethrown, so callers cannot tell a failed export from a successful one.
        /// </summary>
        private void ExportTable(IContainer2CoordsMapper mapper, string tableName, string fileName)
        {
            try
            {
                string error;
                var reader = IReaderHelper.CreateReader(this.Parameters.ReaderConfiguration, out error);

                if (string.IsNullOrEmpty(error))
                {
                    var config = reader.GetConfiguration();
                    config.FileName = fileName;
                    config.TableName = tableName;
                    reader.SetConfiguration(config);
                    // The schema name comes from the reader's own configuration, and the format
                    // and bulk-copy choice come from the run parameters.
                    DataExportHelper.ExportWithBulkCheck(mapper, reader, new ExportSettings(this.Parameters.ExportFormat, config.SchemaName, tableName, false, false, this.Parameters.BulkCopy));

                    LogInfo("Table '" + tableName + "' exported successfully.");
                }
                else
                {
                    log.ErrorFormat("Error exporting {0}. Problem: {1}", tableName, error);
                }
            }
            catch (Exception exception)
            {
                log.Error("Error during exporting pairs. Problem: " + exception.Message);
            }
        }

        /// <summary>
        /// Runs each data source's transformation again in Standard mode, then exports its
        /// transformed values to its own table and file.
        /// </summary>
        private void ExportTransformedData(ProjectInfo projectInfo, string memTableName, string fileName)
        {
            var dataSourceCount = projectInfo.DataSourceCount;

            var minDataSourceCount = Math.Min(dataSourceCount, projectInfo.DataSourceCount);

            LogInfo("Exporting transformed data");
            LogInfo(string.Format("Project data source count: {0}; Task data source count: {1}", dataSourceCount, minDataSourceCount));

            if (projectInfo != null && projectInfo.DataSourceCount > 0 && dataSourceCount > 0)
            {
                // Gives repeated source names a numbered suffix. For sources named A, A, A the
                // exports use A, A_1 and A_2, and the counter for A ends at 3.
                var ds2Uniq = new Dictionary<string, int>();
                for (var index = 0; index < minDataSourceCount; ++index)
                {
                    var dataSourceInfo = projectInfo[index];
                    dataSourceInfo.RunTransformation(OperationModes.Standard);

                    var dataSourceName = dataSourceInfo.Name;

                    if (!ds2Uniq.ContainsKey(dataSourceName))
                    {
                        ds2Uniq.Add(dataSourceName, 1);
                    }
                    else
                    {
                        var baseName = dataSourceName;
                        dataSourceName = baseName + "_" + (ds2Uniq[baseName]);
                        ds2Uniq[baseName] = ds2Uniq[baseName] + 1;
                    }

                    var tableName = ExportHelper.GetTableName(this.Parameters.ReaderConfiguration.DataSourceType,
                        ExportHelper.ExportDataType.Transformed, memTableName, dataSourceName);
                    // The suffix carries the unique source name, for example "_transformed_A_1",
                    // so that sources with the same name do not overwrite each other's file.
                    var fileNameTmp = gardelio.IO.IOHelper.AddSuffixToFileName(fileName, "_transformed_" + dataSourceName);

                    this.ExportTable(dataSourceInfo.TransformedValuesTable, tableName, fileNameTmp);
                }
            }
        }

        /// <summary>
        /// Replaces the project's master-record determinant and results overwriter with new ones
        /// built over the current final score groups. A missing object only causes a warning.
        /// </summary>
        private void OverwriteResults(ProjectInfo projectInfo)
        {
            if (projectInfo != null)
            {
                if (projectInfo.MasterRecordDeterminant != null)
                {
                    // The rules are read from the old object before it is replaced, then set on
                    // the new one, so the configured rules carry over.
                    var tempOverwriteFieldRules = projectInfo.MasterRecordDeterminant.OverwriteFieldRulesList;
                    var tempMaster = ResultOverwritterHelper.CreateOverwritter(projectInfo,
                        projectInfo.MatchEngine.FinalScoresGroupsTable);
                    projectInfo.MasterRecordDeterminant = tempMaster;
                    projectInfo.MasterRecordDeterminant.OverwriteFieldRulesList = tempOverwriteFieldRules;
                    // The master record is determined first. The overwrite rules are applied after
                    // it, in the order this method runs them.
                    projectInfo.MasterRecordDeterminant.DetermineMasterRecord();
                    LogInfo("Master record has been determined!");
                }
                else
                    log.Warn("Master records are not defined!");

                if (projectInfo.ResultsOverwriter != null)
                {
                    var tempOverwriteFieldRules = projectInfo.ResultsOverwriter.OverwriteFieldRulesList;
                    var tempOverwriter = ResultOverwritterHelper.CreateOverwritter(projectInfo,
                        projectInfo.MatchEngine.FinalScoresGroupsTable);
                    projectInfo.ResultsOverwriter = tempOverwriter;
                    projectInfo.ResultsOverwriter.OverwriteFieldRulesList = tempOverwriteFieldRules;
                    projectInfo.ResultsOverwriter.OverwriteData();
                    LogInfo("Overwrite rules has been applied!");
                }
                else
                    log.Warn("Overwrite rules are not defined!");
            }
            else
            {
                log.Error("Project is not defined!");
            }
        }

        /// <summary>
        /// Writes two outputs: pairs from the engine's final pairs view, and groups from its final
        /// score groups table. The file names get the suffixes "_pairs" and "_groups".
        /// </summary>
        private void ExportMatchedData(ProjectInfo projectInfo, string memTableName, string fileName)
        {
            LogInfo("Exporting matched data");

            var db = this.Parameters.ReaderConfiguration.DataSourceType;
            var exportTableName = ExportHelper.GetTableName(db, ExportHelper.ExportDataType.Pairs, memTableName);
            var exportFileName = gardelio.IO.IOHelper.AddSuffixToFileName(fileName, "_pairs");

            LogInfo("Exporting pairs");
            LogInfo($"Table name: \"{exportTableName}\"; File name: \"{exportFileName}\"");

            this.ExportTable(projectInfo.MatchEngine.FinalPairsView, exportTableName, exportFileName);

            exportTableName = ExportHelper.GetTableName(db, ExportHelper.ExportDataType.Groups, memTableName);
            exportFileName = gardelio.IO.IOHelper.AddSuffixToFileName(fileName, "_groups");

            LogInfo("Exporting groups");
            LogInfo($"Table name: \"{exportTableName}\"; File name: \"{exportFileName}\"");

            this.ExportTable(projectInfo.MatchEngine.FinalScoresGroupsTable, exportTableName, exportFileName);
        }

        /// <summary>
        /// Runs the final export, then writes its table with the file suffix "_final". It returns
        /// false only when an exception escapes; export errors that ExportTable logs still leave it
        /// true.
        /// </summary>
        private bool ExportFinalData(ProjectInfo projectInfo, string memTableName, string fileName)
        {
            var success = true;
            var db = this.Parameters.ReaderConfiguration.DataSourceType;

            try
            {
                projectInfo.FinalExportSettings = projectInfo.FinalExportSettings;

                var finalExport = new FinalExport(projectInfo,
                    projectInfo.MatchEngine, projectInfo.FinalExportSettings,
                    projectInfo.SavedResultsMatchDefinitionBuilder);

                // The finally block detaches the handlers even when Run throws, so the FinalExport
                // object keeps no references to this processor.
                try
                {
                    this.AddEventHandlersToFinalExport(finalExport);
                    finalExport.Run();
                }
                finally
                {
                    this.RemoveEventHandlersFromFinalExport(finalExport);
                }

                // A missing final table is logged as an error but still counts as success.
                if (projectInfo.MatchEngine.FinalExportTable != null)
                {
                    var exportTableName = ExportHelper.GetTableName(db, ExportHelper.ExportDataType.Final, memTableName);
                    var exportFileName = gardelio.IO.IOHelper.AddSuffixToFileName(fileName, "_final");
                    this.ExportTable(projectInfo.MatchEngine.FinalExportTable, exportTableName, exportFileName);
                }
                else
                {
                    log.Error("There is no data in the preview!");
                }
            }
            catch (Exception exception)
            {
                LogErrorAndSetFailedStatus("Error during final export:\r\n" + exception.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Attaches the three handlers that forward FinalExport's events to DataEvents. Each must
        /// be matched by a removal in RemoveEventHandlersFromFinalExport.
        /// </summary>
        private void AddEventHandlersToFinalExport(FinalExport finalExport)
        {
            finalExport.FinalExportExecuting += this._finalExport_FinalExportExecuting;
            finalExport.FinalExportProgress += this._finalExport_FinalExportProgress;
            finalExport.FinalExportExecuted += this._finalExport_FinalExportExecuted;
        }

        private void RemoveEventHandlersFromFinalExport(FinalExport finalExport)
        {
            finalExport.FinalExportExecuting -= this._finalExport_FinalExportExecuting;
            finalExport.FinalExportProgress -= this._finalExport_FinalExportProgress;
            finalExport.FinalExportExecuted -= this._finalExport_FinalExportExecuted;
        }

        private void _finalExport_FinalExportExecuted(object sender, EventArgs e)
        {
            DataEvents.AfterProgress?.Invoke();
        }

        private void _finalExport_FinalExportProgress(object sender, FinalExportProgressEventArgs e)
        {
            // DataEvents.OnProgress is still this processor's OnProgress, set before the
            // transformation, so progress from the final export also checks for cancellation.
            DataEvents.OnProgress(e.ProgressCount, e.Message, e.Unit, e.UnitsPerSec, e.TotalCount);
        }

        private void _finalExport_FinalExportExecuting(object sender, FinalExportRunningEventArgs e)
        {
            // Forwards the progress type and sub-process count to the BeforeProgress callback, if
            // one is set.
            DataEvents.BeforeProgress?.Invoke(e.ProgressType, e.SubProcessCount);
        }
    }
}
