/*
 * Reports how a process run ended: executed, not executed, cancelled or failed.
 */
namespace gardelio.ProgressControl
{
    public enum ProcessExecutionResult
    {
        Executed,
        NotExecuted,
        Cancelled,
        Failed
    }
}
