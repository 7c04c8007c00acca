namespace VelviNex.SchedulerNamespace.Constants
{
    /// <summary>
    /// The names the Scheduler tab works with: its tasks file (in the scheduled tasks folder), the
    /// Enterprise Agent it starts (installed beside the program), and the files it asks for.
    /// </summary>
    public static class SchedulerConstants
    {
        public const string TasksFileName = "ScheduledTasks.xml";

        public const string AgentExecutableName = "VelviNexEnterpriseAgent.exe";

        public const string ProjectFileFilter = "Project files (*.dmeproj)|*.dmeproj";

        public const string SummaryReportFileFilter = "PDF files (*.pdf)|*.pdf";
    }
}
