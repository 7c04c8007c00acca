/*
 * Wraps the engine's TaskWorkResult in standard event data; the result is fixed at construction.
 */
using System;
using VelviNex.Engine;
using VelviNex.Engine.Tasks;

namespace gardelio.ProcessingEngine
{
    public class TaskFinishedEventArgs : System.EventArgs
    {
        public TaskWorkResult Result { get; private set; }

        public TaskFinishedEventArgs(TaskWorkResult result)
        {
            Result = result;
        }
    }
}
