// ReSharper disable once CheckNamespace

namespace VelviNex.Engine
{
    /// <summary>
    /// Read-only snapshot of a queued or running item's name and handler, as returned by
    /// GetTaskDescriptors.
    /// </summary>
    public sealed class TaskDescriptor
    {
        public TaskDescriptor(string name, long handler)
        {
            Name = name;
            Handler = handler;
        }

        public string Name { get; }
        public long Handler { get; }
    }
}
