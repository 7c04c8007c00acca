/*
 * Exception whose message is the task name in single quotes, followed by the message text.
 */
using System;

namespace VelviNex.Engine.Exceptions
{
    public class EngineException : Exception
    {
        public EngineException(string taskName, string message) : base($"'{taskName}' {message}")
        {
            TaskName = taskName;
        }

        public string TaskName { get; private set; }
    }
}
