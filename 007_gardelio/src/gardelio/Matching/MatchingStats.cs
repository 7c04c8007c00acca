using System;
using System.Collections.Generic;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>The timing log of a match run: each step with when it ended and how long it took.</summary>
    public class MatchingStats
    {
        private sealed class Log : IContainer2CoordsMapper
        {
            private static readonly string[] Columns = { "Event", "Description", "Time", "Duration" };
            internal readonly List<object[]> Rows = new List<object[]>();

            public int RecordCount => Rows.Count;
            public int ColumnCount => Columns.Length;
            public string GetColumnName(int colIndex) => Columns[colIndex];
            public object GetData(int rowIndex, int colIndex) => Rows[rowIndex][colIndex];
            public void SetData(object obj, int rowIndex, int colIndex) => Rows[rowIndex][colIndex] = obj;
        }

        private readonly Log _log = new Log();
        private DateTime _last;

        public MatchingStats(DateTime start)
        {
            _last = start;
        }

        /// <summary>Event, description, time and duration (a TimeSpan text) of each step, in order.</summary>
        public IContainer2CoordsMapper LogTable => _log;

        /// <summary>Logs a step that ends now; its duration counts from the previous step's end.</summary>
        public void LogEvent(string eventName, string description)
        {
            var now = DateTime.Now;
            _log.Rows.Add(new object[] { eventName, description, now.ToString("T"), (now - _last).ToString() });
            _last = now;
        }
    }
}
