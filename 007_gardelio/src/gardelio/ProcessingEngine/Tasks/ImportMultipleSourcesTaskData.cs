/*
 * Input for the multi-source import: the reader configurations to import, and a caller-supplied
 * list to which the task appends an entry per source, holding either data source info or an error
 * message.
 */
using gardelio.Data;
using gardelio.DataSources.UtilityClasses;
using VelviNex.Engine.Attributes;
using System.Collections.Generic;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTaskData("Import multiple data sources")]
	public class ImportMultipleSourcesTaskData
	{
		public List<ReaderConfiguration> SourceConfigurations
		{
			get;
			private set;
		}

		public List<DataSourceInfoOrError> SourcesOrErrors
		{
			get;
			private set;
		}

		public ImportMultipleSourcesTaskData(List<ReaderConfiguration> sourceConfigurations, List<DataSourceInfoOrError> sourcesOrErrors)
		{
			this.SourceConfigurations = sourceConfigurations;
			this.SourcesOrErrors = sourcesOrErrors;
		}
	}
}
