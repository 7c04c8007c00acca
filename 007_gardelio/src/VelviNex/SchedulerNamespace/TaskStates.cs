namespace VelviNex.SchedulerNamespace
{
    /// <summary>
    /// The state of a scheduled task, stored in the tasks file as its int value. The main program
    /// and the agent name the states differently, so the agent's names are aliases of equal value.
    /// </summary>
    public enum TaskStates
    {
        Scheduled,
        Finished,
        FinishedWithError,
        FinishedWithWarnings,
        Canceled,
        TaskDescriptionChanged,

        // The agent's names
        Completed = Finished,
        Failed = FinishedWithError,
        Warning = FinishedWithWarnings,
        Cancelled = Canceled
    }
}
