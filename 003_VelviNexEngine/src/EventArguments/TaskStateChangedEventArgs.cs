/*
 * Carries one task state or progress report; Persentage is -1 when only the state is reported.
 * TaskName and Handler stay writable so the engine can fill them in before forwarding.
 */
using System;
using VelviNex.Engine.Tasks;

namespace VelviNex.Engine.EventArguments
{
    public class TaskStateChangedEventArgs : EventArgs
    {
        public TaskStateChangedEventArgs(int persentage, TaskState state, 
            TaskProgressData data, bool isMarqueeProgress)
        {
            Persentage = persentage;
            Data = data;
            IsMarqueeProgress = isMarqueeProgress;
            State = state;
        }

        public int Persentage { get; private set; }

        public TaskState State { get; private set; }

        public TaskProgressData Data { get; private set; }

        public bool IsMarqueeProgress { get; private set; }

        public string TaskName { get; set; }
        
        public long Handler { get; set; }
    }
}
