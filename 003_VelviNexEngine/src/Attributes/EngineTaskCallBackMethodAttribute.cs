using System;

namespace VelviNex.Engine.Attributes
{
    /// <summary>
    /// Marks an engine method that is called with the task's result when a task of this name ends.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EngineTaskCallBackMethodAttribute : Attribute
    {
        public EngineTaskCallBackMethodAttribute(string taskName)
        {
            TaskName = taskName;
        }

        public string TaskName { get; private set; }
    }
}
