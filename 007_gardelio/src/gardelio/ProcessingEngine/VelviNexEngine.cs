/*
 * Engine facade used by the application. Each public method wraps its arguments in the matching
 * task-data object and hands it to BeginTask, without waiting for the task to finish.
 * EngineTaskCallBackMethod carries callback attributes for four task names: profiling, mass
 * profiling, preview and refresh. It turns whatever result it receives into a TaskFinished event.
 * Import and export are not among those names. Callers of ImportMultipleSources read their results
 * from the sourcesOrErrors list they passed in, which the import task fills.
 */
using gardelio.Data;
using gardelio.DataProfileGUI;
using gardelio.DataSources;
using gardelio.DataSources.UtilityClasses;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.ProcessingEngine.Tasks;
using VelviNex.Engine;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.Tasks;
using System;
using System.Collections.Generic;
using System.Threading;

namespace gardelio.ProcessingEngine
{
	public class VelviNexEngine : BaseEngine
	{
		public event EventHandler<TaskFinishedEventArgs> TaskFinished;

		public bool IsBusy
		{
			get
			{
				// Reflects only the base engine's state; it does not check whether a TaskFinished
				// handler is still running.
				return base.State == EngineState.Busy;
			}
		}

		public void Export(SourceDb dbType, string connectionString, string tableName)
		{
			base.BeginTask(new ExportTaskData(dbType, connectionString, tableName));
		}

		public void RunPreview(FinalExport finalExport)
		{
			base.BeginTask(new PreviewTaskData(finalExport));
		}

		public void RunProfiling(DataSourceInfo dataSourceInfo, DataProfilerWrapperGui profiler)
		{
			base.BeginTask(new ProfilingTaskData(dataSourceInfo, profiler));
		}

		public void ImportMultipleSources(List<ReaderConfiguration> sourceConfigurations, List<DataSourceInfoOrError> sourcesOrErrors)
		{
			base.BeginTask(new ImportMultipleSourcesTaskData(sourceConfigurations, sourcesOrErrors));
		}

		public void RefreshProjectSources(string dataPath, string uncompleteDataPath, SynchronizationContext context, IList<DataSourceInfoCore> dataSources)
		{
			base.BeginTask(new RefreshDataSourcesTaskData(dataPath, uncompleteDataPath, context,dataSources));
		}

		[EngineTaskCallBackMethod("Running profiling"),EngineTaskCallBackMethod("Running mass profiling"),EngineTaskCallBackMethod("Running preview"),EngineTaskCallBackMethod("Refreshing project data sources")]
		public void EngineTaskCallBackMethod(TaskWorkResult result)
		{
			OnTaskFinished(new TaskFinishedEventArgs(result));
		}

		private void OnTaskFinished(TaskFinishedEventArgs e)
		{
			// With no subscribers, the task result is discarded.
			TaskFinished?.Invoke(this, e);
		}
	}
}
