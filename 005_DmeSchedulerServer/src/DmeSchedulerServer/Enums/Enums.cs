namespace DmeSchedulerServer.Enums
{
    /// <summary>
    /// Stage status
    /// </summary>
    public enum StageStatus
    {
        NotStarted,
        InProgress,
        Success,
        Fail,
        Warning,
        Cancelled
    }

    /// <summary>
    /// Stage type
    /// </summary>
    public enum StageType
    {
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
        ExportMatchedData,
        ExportFormattedData,
        ExportSummaryReport
    }

}
