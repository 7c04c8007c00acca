using System;

namespace VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments
{
    /// <summary>The progress of the final export, as DataEvents.ProgressDelegate takes it.</summary>
    public class FinalExportProgressEventArgs : EventArgs
    {
        public FinalExportProgressEventArgs(double progressCount, string message, string unit, string unitsPerSec, long totalCount)
        {
            ProgressCount = progressCount;
            Message = message;
            Unit = unit;
            UnitsPerSec = unitsPerSec;
            TotalCount = totalCount;
        }

        public double ProgressCount { get; }

        public string Message { get; }

        public string Unit { get; }

        public string UnitsPerSec { get; }

        public long TotalCount { get; }
    }
}
