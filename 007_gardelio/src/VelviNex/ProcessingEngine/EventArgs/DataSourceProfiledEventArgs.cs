using System;
using VelviNex.Engine.Tasks;
using gardelio.Data;
using gardelio.Matching.Project;
using gardelio.DataProfile;

namespace VelviNex.ProcessingEngine.EventArgs
{
    /// <summary>
    /// Event data for a profiled data source: the source, its profiler output, and the task's name
    /// and state.
    /// </summary>
    public class DataSourceProfiledEventArgs : System.EventArgs
    {
        public DataSourceInfo DataSourceInfo { get; set; }
        public DataProfilerWrapper DataProfilerWrapper { get; set; }
        public string TaskName { get; set; }
        public TaskState TaskState { get; set; }
    }
}
