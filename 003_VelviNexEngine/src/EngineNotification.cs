/*
 * Immutable pair of a task state and a task name, both set once by the constructor.
 */
using VelviNex.Engine.Tasks;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine
{
    public class EngineNotification
    {
        public EngineNotification(TaskState state, string taskName)
        {
            TaskState = state;
            TaskName = taskName;
        }

        public TaskState TaskState { get; private set; }
        public string TaskName { get; private set; }
    }
}
