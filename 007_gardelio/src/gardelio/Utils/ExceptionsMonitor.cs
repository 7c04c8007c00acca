using System;
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace gardelio.Utils
{
    public enum ExceptionMonitorStates
    {
        /// <summary>No error was logged since the state was last cleared (the indicator is paused).</summary>
        Paused,
        /// <summary>Errors were logged since the state was last cleared (the indicator records them).</summary>
        Running,
        /// <summary>The same state as Running, by the name the project's close reads.</summary>
        ExceptionsFound = Running
    }

    public class ExceptionAddedEventArgs : EventArgs
    {
        public ExceptionAddedEventArgs(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public string Title { get; }
        public string Message { get; }
    }

    /// <summary>
    /// Collects the errors the program logs (log4net events of level Error and above), for the
    /// main window's error indicator and the errors window. It joins log4net's root logger when
    /// first used.
    /// </summary>
    public class ExceptionsMonitor : AppenderSkeleton
    {
        private static ExceptionsMonitor _current;
        private readonly List<LoggingEvent> _events = new List<LoggingEvent>();

        public static ExceptionsMonitor Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new ExceptionsMonitor { Threshold = Level.Error };
                    _current.ActivateOptions();
                    var hierarchy = (Hierarchy)LogManager.GetRepository();
                    hierarchy.Root.AddAppender(_current);
                    hierarchy.Configured = true;
                }
                return _current;
            }
        }

        public ExceptionMonitorStates State { get; private set; } = ExceptionMonitorStates.Paused;

        public event EventHandler MonitorStateChanged;

        public event EventHandler<ExceptionAddedEventArgs> ExceptionAdded;

        /// <summary>The errors logged since the state was last cleared, oldest first.</summary>
        public LoggingEvent[] GetEvents()
        {
            lock (_events)
                return _events.ToArray();
        }

        /// <summary>Forgets the collected errors and goes back to Paused.</summary>
        public void ClearState()
        {
            lock (_events)
                _events.Clear();
            SetState(ExceptionMonitorStates.Paused);
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            lock (_events)
                _events.Add(loggingEvent);
            ExceptionAdded?.Invoke(this, new ExceptionAddedEventArgs(loggingEvent.Level.DisplayName + ": " + loggingEvent.LoggerName,
                loggingEvent.RenderedMessage));
            SetState(ExceptionMonitorStates.ExceptionsFound);
        }

        private void SetState(ExceptionMonitorStates state)
        {
            if (State == state)
                return;
            State = state;
            MonitorStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
