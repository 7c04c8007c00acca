/*
 * Holds the FinalExport that PreviewTask runs; RunPreview builds it, and the reference cannot
 * change afterwards.
 */
using VelviNex.Engine.Attributes;
using gardelio.Matching;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTaskData("Running preview")]
	public class PreviewTaskData
	{
		public FinalExport FinalExport { get; private set; }

		public PreviewTaskData(FinalExport finalExport)
		{
			FinalExport = finalExport;
		}
	}
}
