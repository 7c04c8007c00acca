/*
 * Defines a stage's status and its type, each with a main set of members followed by alias names
 * assigned to main members. An alias shares its main member's value, so the two compare equal and
 * one switch case serves both. ToString on such a value may return either name.
 */
namespace DmeSchedulerServer.Enums
{
    /// <summary>
    /// Stage status
    /// </summary>
    public enum StageStatus
    {
        /// <summary>
        /// First member, so it is 0 and the default for an unset StageStatus.
        /// </summary>
        NotStarted,
        InProgress,
        Success,
        Fail,
        Warning,
        Cancelled,

        // Names the scheduled run reports under
        Running = InProgress,
        Finished = Success,
        Failed = Fail,
        /// <summary>
        /// A warning is the status reported as failed-for-next.
        /// </summary>
        FailedForNext = Warning,
        Canceled = Cancelled
    }

    /// <summary>
    /// Stage type
    /// </summary>
    public enum StageType
    {
        /// <summary>
        /// Value 0; the main members take the values 0 to 14 in declaration order.
        /// </summary>
        CheckRegistration,
        LoadTaskData,
        CheckIfTaskCanBeExecuted,
        LoadProject,
        ExportDataProfile,
        TransformData,
        ExportTransformedData,
        CreateMatchEngine,
        IndexData,
        MatchData,
        ProcessFinalResults,
        OverwriteResults,
        /// <summary>
        /// The last three stages have no alias in either list.
        /// </summary>
        ExportMatchedData,
        ExportFormattedData,
        ExportSummaryReport,

        // Names the scheduled run reports under
        Init = CheckRegistration,
        OpenTask = LoadTaskData,
        CheckTask = CheckIfTaskCanBeExecuted,
        LoadProjectData = LoadProject,
        DataProfiling = ExportDataProfile,
        Transformation = TransformData,
        ExportCleanedData = ExportTransformedData,
        MatchInitProcess = CreateMatchEngine,
        MatchIndexing = IndexData,
        MatchMatching = MatchData,
        MatchResultsProcessing = ProcessFinalResults,
        ResultOverwrite = OverwriteResults,

        // Names the agent's stage list uses
        LoadParametersDocument = CheckRegistration,
        /// <summary>
        /// This list gives no name to ExportDataProfile, and ReloadDataSources maps to
        /// TransformData.
        /// </summary>
        PerformDataPreparation = LoadTaskData,
        CreateDiscardCriteria = CheckIfTaskCanBeExecuted,
        PowerCleanse = LoadProject,
        ReloadDataSources = TransformData,
        ExportCleansedData = ExportTransformedData,
        LoadMatchDefinitions = CreateMatchEngine,
        PrepareLoading = IndexData,
        MatchRecords = MatchData,
        PrepareExport = ProcessFinalResults,
        ExportResults = OverwriteResults
    }

}
