/*
 * Supplies the agent's UI texts from an embedded resource set and sets the thread's culture. Each
 * nested static class holds string fields that are looked up through the shared ResourceManager
 * when that class initializes, using the thread's UI culture at that moment. The fields are never
 * refreshed afterwards. SetCurrentCulture therefore has to run before a nested class is first used
 * for its strings to follow the chosen culture. The culture comes from the caller, else from a
 * per-user registry value, else "en".
 */
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using Microsoft.Win32;

namespace VelviNexEnterpriseAgent.Globalization
{
    /// <summary>
    /// Provides localized strings.
    /// </summary>
    internal static class Localizer
    {
        #region Constants
        /// <summary>
        /// Status-line texts. ExecutingTask, TaskExecutedSuccessfully and TaskExecutedWithError are
        /// used by SchedulerAgent as format strings: the task id goes in as the first argument and,
        /// for errors, the exit code as the second.
        /// </summary>
        public static class Status
        {
            public static string AgentStopped = resManager.GetString("Status.AgentStopped");
            public static string DataLoading = resManager.GetString("Status.DataLoading");
            public static string Idle = resManager.GetString("Status.Idle");
            public static string TaskExecution = resManager.GetString("Status.TaskExecution");
            public static string ExecutingTask = resManager.GetString("Status.ExecutingTask");
            public static string TaskExecutedSuccessfully = resManager.GetString("Status.TaskExecutedSuccessfully");
            public static string TaskExecutedWithError = resManager.GetString("Status.TaskExecutedWithError");
        }

        /// <summary>
        /// Captions and texts for message boxes. AgentBeingRun is shown by Program when a second
        /// instance finds the mutex taken.
        /// </summary>
        public static class PopUps
        {
            public static class CloseAgent
            {
                public static string Caption = resManager.GetString("PopUps.CloseAgent.Caption");
                public static string Text = resManager.GetString("PopUps.CloseAgent.Text");
            }

            public static class CouldntFindFile
            {
                public static string Text = resManager.GetString("PopUps.CouldntFindFile.Text");
            }

            public static class AgentBeingRun
            {
                public static string Caption = resManager.GetString("PopUps.AgentBeingRun.Caption");
                public static string Text = resManager.GetString("PopUps.AgentBeingRun.Text");
            }
        }

        /// <summary>
        /// Column headers for the task list. They line up with the TaskInfo fields that
        /// TaskInfoListHelper fills.
        /// </summary>
        public static class TaskListDialog
        {
            public static class Columns
            {
                public static string ProjectName = resManager.GetString("TaskListDialog.Columns.ProjectName");
                public static string StartDate = resManager.GetString("TaskListDialog.Columns.StartDate");
                public static string StartTime = resManager.GetString("TaskListDialog.Columns.StartTime");
                public static string LastRun = resManager.GetString("TaskListDialog.Columns.LastRun");
                public static string ExportCleanedData = resManager.GetString("TaskListDialog.Columns.ExportCleanedData");
                public static string FinalExport = resManager.GetString("TaskListDialog.Columns.FinalExport");
                public static string ExportMatchedData = resManager.GetString("TaskListDialog.Columns.ExportMatchedData");
                public static string ExportDataProfile = resManager.GetString("TaskListDialog.Columns.ExportDataProfile");
                public static string ExportSummaryReport = resManager.GetString("TaskListDialog.Columns.ExportSummaryReport");
                public static string Settings = resManager.GetString("TaskListDialog.Columns.Settings");
                public static string TaskState = resManager.GetString("TaskListDialog.Columns.TaskState");
                public static string Notes = resManager.GetString("TaskListDialog.Columns.Notes");
                public static string ProjectFile = resManager.GetString("TaskListDialog.Columns.ProjectFile");
            }
        }

        /// <summary>
        /// Texts for the tray icon and its menu.
        /// </summary>
        public static class MainForm
        {
            public static class TrayIcons
            {
                public static string StartText = resManager.GetString("MainForm.TrayIcons.StartText");
                public static string StopText = resManager.GetString("MainForm.TrayIcons.StopText");
                public static string SettingsText = resManager.GetString("MainForm.TrayIcons.SettingsText");
                public static string ExitText = resManager.GetString("MainForm.TrayIcons.ExitText");
                public static string DMEAgentText = resManager.GetString("MainForm.TrayIcons.DMEAgentText");
            }
        }

        // Specifies path to the resources file in this project.  
        private const string c_localizationResourcePath = "VelviNexEnterpriseAgent.Globalization.Resources.VelviNexEnterpriseAgent";

        // Specifies default culture.      
        private const string c_defaultCulture = "en";

        #endregion

        #region Public methods
        /// <summary>
        /// Sets the current culture settings for the thread.
        /// </summary>
        public static void SetCurrentCulture(string culture = null)
        {
            // A null or empty argument falls back to the registry value, and then to "en".
            culture = string.IsNullOrEmpty(culture) ? GetCultureSettings() : culture;
            // An unknown culture name makes CultureInfo throw. The same culture is used for
            // formatting (CurrentCulture) and for resource lookup (CurrentUICulture).
            CultureInfo cultureInfo = new CultureInfo(culture);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns the "Agent Culture" registry value when it is present and non-empty, otherwise
        /// "en".
        /// </summary>
        private static string GetCultureSettings()
        {
            var result = c_defaultCulture;
            // Registry.GetValue returns null when the key itself is missing, hence the ?. call. A
            // missing value under an existing key yields the supplied string.Empty instead.
            var regValue = Registry.GetValue("HKEY_CURRENT_USER\\Software\\GardeLio\\VelviNexEnterprise", "Agent Culture", string.Empty)?.ToString();
            if (!string.IsNullOrEmpty(regValue))
                result = regValue;
            return result;
        }
        /// <summary>
        /// The nested classes read this field even though it is declared after them. Each of them
        /// is a separate type, so Localizer's own static initializer runs before their fields are
        /// read. GetString gives null for a name that is absent from the resources.
        /// </summary>
        private static ResourceManager resManager = new ResourceManager(c_localizationResourcePath, Assembly.GetExecutingAssembly());
        #endregion
    }
}
