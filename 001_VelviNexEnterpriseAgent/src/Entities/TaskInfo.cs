/*
 * Holds one scheduled task's settings and result for display: the project file, the start date and
 * time, the last run, which exports are enabled, and a state. Status turns that state into a small
 * image, and ProjectName is worked out from ProjectFile each time it is read.
 */
using System;
using System.Data;
using VelviNex.SchedulerNamespace;

namespace VelviNexEnterpriseAgent.Entities
{
    public class TaskInfo
    {
        public System.Drawing.Bitmap Status
        {
            get
            {
                // Scheduled, Completed, Failed, Cancelled and Warning each map to an image, and
                // any other state returns null, so callers that show the image must allow for no
                // icon.
                switch (TaskState)
                {
                    case TaskStates.Scheduled:
                        return Properties.Resources.time;
                    case TaskStates.Completed:
                        return Properties.Resources.completed;
                    case TaskStates.Failed:
                        return Properties.Resources.failed;
                    case TaskStates.Cancelled:
                        return Properties.Resources.cancelled;
                    case TaskStates.Warning:
                        return Properties.Resources.warning_16x16;
                    default:
                        return null;
                }
            }
        }
        public string ProjectName
        {
            get
            {
                // For example, a ProjectFile of "C:\jobs\sales.proj" gives "sales", and a null
                // ProjectFile gives null.
                return System.IO.Path.GetFileNameWithoutExtension(ProjectFile);
            }
        }
        /// <summary>
        /// The start date and time are stored as separate, unparsed strings, so nothing here checks
        /// their format.
        /// </summary>
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public DateTime LastRun { get; set; }
        public bool ExportCleanedData { get; set; }
        public bool ExportFormattedData { get; set; }
        public bool ExportMatchedData { get; set; }
        public bool ExportDataProfile { get; set; }
        public bool ExportSummaryReport { get; set; }
        public string Settings { get; set; }
        public TaskStates TaskState { get; set; }
        public string ExecutionReport { get; set; }
        public string ProjectFile { get; set; }
        public bool SchedulerDefined { get; set; }
        public DataTable SchedulerStorage { get; set; }
    }
}
