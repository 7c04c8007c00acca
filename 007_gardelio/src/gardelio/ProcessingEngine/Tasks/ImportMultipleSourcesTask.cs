using gardelio.Data;
using gardelio.DataSources;
using gardelio.DataSources.UtilityClasses;
using gardelio.IO;
using gardelio.Matching.Project;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.Tasks;
using System;

namespace gardelio.ProcessingEngine.Tasks
{
    [EngineTask("Import multiple data sources")]
    public class ImportMultipleSourcesTask : BaseTask<ImportMultipleSourcesTaskData>
    {
        private readonly TaskWorkResult _taskResult;

        public ImportMultipleSourcesTask()
        {
            _taskResult = new TaskWorkResult();
        }

        protected override TaskWorkResult Execute(ImportMultipleSourcesTaskData data)
        {
            Data.Stage = "Importing data sources..";

            // Null or empty input returns before progress or directories are touched, and adds
            // nothing to SourcesOrErrors.
            if (data.SourceConfigurations == null || data.SourceConfigurations.Count <= 0)
            {
                return TaskWorkResult.Empty;
            }

            // Tables are copied into the uncomplete path first and moved to the commit path only
            // after the copy succeeds, so a failed copy never leaves a partial table among
            // committed sources.
            string commitPath = DataSourcesStorage.SharedSourcesPath;
            string tempPath = DataSourcesStorage.SharedSourcesUncompletePath;

            IOHelper.CreateDirectoryIfNotExist(commitPath);
            IOHelper.CreateDirectoryIfNotExist(tempPath);

            // Fresh shared token so a cancel from an earlier run does not abort this import at
            // once.
            DataEvents.CreateNewCancelationToken();

            int sourcesCount = data.SourceConfigurations.Count;
            for (int i = 0; i < sourcesCount; i++)
            {
                ReaderConfiguration readerConfig = data.SourceConfigurations[i];

                // A source whose reader cannot be made or read gets an entry with the error.
                string outErrorMessage = string.Empty;

                //3.Get reader
            	IReader reader = IReaderHelper.CreateReader(readerConfig, out outErrorMessage);

				//4.Read schema to get record count number
				try
				{
					reader?.ReadTable(readerConfig, false);
				}
				catch (Exception ex)
				{
					outErrorMessage = ex.Message;
					reader.Disconnect();
					reader = null;
				}
				if (reader == null)
				{
					data.SourcesOrErrors.Add(new DataSourceInfoOrError { Error = outErrorMessage });
					continue;
				}

                //5.Copy to temp location
                //5a.Subscribe for events
                DataEvents.ProgressDelegate progress = OnTableCopyProgress;

                //5b.Copy and get result table
                TableOrError tableOrError = new TableOrError();
                // Exactly one entry is added per configuration, in input order, so results line up
                // by index with SourceConfigurations.
                DataSourceInfoOrError dataSourceOrError = new DataSourceInfoOrError();

                string copyingErrorMessage = string.Empty;

                var readerToVariableTableConvertor = new ReaderToVariableTableConvertor();

                OnDriveTable resultTable = readerToVariableTableConvertor.Copy(
                    reader,
                    tempPath,
                    readerConfig.TableName,
                    out copyingErrorMessage,
                    DataEvents.CancellationToken,
                    progress, Int32.MaxValue, null, OperationModes.Default,
                    DataEventsGui.OnMinSpaceReached);

                tableOrError.Table = resultTable;
                tableOrError.Error = copyingErrorMessage;

                //5c.Handle result table and error message

                if (!string.IsNullOrEmpty(tableOrError.Error))
                {
                    // A copy error wins even when a table object was returned.
                    dataSourceOrError.DataSourceInfo = null;
                    dataSourceOrError.Error = tableOrError.Error;
                }
                else if (tableOrError.Table != null && tableOrError.Table.Move(commitPath))
                {
                    //6. Create data source info if all go well, else null
                    DataSourceInfo dataSourceInfo =
                        new DataSourceInfo(reader, tableOrError.Table, new AddressVerification.AddressVerificationSettings());
                    dataSourceOrError.DataSourceInfo = dataSourceInfo;
                }

                // Runs for success, copy error and failed move alike; an exception before it skips
                // the disconnect.
                reader.Disconnect();
                data.SourcesOrErrors.Add(dataSourceOrError);
            }

            return TaskWorkResult.Empty;
        }

        private void OnTableCopyProgress(double progresscount, string message, string unit, string unitspersec, long totalcount)
        {
            // The copy's total is not known until it ends, so each report of it shows a marquee.
            ReportProgress(MarqueeProgress);
            // Cancellation is forwarded to the shared token that the copy observes.
            if (CancelationPending)
            {
                DataEvents.TokenSource.Cancel();
            }
        }
    }
}
