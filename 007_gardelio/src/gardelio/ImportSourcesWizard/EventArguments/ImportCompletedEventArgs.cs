using System;
using System.Collections.Generic;
using gardelio.DataSources.UtilityClasses;

namespace gardelio.ImportSourcesWizard.EventArguments
{
    /// <summary>The end of an import: each table's source or error, in the order of the tables, and whether it was cancelled.</summary>
    public class ImportCompletedEventArgs : EventArgs
    {
        public ImportCompletedEventArgs(List<DataSourceInfoOrError> sourcesOrErrors, bool cancelled)
        {
            SourcesOrErrors = sourcesOrErrors;
            Cancelled = cancelled;
        }

        public List<DataSourceInfoOrError> SourcesOrErrors { get; private set; }

        public bool Cancelled { get; private set; }
    }
}
