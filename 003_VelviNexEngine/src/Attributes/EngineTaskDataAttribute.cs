using System;

namespace VelviNex.Engine.Attributes
{
    /// <summary>
    /// Marks the input data class of the task registered under the same task name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EngineTaskDataAttribute : Attribute
    {
        public EngineTaskDataAttribute(string taskName)
        {
            TaskName = taskName;
        }

        public string TaskName { get; private set; }
    }
}
