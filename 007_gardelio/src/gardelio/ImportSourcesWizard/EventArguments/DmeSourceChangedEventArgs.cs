using System;
using gardelio.Data;

namespace gardelio.ImportSourcesWizard.EventArguments
{
    /// <summary>A source type chosen in the import wizard, and the one chosen before.</summary>
    public class DmeSourceChangedEventArgs : EventArgs
    {
        public DmeSourceChangedEventArgs(SourceDb? sourceType, SourceDb? previousSourceType)
        {
            SourceType = sourceType;
            PreviousSourceType = previousSourceType;
        }

        public SourceDb? SourceType { get; private set; }

        public SourceDb? PreviousSourceType { get; private set; }
    }
}
