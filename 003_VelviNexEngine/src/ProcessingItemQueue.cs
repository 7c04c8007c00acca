/*
 * FIFO queue of processing items whose EnqueueItem also sets each added task to Awaiting, raising
 * that task's StateChanged.
 */
using System.Collections.Generic;
using VelviNex.Engine.Tasks;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine
{
    public class ProcessingItemQueue : Queue<ProcessingItem>
    {
        internal void EnqueueItem(ProcessingItem value)
        {
            Enqueue(value);
            value.Task.SetState(TaskState.Awaiting);
        }
    }
}
