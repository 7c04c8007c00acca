/*
 * Input for RefreshDataSourcesTask. The two data folder paths and the SynchronizationContext go
 * unchanged into every DataSourceInfo.Refresh call. Only entries of DataSources that are
 * DataSourceInfo get refreshed. All properties stay publicly settable after construction.
 */
using VelviNex.Engine.Attributes;
using System.Collections.Generic;
using System.Threading;
using gardelio.Matching;
using gardelio.Matching.Project;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTaskData("Refreshing project data sources")]
	public class RefreshDataSourcesTaskData
	{
		public RefreshDataSourcesTaskData(string dataPath, string uncompleteDataPath, SynchronizationContext context, IList<DataSourceInfoCore> dataSources)
		{
			DataPath = dataPath;
			UncompleteDataPath = uncompleteDataPath;
			SynchronizationContext = context;
			DataSources = dataSources;
		}

		public string DataPath { get; set; }
		public string UncompleteDataPath { get; set; }
	    public SynchronizationContext SynchronizationContext { get; set; }
        public IList<DataSourceInfoCore> DataSources { get; set; }
    }
}
