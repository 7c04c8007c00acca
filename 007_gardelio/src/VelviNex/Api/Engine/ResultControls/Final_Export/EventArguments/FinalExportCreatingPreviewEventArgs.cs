using System;

namespace VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments
{
    /// <summary>The final export starts writing its table: the stage's name and its number of steps (records).</summary>
    public class FinalExportCreatingPreviewEventArgs : EventArgs
    {
        public FinalExportCreatingPreviewEventArgs(string stageName, int stepCount)
        {
            StageName = stageName;
            StepCount = stepCount;
        }

        public string StageName { get; }

        public int StepCount { get; }
    }
}
