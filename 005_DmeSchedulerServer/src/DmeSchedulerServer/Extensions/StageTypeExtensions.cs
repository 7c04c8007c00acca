/*
 * Turns a stage type into the readable name shown for it; ProcessStage calls it once when built
 * and keeps the result. Because alias members share values with main ones, an alias gets its main
 * member's name: MatchRecords equals MatchData and yields "Match data".
 */
using DmeSchedulerServer.Enums;

namespace DmeSchedulerServer.Extensions
{
    /// <summary>
    /// Stage type extensions
    /// </summary>
    public static class StageTypeExtensions
    {
        /// <summary>
        /// Get stage name by type
        /// </summary>
        public static string GetStageNameByType(this StageType stageType)
        {
            // Each case handles one of the fifteen main values 0 to 14; a case for an alias would
            // not compile, since it repeats a value already handled.
            switch (stageType)
            {
                case StageType.CheckRegistration:
                    {
                        return "Check registration";
                    }
                case StageType.LoadTaskData:
                    {
                        return "Load task data";
                    }
                case StageType.CheckIfTaskCanBeExecuted:
                    {
                        return "Check if task can be executed";
                    }
                case StageType.LoadProject:
                    {
                        return "Load project";
                    }
                case StageType.ExportDataProfile:
                    {
                        return "Export data profile";
                    }
                case StageType.TransformData:
                    {
                        return "Transform data";
                    }
                case StageType.ExportTransformedData:
                    {
                        return "Export transformed data";
                    }
                case StageType.CreateMatchEngine:
                    {
                        return "Create match engine";
                    }
                case StageType.IndexData:
                    {
                        return "Index data";
                    }
                case StageType.MatchData:
                    {
                        return "Match data";
                    }
                case StageType.ProcessFinalResults:
                    {
                        return "Process final results";
                    }
                case StageType.OverwriteResults:
                    {
                        return "Overwrite results";
                    }
                case StageType.ExportMatchedData:
                    {
                        return "Export matched data";
                    }
                case StageType.ExportFormattedData:
                    {
                        return "Export formatted data";
                    }
                case StageType.ExportSummaryReport:
                    {
                        return "Export summary report";
                    }
                // Reached only by values outside 0 to 14, such as 15 cast to StageType, which get
                // an empty name.
                default:
                    {
                        return string.Empty;
                    }
            }
        }
    }
}
