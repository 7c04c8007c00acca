using gardelio.Matching.Project;
using gardelio.DataProfile;

namespace VelviNex.Engine.Tasks
{
    /// <summary>
    /// A task result that also carries the profiled data source and its profiler output.
    /// </summary>
    public class ProfilingTaskWorkResult : TaskWorkResult
    {
        public DataSourceInfo DataSourceInfo { get; set; }
        public DataProfilerWrapper DataProfilerWrapper { get; set; }
    }
}
