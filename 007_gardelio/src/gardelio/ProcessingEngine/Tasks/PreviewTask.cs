/*
 * Runs a FinalExport preview as an engine task and maps its events onto the task's stage text,
 * progress and cancellation. Execute subscribes handlers, calls Run on the same thread, and
 * unsubscribes in finally, so the FinalExport, which the caller owns, stops calling into this task
 * even when Run throws. Each phase-start event (groups processing, preview creating) sets the
 * stage name and resets the progress total to that phase's step count. Each progress event
 * advances by the event's processed-item count and flags Cancelled while the engine has a cancel
 * pending.
 */
using gardelio.Globalization;
using VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.Tasks;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTask("Running preview")]
	public class PreviewTask : BaseTask<PreviewTaskData>
	{
		protected override TaskWorkResult Execute(PreviewTaskData data)
		{
			base.Data.Stage = "Running preview..";
			var finalExport = data.FinalExport;
			try
			{
			    AddEventHandlersToFinalExport(finalExport);
				data.FinalExport.Run();
			}
			finally
			{
				RemoveEventHandlersFromFinalExport(finalExport);
			}

			return TaskWorkResult.Empty;
		}

		private void AddEventHandlersToFinalExport(Matching.FinalExport finalExport)
		{
			finalExport.GroupsProcessing += FinalExport_GroupsProcessing;
			finalExport.ProcessGroupsProgress += FinalExport_ProcessGroupsProgress;
			finalExport.PreviewCreating += FinalExport_PreviewCreating;
			finalExport.CreatePreviewProgress += FinalExport_CreatePreviewProgress;
			finalExport.PreviewCancelled += FinalExport_PreviewCancelled;
		}

		private void RemoveEventHandlersFromFinalExport(Matching.FinalExport finalExport)
		{
			finalExport.GroupsProcessing -= FinalExport_GroupsProcessing;
			finalExport.ProcessGroupsProgress -= FinalExport_ProcessGroupsProgress;
			finalExport.PreviewCreating -= FinalExport_PreviewCreating;
			finalExport.CreatePreviewProgress -= FinalExport_CreatePreviewProgress;
			finalExport.PreviewCancelled -= FinalExport_PreviewCancelled;
		}

		private void FinalExport_PreviewCancelled(object sender, System.EventArgs e)
		{
			XtraMessageBox.Show(Localizer.PopUps.OperationCanceled.Text, Localizer.PopUps.OperationCanceled.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		 private void FinalExport_CreatePreviewProgress(object sender, FinalExportProgressChangedEventArgs e)
		 {
		     DoProgressStep(e.ProcessedItemsCount);

		     if (CancelationPending)
		     {
		         // Setting Cancelled on the event args is the only way a pending engine cancel
		         // reaches FinalExport; this task never stops Run itself.
		         e.Cancelled = true;
		     }
		 }

		private void FinalExport_PreviewCreating(object sender, FinalExportCreatingPreviewEventArgs e)
		{
			// A new phase replaces both the label and the progress total, so steps counted in the
			// earlier phase do not carry over.
			Data.Stage = e.StageName;
			InitProgress(e.StepCount);
		}

		private void FinalExport_ProcessGroupsProgress(object sender, FinalExportProgressChangedEventArgs e)
		{
		    DoProgressStep(e.ProcessedItemsCount);

		    if (CancelationPending)
		    {
		        e.Cancelled = true;
		    }
		}

		private void FinalExport_GroupsProcessing(object sender, FinalExportProcessingGroupsEventArgs e)
		{
		    Data.Stage = e.StageName;
		    InitProgress(e.StepCount);
        }
	}
}
