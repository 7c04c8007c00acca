namespace gardelio.ImportSourcesWizard.ImportStages
{
    /// <summary>The state of a stage of an import.</summary>
    public enum ExecutionResult
    {
        NotExecuted,
        Pending,
        Running,
        Info,
        Success,
        Warning,
        Error,
        Fail,
        Cancelled,
        Skipped
    }
}
