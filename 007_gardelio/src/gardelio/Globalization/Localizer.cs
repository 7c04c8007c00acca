using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using VelviNex.SchedulerNamespace;

namespace gardelio.Globalization
{
    /// <summary>
    /// Provides the program's texts from its string resources, for the current UI culture.
    /// </summary>
    public static class Localizer
    {
        public static class Common
        {
            public static string GridColumnCountSummaryText = resManager.GetString("Common.GridColumnCountSummaryText");
        }

        public static class PopUps
        {
            public static class Problem
            {
                public static string Caption = resManager.GetString("PopUps.Problem.Caption");
                public static string Text = resManager.GetString("PopUps.Problem.Text");
            }
        }

        public static class Scheduler
        {
            public static string SelectProjectFileText = resManager.GetString("Scheduler.SelectProjectFileText");
            public static string NotExecutedText = resManager.GetString("Scheduler.NotExecutedText");
            public static string DefineExportSettingsText = resManager.GetString("Scheduler.DefineExportSettingsText");
            public static string NotScheduledText = resManager.GetString("Scheduler.NotScheduledText");
            public static string SchedulerDefinedText = resManager.GetString("Scheduler.SchedulerDefinedText");
        }

        public static class ProjectTask
        {
            /// <summary>The text of each task state, by every name the state has.</summary>
            public static Dictionary<string, string> TaskStates = GetTaskStates();

            private static Dictionary<string, string> GetTaskStates()
            {
                var texts = new Dictionary<string, string>();
                foreach (var name in Enum.GetNames(typeof(TaskStates)))
                    texts[name] = resManager.GetString("ProjectTask.TaskStates." + Enum.Format(typeof(TaskStates), Enum.Parse(typeof(TaskStates), name), "D"));
                return texts;
            }
        }

        // Specifies path to the resources file in this project.
        private const string c_localizationResourcePath = "gardelio.Globalization.Resources.gardelio";

        /// <summary>
        /// Static fields are initialised in the order they appear, but the nested classes are
        /// initialised separately, on first use, after this field is set.
        /// </summary>
        private static ResourceManager resManager = new ResourceManager(c_localizationResourcePath, Assembly.GetExecutingAssembly());
    }
}
