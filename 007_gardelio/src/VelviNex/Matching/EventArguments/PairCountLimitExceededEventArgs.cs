using System;

namespace VelviNex.Matching.EventArguments
{
    /// <summary>A match run would compare more record pairs than the engine can take.</summary>
    public class PairCountLimitExceededEventArgs : EventArgs
    {
        public PairCountLimitExceededEventArgs(long totalRecordCount)
        {
            TotalRecordCount = totalRecordCount;
        }

        /// <summary>The number of record pairs the run would compare.</summary>
        public long TotalRecordCount { get; }
    }
}
