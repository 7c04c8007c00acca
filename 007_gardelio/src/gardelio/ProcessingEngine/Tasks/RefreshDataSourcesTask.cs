/*
 * Refreshes every DataSourceInfo in the list as a single engine task. It collects error messages
 * rather than stopping at the first failure. A fresh shared cancellation token is made before the
 * loop, and the copy-progress callback cancels it while the engine has a cancel pending. For each
 * source, progress restarts at that source's input-table record count and is advanced by the
 * difference between successive cumulative counts from the copy. Entries that are not
 * DataSourceInfo are skipped and do not raise i, but the label's total still counts them. Any
 * error yields a RefreshDataSourcesTaskWorkResult holding all the messages; otherwise the result
 * is empty.
 */
using gardelio.Data;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.ProcessingEngine.TaskResults;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.Tasks;
using System.Collections.Generic;

namespace gardelio.ProcessingEngine.Tasks
{
    [EngineTask("Refreshing project data sources")]
    public class RefreshDataSourcesTask : BaseTask<RefreshDataSourcesTaskData>
    {
        /// <summary>
        /// Last cumulative count reported for the current source. It is reset to 0 per source, so
        /// the first callback's step is its whole count.
        /// </summary>
        private double _prevProgressCount = 0;

        protected override TaskWorkResult Execute(RefreshDataSourcesTaskData data)
        {
            Data.Stage = "Refreshing data sources...";
            if (data.DataSources == null || data.DataSources.Count == 0)
            {
                return TaskWorkResult.Empty;
            }
            int i = 1;
            var errors = new List<string>();
            DataEvents.CreateNewCancelationToken();
            foreach (var src in data.DataSources)
            {
                var dataSourceInfo = src as DataSourceInfo;
                if (dataSourceInfo != null)
                {
                    _prevProgressCount = 0;
                    InitProgress(dataSourceInfo.InputTable.RecordCount);
                    Data.Stage = $"Refreshing data sources ({i} / {data.DataSources.Count})";
                    ReportProgress();
                    string errorMessage;
                    dataSourceInfo.Refresh(data.DataPath, data.UncompleteDataPath, out errorMessage, OnTableCopyProgress, string.Empty, data.SynchronizationContext, DataEventsGui.OnMinSpaceReached);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errors.Add(errorMessage);
                        log.Error(errorMessage);
                    }
                    ReportProgress(100);
                    i++;
                }
            }

            if (errors.Count > 0)
            {
                return new RefreshDataSourcesTaskWorkResult
                {
                    TaskName = "Refreshing project data sources",
                    HasErrors = true,
                    Errors = errors
                };
            }
            return TaskWorkResult.Empty;
        }

        private void OnTableCopyProgress(double progresscount, string message, string unit, string unitspersec, long totalcount)
        {
            // If the copy reports more than the record count, the total is raised to match, so
            // progress does not run past it.
            if (progresscount > Data.AllItemsCount)
            {
                Data.AllItemsCount = progresscount;
            }
            double progressDifference = progresscount - _prevProgressCount;
            // Counts of 250 then 600 step 250 and 350. The cast truncates each difference, so 10.7
            // then 21.4 step 10 and 10.
            DoProgressStep((int)progressDifference);
            _prevProgressCount = progresscount;
            if (CancelationPending)
            {
                DataEvents.TokenSource.Cancel();
            }
        }
    }
}
