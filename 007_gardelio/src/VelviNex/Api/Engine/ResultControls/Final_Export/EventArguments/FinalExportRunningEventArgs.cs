using System;
using gardelio.Data;

namespace VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments
{
    /// <summary>The final export starts: the kind of progress it reports and its number of parts.</summary>
    public class FinalExportRunningEventArgs : EventArgs
    {
        public FinalExportRunningEventArgs(DataEvents.ProgressTypes progressType, int subProcessCount)
        {
            ProgressType = progressType;
            SubProcessCount = subProcessCount;
        }

        public DataEvents.ProgressTypes ProgressType { get; }

        public int SubProcessCount { get; }
    }
}
