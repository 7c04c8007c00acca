/*
 * Runs its member items one after another inside its own Execute, forwarding each member's
 * progress under the group's state. Enumerating the queue does not dequeue, so members stay in
 * ProcessingGroup after running. The first member result in Error ends the group and becomes its
 * result; otherwise the result is TaskWorkResult.Empty.
 */
using VelviNex.Engine.EventArguments;
using VelviNex.Engine.Helpers;
using log4net;

namespace VelviNex.Engine.Tasks
{
    public class TaskGroup : BaseTask<string>
    {
        public TaskGroup()
        {
            ProcessingGroup = new ProcessingItemQueue();
        }

        private static readonly ILog Log = LogManager.GetLogger(@"PerformanceLogger");
        /// <summary>
        /// Marks the group and then every member, whether or not it has run yet.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();

            foreach (var item in ProcessingGroup)
                item.Task.Cancel();
        }

        protected override TaskWorkResult Execute(string data)
        {
            foreach (var item in ProcessingGroup)
            {
                // Cancellation is checked only between members; a member already running finishes
                // first.
                if (CancelationPending)
                    return TaskWorkResult.Empty;

                using (new PerformanceMeter($"Performance of '{item.Name}'", Log))
                {
                    item.Task.StateChanged += Task_StateChanged;

                    var result = item.Task.Execute(item.Data);

                    item.Task.StateChanged -= Task_StateChanged;

                    if (result.TaskState == TaskState.Error)
                        return result;
                }
            }

            return TaskWorkResult.Empty;
        }

        public ProcessingItemQueue ProcessingGroup { get; }

        protected void Task_StateChanged(object sender, TaskStateChangedEventArgs e)
        {
            OnStateChanged(new TaskStateChangedEventArgs(e.Persentage, GetState(), e.Data, e.IsMarqueeProgress));
        }
    }
}
