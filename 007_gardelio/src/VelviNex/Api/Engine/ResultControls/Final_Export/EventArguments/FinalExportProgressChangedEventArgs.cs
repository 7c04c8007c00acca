using System;

namespace VelviNex.Api.Engine.ResultControls.Final_Export.EventArguments
{
    /// <summary>Items done since the last report; a handler sets Cancelled to stop the final export.</summary>
    public class FinalExportProgressChangedEventArgs : EventArgs
    {
        public FinalExportProgressChangedEventArgs(int processedItemsCount)
        {
            ProcessedItemsCount = processedItemsCount;
        }

        public int ProcessedItemsCount { get; }

        public bool Cancelled { get; set; }
    }
}
