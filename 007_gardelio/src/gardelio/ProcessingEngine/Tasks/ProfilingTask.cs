/*
 * Runs a data profiler as an engine task and returns a ProfilingTaskWorkResult carrying the
 * profiler, the data source and a task state. Execute first resets a profiler left paused,
 * cancelled or failed. It then subscribes to the profiler's events, runs it, maps the final
 * execution status to a task state, and unsubscribes in finally. The handlers cover dictionary
 * loading, column profiling and postprocessing. Each phase-start event resets the progress total
 * to its own count, and the cancelable events pass the engine's pending cancel back through their
 * args. The data source name is cached so every stage label can start with "[name] ".
 */
using VelviNex.Api.Profiler_not_GUI.EventArgs;
using gardelio.Data.QualityII;
using gardelio.DataProfile;
using gardelio.DataProfileGUI;
using gardelio.Properties;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.Tasks;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTask("Running profiling")]
	public class ProfilingTask : BaseTask<ProfilingTaskData>
	{
	    /// <summary>
	    /// Set by Execute before the run starts. If DataSourceInfo is null it becomes null, and
	    /// concatenation then gives the prefix "[] ".
	    /// </summary>
	    private string _profiledDataSourceName = string.Empty;

		protected override TaskWorkResult Execute(ProfilingTaskData data)
		{
			ProfilerExecutionStatus status = data.Profiler.ExecutionStatus;
			// Only these three states trigger a reset against the source's input table, with
			// progress shown going from 0 to 100. A profiler whose status is Complete is run again
			// without a reset.
			if (status == ProfilerExecutionStatus.Paused || status == ProfilerExecutionStatus.Cancelled || status == ProfilerExecutionStatus.Failed)
			{
				base.Data.Stage = Resources.ProfilingTask_ResettingProfileMsg;
				base.InitProgress(1);
				base.ReportProgress(0);
				data.Profiler.ResetProfiler(data.DataSourceInfo.InputTable, null);
				base.ReportProgress(100);
			}

		    _profiledDataSourceName = data?.DataSourceInfo?.Name;

            base.Data.Stage = string.Format(Resources.ProfilingTask_ProfilingDataSourceMsg, data.Profiler.DataSourceName);
			ProfilingTaskWorkResult profilingTaskWorkResult = new ProfilingTaskWorkResult();
			profilingTaskWorkResult.TaskName = "Running profiling";
			profilingTaskWorkResult.DataProfilerWrapper = data.Profiler;
			profilingTaskWorkResult.DataSourceInfo = data.DataSourceInfo;
			try
			{
				AddEventHandlersToProfiler(data.Profiler);
				data.Profiler.RunProfiler(true);
				// A status not listed here leaves TaskState at whatever the new
				// ProfilingTaskWorkResult holds by default.
				switch (data.Profiler.ExecutionStatus)
				{
				case ProfilerExecutionStatus.Complete:
					profilingTaskWorkResult.TaskState = TaskState.Completed;
					break;
				case ProfilerExecutionStatus.Paused:
					profilingTaskWorkResult.TaskState = TaskState.Paused;
					break;
				case ProfilerExecutionStatus.Cancelled:
					profilingTaskWorkResult.TaskState = TaskState.Cancelled;
					break;
				case ProfilerExecutionStatus.Failed:
					profilingTaskWorkResult.TaskState = TaskState.Failed;
					// A failure is reported in the result and also cancels the task through the
					// base class.
					Cancel();
					break;
				}
				return profilingTaskWorkResult;
			}
			finally
			{
				// The caller owns the profiler wrapper and may reuse it, so this task's handlers
				// are removed even if RunProfiler throws.
				RemoveEventHandlersFromProfiler(data.Profiler);
			}
		}

		private void AddEventHandlersToProfiler(DataProfilerWrapperGui profiler)
		{
			profiler.Profiler.BeforeLoadingProfilerDictionaries += Profiler_BeforeLoadingProfilerDictionaries;
			profiler.Profiler.LoadingProfilerDictionaries += Profiler_LoadingProfilerDictionaries;
			profiler.Profiler.ProfilingColumns += Profiler_ProfilingColumns;
			profiler.Profiler.ProfilingProgress += Profiler_ProfilingProgress;
			profiler.Profiler.FinishedProfilingColumn += Profiler_FinishedProfilingColumn;
			profiler.Profiler.Postprocessing += Profiler_Postprocessing;
			profiler.Profiler.ColumnPostprocessed += Profiler_ColumnPostprocessed;
		}

		private void Profiler_Postprocessing(object sender, PostprocessingEventArgs e)
        {
			base.Data.Stage = "[" + _profiledDataSourceName + "] " + e.Description;
			// Postprocessing takes one progress step per column. For example, 12 columns give a
			// total of 12, and each ColumnPostprocessed event adds one step.
			base.InitProgress(e.ColumnCount);
			base.ReportProgress(0);
        }

		private void Profiler_ColumnPostprocessed(object sender, CancelableEventArgs e)
		{
			// Cancel is copied onto the args before the step is counted, so the profiler sees a
			// pending cancel after the current column.
			e.Cancel = base.CancelationPending;
		    base.DoProgressStep();
        }

		private void RemoveEventHandlersFromProfiler(DataProfilerWrapperGui profiler)
		{
			profiler.Profiler.BeforeLoadingProfilerDictionaries -= Profiler_BeforeLoadingProfilerDictionaries;
			profiler.Profiler.LoadingProfilerDictionaries -= Profiler_LoadingProfilerDictionaries;
			profiler.Profiler.ProfilingColumns -= Profiler_ProfilingColumns;
			profiler.Profiler.ProfilingProgress -= Profiler_ProfilingProgress;
			profiler.Profiler.FinishedProfilingColumn -= Profiler_FinishedProfilingColumn;
			profiler.Profiler.Postprocessing -= Profiler_Postprocessing;
			profiler.Profiler.ColumnPostprocessed -= Profiler_ColumnPostprocessed;
		}

		private void Profiler_BeforeLoadingProfilerDictionaries(object sender, ProfilerDictionariesEventArgs e)
		{
			// The total becomes the dictionary count. With 4 dictionaries, the 4 loading events
			// below fill the bar.
			base.InitProgress(e.DictionaryCount);
		}

		private void Profiler_LoadingProfilerDictionaries(object sender, LoadingProfilerDictionariesEventArgs e)
		{
			base.DoProgressStep();
			base.Data.Stage = "[" + _profiledDataSourceName + "] " + string.Format(Resources.ProfilingTask_DictionaryLoadedMsg, e.DictionaryDescription);
		}

		private void Profiler_ProfilingColumns(object sender, ProfilingColumnsEventArgs e)
		{
			e.Cancel = base.CancelationPending;
			// The total switches to the record count, and each ProfilingProgress event then
			// advances by that event's RecordCount.
			base.InitProgress(e.RecordCount);
			base.ReportProgress(0);
			base.Data.Stage = "[" + _profiledDataSourceName + "] " + e.StageDescription;
		}

		private void Profiler_ProfilingProgress(object sender, ProfileCreatedEventArgs e)
		{
			e.Cancel = base.CancelationPending;
			base.DoProgressStep(e.RecordCount);
		}

		private void Profiler_FinishedProfilingColumn(object sender, ColumnProfiledEventArgs e)
		{
			base.DoProgressStep();
			base.Data.Stage = "[" + _profiledDataSourceName + "] " + string.Format(Resources.ProfilingTask_ColumnProfiledMsg, e.ColumnName);
		}
	}
}
