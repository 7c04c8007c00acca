using System.Collections.Generic;
using VelviNex.Engine.Helpers;

namespace VelviNex.Engine.Tasks
{
  using System;

  public class TaskGroupWithResults
        :
            TaskGroup
  {
    public TaskGroupWithResults()
    {
    }

    private static readonly log4net.ILog ev = log4net.LogManager.GetLogger("Performance");

    private const string PerfMetricMsg = "Performance of '{0}'";

    /// <summary>
    /// Execute each task in the <see cref="P:VelviNex.Engine.Tasks.TaskGroupWithResults.ProcessingGroup" />.
    /// </summary>
    /// <param name="data">Optional data.</param>
    /// <returns>
    /// The <see cref="T:VelviNex.Engine.Tasks.TaskWorkResult" /> which reflects the result of this operation, whether
    /// <see cref="P:VelviNex.Engine.Tasks.TaskState.Executed" />, <see cref="P:VelviNex.Engine.Tasks.TaskState.Error" />,
    /// or <see cref="P:VelviNex.Engine.Tasks.TaskState.Canceled" />.
    /// </returns>
    /// <remarks>
    /// This overload has been overridden to capture an <see cref="T:System.Collections.Generic.IEnumerable`1" />
    /// of <see cref="T:VelviNex.Engine.Tasks.TaskWorkResult" /> when <see cref="M:VelviNex.Engine.Tasks.TaskGroup.Execute(System.String)" />
    /// has been invoked.
    /// </remarks>
    protected override TaskWorkResult Execute(string data)
    {
      // Load/configure the task result collection.
      var taskResults = new List<TaskWorkResult>();

      foreach (var item in ProcessingGroup)
      {
        // If a cancelation has been requested, return.  If any results have yet been collected, return an
        // aggregate task.
        if (CancelationPending)
        {
          // A cancel seen before any task runs returns the shared Empty result; once results
          // exist, the tasks finished so far are returned as an aggregate.
          return taskResults.Count > 0 ? new AggregateTaskWorkResult(taskResults) : TaskWorkResult.Empty;
        }

        // The meter is disposed when this block exits, including through the return below, so a
        // failing task is timed too.
        using (new PerformanceMeter(string.Format(PerfMetricMsg, item.Name), ev))
        {
          // The state handler is attached only while this task runs, so each task's state changes
          // are relayed.
          item.Task.StateChanged += Task_StateChanged;
          var result = item.Task.Execute(item.Data);
          taskResults.Add(result);
          item.Task.StateChanged -= Task_StateChanged;
          switch (result.TaskState)
          {
            case TaskState.Canceled:
              Cancel();
              // Continue rather than return, so the cancel check at the top of the loop ends the
              // run and returns the aggregate, including this canceled result.
              continue;

            case TaskState.Error:
              // On error only the failing task's result is returned, not an aggregate, so the
              // earlier results collected here are dropped.
              return result;
          }
        }
      }
      return new AggregateTaskWorkResult(taskResults);
    }
  }
}
