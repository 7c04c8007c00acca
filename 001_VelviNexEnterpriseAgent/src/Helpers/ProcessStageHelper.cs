/*
 * Extension that lists, in execution order, the stages a project task is expected to pass through,
 * chosen from its Jobs export flags. A null task or null Jobs gives an empty list.
 */
using System.Collections.Generic;
using DmeSchedulerServer;
using DmeSchedulerServer.Enums;
using DmeScheduler;

namespace VelviNexEnterpriseAgent.Helpers
{
    public static class ProcessStageHelper
    {
        public static List<ProcessStage> GetStagesByTask(this ProjectTask task)
        {
            List<ProcessStage> result = new List<ProcessStage>();
            if (task?.Jobs != null)
            {
                // These four stages are always present, in this order, whenever Jobs is set.
                var stage = new ProcessStage(StageType.LoadParametersDocument);
                result.Add(stage);
                stage = new ProcessStage(StageType.PerformDataPreparation);
                result.Add(stage);
                stage = new ProcessStage(StageType.CreateDiscardCriteria);
                result.Add(stage);
                stage = new ProcessStage(StageType.PowerCleanse);
                result.Add(stage);
                // The profile export sits between PowerCleanse and ReloadDataSources only when it
                // is requested.
                if (task.Jobs.ExportDataProfile)
                {
                    stage = new ProcessStage(StageType.ExportDataProfile);
                    result.Add(stage);
                }
                stage = new ProcessStage(StageType.ReloadDataSources);
                result.Add(stage);
                if (task.Jobs.ExportCleanedData)
                {
                    stage = new ProcessStage(StageType.ExportCleansedData);
                    result.Add(stage);
                }

                // The matching block is added only if some export needs match results. Example:
                // ExportCleanedData and ExportSummaryReport set, the others clear, gives 4 base
                // stages + reload + cleansed export + 5 matching stages + summary = 12 stages.
                if (task.Jobs.ExportMatchedData || task.Jobs.ExportFormattedData || task.Jobs.ExportSummaryReport)
                {
                    stage = new ProcessStage(StageType.LoadMatchDefinitions);
                    result.Add(stage);
                    stage = new ProcessStage(StageType.PrepareLoading);
                    result.Add(stage);
                    stage = new ProcessStage(StageType.MatchRecords);
                    result.Add(stage);
                    stage = new ProcessStage(StageType.PrepareExport);
                    result.Add(stage);
                    stage = new ProcessStage(StageType.ExportResults);
                    result.Add(stage);
                    // The individual exports always follow ExportResults in the fixed order
                    // matched, formatted, summary.
                    if (task.Jobs.ExportMatchedData)
                    {
                        stage = new ProcessStage(StageType.ExportMatchedData);
                        result.Add(stage);
                    }
                    if (task.Jobs.ExportFormattedData)
                    {
                        stage = new ProcessStage(StageType.ExportFormattedData);
                        result.Add(stage);
                    }
                    if (task.Jobs.ExportSummaryReport)
                    {
                        stage = new ProcessStage(StageType.ExportSummaryReport);
                        result.Add(stage);
                    }
                }
            }

            return result;
        }
    }
}
