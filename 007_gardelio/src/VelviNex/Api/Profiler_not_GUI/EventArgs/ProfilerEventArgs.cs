namespace VelviNex.Api.Profiler_not_GUI.EventArgs
{
    /// <summary>
    /// Raised during a profiler's run; a listener sets Cancel to stop the run at this point.
    /// </summary>
    public class CancelableEventArgs : System.EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>Raised before the profiler loads the dictionaries it looks values up in.</summary>
    public class ProfilerDictionariesEventArgs : System.EventArgs
    {
        public ProfilerDictionariesEventArgs(int dictionaryCount)
        {
            DictionaryCount = dictionaryCount;
        }

        public int DictionaryCount { get; }
    }

    /// <summary>Raised when one dictionary has been loaded.</summary>
    public class LoadingProfilerDictionariesEventArgs : System.EventArgs
    {
        public LoadingProfilerDictionariesEventArgs(string dictionaryDescription)
        {
            DictionaryDescription = dictionaryDescription;
        }

        public string DictionaryDescription { get; }
    }

    /// <summary>Raised before the profiler reads the records: how many it reads, and what it does.</summary>
    public class ProfilingColumnsEventArgs : CancelableEventArgs
    {
        public ProfilingColumnsEventArgs(int recordCount, string stageDescription)
        {
            RecordCount = recordCount;
            StageDescription = stageDescription;
        }

        public int RecordCount { get; }
        public string StageDescription { get; }
    }

    /// <summary>Raised while the records are read: RecordCount records more have been read since the last one.</summary>
    public class ProfileCreatedEventArgs : CancelableEventArgs
    {
        public ProfileCreatedEventArgs(int recordCount)
        {
            RecordCount = recordCount;
        }

        public int RecordCount { get; }
    }

    /// <summary>Raised when the profile of a column has been worked out from the records read.</summary>
    public class ColumnProfiledEventArgs : System.EventArgs
    {
        public ColumnProfiledEventArgs(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; }
    }

    /// <summary>Raised before the column profiles are finished off and kept (one step per column).</summary>
    public class PostprocessingEventArgs : System.EventArgs
    {
        public PostprocessingEventArgs(string description, int columnCount)
        {
            Description = description;
            ColumnCount = columnCount;
        }

        public string Description { get; }
        public int ColumnCount { get; }
    }
}
