namespace gardelio.DataProfile
{
    /// <summary>Where a profiler's last run stands.</summary>
    public enum ProfilerExecutionStatus
    {
        /// <summary>Not run since it was made or reset.</summary>
        NotStarted,

        /// <summary>Running now.</summary>
        Running,

        /// <summary>A full profile: every statistic of every column.</summary>
        Complete,

        /// <summary>Only the column types were worked out (a short run); a full run starts again from a reset.</summary>
        Paused,

        /// <summary>Stopped by a cancel before its end.</summary>
        Cancelled,

        /// <summary>Stopped by an error (LastRunError tells it).</summary>
        Failed
    }
}
