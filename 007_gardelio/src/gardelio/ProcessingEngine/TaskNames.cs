/*
 * Holds the display names of processing tasks such as profiling, export, preview, import and
 * refresh. Being const, each value is copied into calling code at compile time, so changing one
 * requires recompiling its users.
 */
namespace gardelio.ProcessingEngine
{
    public static class TaskNames
    {
        public const string RunProfilingTask = "Running profiling";

        public const string RunMassProfilingTask = "Running mass profiling";

        public const string ExportTask = "Processing export";

        public const string RunPreviewTask = "Running preview";

        public const string PreviewTaskGroup = "Running preview for several data sources";

        public const string ImportMultipleSourcesTask = "Import multiple data sources";

        public const string RefreshDataSourcesTask = "Refreshing project data sources";
    }
}
