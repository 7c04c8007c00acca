/*
 * Times a using block and, on dispose, writes the elapsed time at debug level, prefixed by the
 * message; nothing is timed while debug logging is off for the logger.
 */
using System;
using log4net;

// ReSharper disable once CheckNamespace
namespace VelviNex.Engine.Helpers
{
    public class PerformanceMeter : IDisposable
    {
        public PerformanceMeter(string message) : this(message, null)
        {

        }

        /// <summary>
        /// A non-null logger replaces the static Log, which then stays in use for meters created
        /// later without one.
        /// </summary>
        public PerformanceMeter(string message, ILog logger)
        {
            if (logger != null)
                Log = logger;

            _message = message;
            Start();
        }

        private static ILog Log = LogManager.GetLogger(@"PerformanceLogger");

        void IDisposable.Dispose()
        {
            Stop();
        }

        private void Start()
        {
            if (!Log.IsDebugEnabled)
                return;

            _start = DateTime.Now;
        }

        private void Stop()
        {
            if (!Log.IsDebugEnabled)
                return;

            var lifeTimeSpan = DateTime.Now - _start;
            // Whole days fold into hours: 1 day, 2 h, 3 min and 4.005 s prints as 26:03:04.005.
            var lifeTime = string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
                lifeTimeSpan.Days * 24 + lifeTimeSpan.Hours,
                lifeTimeSpan.Minutes, lifeTimeSpan.Seconds, lifeTimeSpan.Milliseconds);
            if (!string.IsNullOrEmpty(_message))
                lifeTime = $"{_message}: {lifeTime}";
            Log.Debug(lifeTime);
        }

        private DateTime _start;

        private string _message;
    }
}
