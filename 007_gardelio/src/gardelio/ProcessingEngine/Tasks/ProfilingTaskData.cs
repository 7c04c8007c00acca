/*
 * Input for ProfilingTask: the data source to profile and the profiler wrapper to run on it. Both
 * are fixed at construction.
 */
using gardelio.DataProfileGUI;
using gardelio.Matching.Project;
using VelviNex.Engine.Attributes;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTaskData("Running profiling")]
	public class ProfilingTaskData
	{
		public DataProfilerWrapperGui Profiler { get; private set; }
		public DataSourceInfo DataSourceInfo { get; private set; }

		public ProfilingTaskData(DataSourceInfo dataSourceInfo, DataProfilerWrapperGui profiler)
		{
			DataSourceInfo = dataSourceInfo;
			Profiler = profiler;
		}
	}
}
