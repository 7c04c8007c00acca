using System.ComponentModel;

namespace VelviNex.Engine.Tasks
{
  /// <summary>
  /// The <see cref="T:VelviNex.Engine.Tasks.TaskState" /> is used for passing feedback about the state of the current task.
  /// </summary>
  public enum TaskState
  {
    /// <summary>
    /// Awaiting start of task
    /// </summary>
    [Description("Awaiting start of task")]
    Awaiting,

    /// <summary>
    /// Task is preparing
    /// </summary>
    [Description("Task is preparing")]
    Preparing,

    /// <summary>
    /// Task is prepared
    /// </summary>
    [Description("Task is prepared")]
    Prepared,

    /// <summary>
    /// Task is executing
    /// </summary>
    [Description("Task is executing")]
    Executing,

    /// <summary>
    /// Task finished successfully
    /// </summary>
    [Description("Task finished successfully")]
    Executed,

    /// <summary>
    /// Task finished successfully (same as Executed)
    /// </summary>
    Done = Executed,

    /// <summary>
    /// Cancel pending
    /// </summary>
    [Description("Cancel pending")]
    Canceling,

    /// <summary>
    /// Task canceled
    /// </summary>
    [Description("Task canceled")]
    Canceled,

    /// <summary>
    /// Task threw exception
    /// </summary>
    [Description("Task threw exception")]
    Error,

    /// <summary>
    /// Task finished with an error it reported itself (the profiling task, when its profiler failed)
    /// </summary>
    [Description("Task failed")]
    Failed,

    /// <summary>
    /// Task finished successfully (same as Executed)
    /// </summary>
    Completed = Executed,

    /// <summary>
    /// Task canceled (same as Canceled)
    /// </summary>
    Cancelled = Canceled,

    /// <summary>
    /// Task stopped before its end without an error (same as Canceled)
    /// </summary>
    Paused = Canceled,

    /// <summary>
    /// Task finished successfully (same as Executed)
    /// </summary>
    State_FINISHED = Executed,

    /// <summary>
    /// Task stopped before its end (same as Canceled)
    /// </summary>
    State_WARNING = Canceled,

    /// <summary>
    /// Task failed (same as Failed)
    /// </summary>
    State_FAILED = Failed,

    /// <summary>
    /// Task finished successfully (same as Executed)
    /// </summary>
    Complete = Executed,

    /// <summary>
    /// Task stopped before its end (same as Canceled)
    /// </summary>
    CompleteWithWarning = Canceled,

    /// <summary>
    /// Task failed (same as Failed)
    /// </summary>
    CompleteWithErrors = Failed
  }
}
