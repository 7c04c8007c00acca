namespace DmeScheduler
{
    /// <summary>
    /// The columns of the tasks file: one row per scheduled task.
    /// </summary>
    public static class TaskStorageFields
    {
        public const string TaskId = "TaskId";
        public const string ProjectFileName = "ProjectFileName";
        public const string Start = "Start";
        public const string StartWhenProjectFilesDetected = "StartWhenProjectFilesDetected";
        public const string ExportCleanedData = "ExportCleanedData";
        public const string ExportFormattedData = "ExportFormattedData";
        public const string ExportMatchedData = "ExportMatchedData";
        public const string ExportDataProfile = "ExportDataProfile";
        public const string ExportSummaryReport = "ExportSummaryReport";
        public const string Settings = "Settings";
        public const string State = "State";
        public const string ExecutionReport = "ExecutionReport";
        public const string SummaryReportFileName = "SummaryReportFileName";
        public const string BulkCopy = "BulkCopy";
        public const string LastRun = "LastRun";
        public const string RecurrencePeriod = "RecurrencePeriod";
        public const string XtraSchedulerStorage = "XtraSchedulerStorage";
        public const string FinalExportSettings = "FinalExportSettings";
    }
}
