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
        /// <summary>
        /// Last cumulative count reported by the copy; it is never reset between sources, so with
        /// two or more sources the first delta of each later source is negative.
        /// </summary>
        private int _prevItemsCount;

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

            // Total is zero; progress arrives only as deltas from the copy callback.
            InitProgress(0);

            // Tables are copied into the uncomplete path first and moved to the commit path only
            // after the copy succeeds, so a failed copy never leaves a partial table among
            // committed sources.
            string commitPath = DataSourcesStorage.SharedSourcesPath;
            string tempPath = DataSourcesStorage.SharedSourcesUncompletePath;

            IOHelper.CreateDirectoryIfNotExist(commitPath);
            IOHelper.CreateDirectoryIfNotExist(tempPath);

            int sourcesCount = data.SourceConfigurations.Count;
            for (int i = 0; i < sourcesCount; i++)
            {
                ReaderConfiguration readerConfig = data.SourceConfigurations[i];

                // The reader's error message is never checked; a failed CreateReader can leave
                // reader null and ReadTable would then throw.
                string outErrorMessage = string.Empty;

                //3.Get reader
            	IReader reader = IReaderHelper.CreateReader(readerConfig, out outErrorMessage);

				//4.Read schema to get record count number
				reader.ReadTable(readerConfig, false);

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
            // The copy reports a running total, so the delta since the last call is what advances
            // progress: 500 then 1200 steps by 500 then 700.
            int itemsDifference = (int)progresscount - _prevItemsCount;
            _prevItemsCount = (int)progresscount;
            DoProgressStep(itemsDifference);
        }
    }
}
