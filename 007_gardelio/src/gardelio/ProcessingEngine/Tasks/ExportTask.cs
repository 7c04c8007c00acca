/*
 * Stands in for an export run. It sets a stage label, then takes 100 progress steps with a 20 ms
 * pause after each, about two seconds in all, and returns an empty result.
 */
using VelviNex.Engine.Attributes;
using VelviNex.Engine.Tasks;
using System.Threading;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTask("Processing export")]
	public class ExportTask : BaseTask<ExportTaskData>
	{
		private readonly TaskWorkResult _taskResult;

		public ExportTask()
		{
			_taskResult = new TaskWorkResult();
		}

		protected override TaskWorkResult Execute(ExportTaskData data)
		{
			base.Data.Stage = "Exporting data..";
			int num = 100;
			base.InitProgress(num);
			for (int i = 0; i < num; i++)
			{
				base.DoProgressStep();
				Thread.Sleep(20);
			}
			return TaskWorkResult.Empty;
		}
	}
}
