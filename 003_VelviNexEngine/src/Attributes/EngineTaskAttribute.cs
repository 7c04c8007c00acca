using System;

namespace VelviNex.Engine.Attributes
{
    /// <summary>
    /// Marks a task class; the engine pairs it with the data class that carries the same task name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EngineTaskAttribute : Attribute
    {
        public EngineTaskAttribute(string taskName)
        {
            TaskName = taskName;
        }

        public string TaskName { get; private set; }
    }
}
