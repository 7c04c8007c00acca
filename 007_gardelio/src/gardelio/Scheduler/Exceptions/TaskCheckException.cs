/*
 * A plain Exception subclass with no added members; its constructors only forward an optional
 * message and inner exception to Exception.
 */
using System;

namespace gardelio.Scheduler.Exceptions
{
    public class TaskCheckException : Exception
    {
        public TaskCheckException()
        { }

        public TaskCheckException(string message) : base(message)
        { }


        public TaskCheckException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
