using log4net;

namespace VelviNex.Core.Helpers
{
    /// <summary>Writes the user's actions in the UI to a log as info lines.</summary>
    public static class LogHelper
    {
        /// <summary>Logs a click on the named control, e.g. "UI: Click on saveBarButtonItem".</summary>
        public static void Click(ILog log, string controlName)
        {
            UiEvent(log, "Click", controlName);
        }

        /// <summary>Logs that the named form was loaded, e.g. "UI: Load of MainForm".</summary>
        public static void FormLoad(ILog log, string formName)
        {
            log.Info("UI: Load of " + formName);
        }

        /// <summary>
        /// Logs a UI event on a control, e.g. "UI: TextChanged on separatorsTextEdit (new value:','".
        /// The description is written as given.
        /// </summary>
        public static void UiEvent(ILog log, string eventName, string controlDescription)
        {
            log.Info("UI: " + eventName + " on " + controlDescription);
        }
    }
}
