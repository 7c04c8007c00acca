/*
 * Bundles a task instance, its input data, its registered name and the handler the engine uses to
 * find it for cancelling and in events.
 */
using VelviNex.Engine.Tasks;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine
{
    public class ProcessingItem
    {
        public ProcessingItem(BaseTask task, object data, string name, long hendler)
        {
            Task = task;
            Data = data;
            Name = name;
            Handler = hendler;
        }

        public BaseTask Task { get; private set; }
        public object Data { get; private set; }
        public string Name { get; private set; }
        public long Handler { get; set; }
    }
}
