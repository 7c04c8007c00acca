using System;
using System.IO;
using gardelio.Data;

namespace gardelio.Matching
{
    /// <summary>The timing log of a match run: each step with when it ended and how long it took.</summary>
    public class MatchingStats
    {
        private DateTime _last;

        public MatchingStats(DateTime start)
        {
            _last = start;
            LogTable = new OnDriveTable(null, "match_log_" + Guid.NewGuid().ToString("N"), FileAccess.ReadWrite, FileShare.ReadWrite, true, false,
                OperationModes.Memory, true, OnDriveTable.PrioritiesForMemory.PreferRam, 0) { Name = "Matching log" };
            LogTable.AddField("Event", typeof(string));
            LogTable.AddField("Description", typeof(string));
            LogTable.AddField("Time", typeof(string));
            LogTable.AddField("Duration", typeof(string));
        }

        /// <summary>Event, description, time and duration (a TimeSpan text) of each step, in order; kept in memory.</summary>
        public OnDriveTable LogTable { get; }

        /// <summary>Logs a step that ends now; its duration counts from the previous step's end.</summary>
        public void LogEvent(string eventName, string description)
        {
            var now = DateTime.Now;
            LogTable.AddRecord(new object[] { eventName, description, now.ToString("T"), (now - _last).ToString() });
            _last = now;
        }
    }
}
