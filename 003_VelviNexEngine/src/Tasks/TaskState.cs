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
    Error
  }
}
