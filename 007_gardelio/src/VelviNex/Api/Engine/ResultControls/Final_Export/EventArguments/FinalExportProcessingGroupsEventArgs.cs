using System;

namespace VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments
{
    /// <summary>The final export starts going through the groups: the stage's name and its number of steps (groups).</summary>
    public class FinalExportProcessingGroupsEventArgs : EventArgs
    {
        public FinalExportProcessingGroupsEventArgs(string stageName, int stepCount)
        {
            StageName = stageName;
            StepCount = stepCount;
        }

        public string StageName { get; }

        public int StepCount { get; }
    }
}
