using System;
using gardelio.ImportSourcesWizard.ImportStages;

namespace gardelio.ImportSourcesWizard.EventArguments
{
    /// <summary>The state of the current stage of an import.</summary>
    public class NotifyProgressEventArgs : EventArgs
    {
        public NotifyProgressEventArgs(string message, ExecutionResult result, string errorMessage)
        {
            Message = message;
            Result = result;
            ErrorMessage = errorMessage;
        }

        public string Message { get; private set; }

        public ExecutionResult Result { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
