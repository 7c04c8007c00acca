using System;

namespace VelviNex.Engine.Tasks
{
  /// <summary>
  /// The resultant state of a task's <see cref="M:VelviNex.Engine.Tasks.IVelviNexTask.Execute(System.String)" />.
  /// </summary>
  public class TaskWorkResult
  {
    /// <summary>
    /// A new result starts as Awaiting with null name, message and exception until a task fills
    /// them.
    /// </summary>
    public TaskWorkResult()
    {
    }

    /// <summary>
    /// Gets an empty <see cref="T:VelviNex.Engine.Tasks.TaskWorkResult" />.
    /// </summary>
    public static readonly TaskWorkResult Empty = new TaskWorkResult();

    /// <summary>
    /// Gets or sets the task name.
    /// </summary>
    public string TaskName { get; set; }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    /// <remarks>
    /// For TaskState.Error, this is expected to be some message content explaining the exception; for TaskState.Executed,
    /// this is expected to be something like the number of lines processed.
    /// </remarks>
    public string Message { get; set; }

    /// <summary>
    /// Gets or sets the optional <see cref="T:System.Exception" />.
    /// </summary>
    /// <remarks>
    /// This may also be null.
    /// </remarks>
    public Exception Exception { get; set; }

    /// <summary>
    /// Gets or sets the resultant <see cref="T:VelviNex.Engine.Tasks.TaskState" />.
    /// </summary>
    public TaskState TaskState { get; set; }
  }
}
