using System;
using System.Data;
using System.Linq;
using gardelio.Data;
using gardelio.Matching;
using gardelio.Matching.Project;
using VelviNex.SchedulerNamespace;
using VelviNex.SchedulerNamespace.Enums;

namespace DmeScheduler
{
    /// <summary>
    /// One scheduled run of one project: what to run and export, when, where to, and how the last
    /// run went. The project's final-export settings for the run are kept in Project.
    /// </summary>
    public class ProjectTask : IDisposable
    {
        public ProjectTask(TaskJobs jobs)
        {
            Jobs = jobs;
            // No data or temp folder: the project only carries the task's final-export settings.
            Project = new ProjectInfo(null, null, null);
        }

        public TaskJobs Jobs { get; }

        public ProjectInfo Project { get; private set; }

        /// <summary>The final-export settings as stored in the tasks file; Load applies them to Project.</summary>
        public DataTable FinalExportSettinsTable { get; set; }

        /// <summary>
        /// Applies the stored final-export settings to Project. The tasks file loads its tasks
        /// without their project files (loadProjectFile false).
        /// </summary>
        public void Load(bool loadProjectFile)
        {
            if (FinalExportSettinsTable != null)
                Project.FinalExportSettings = FinalExportSettings.FromTable(FinalExportSettinsTable);
        }

        public void Dispose()
        {
            Project?.Dispose();
            Project = null;
        }

        /// <summary>
        /// The task's settings, as the scheduler grid edits them and the tasks file stores them.
        /// </summary>
        public class TaskJobs
        {
            /// <summary>The scheduler grid's columns, by index.</summary>
            public enum FieldNames
            {
                ProjectFileName,
                Description,
                ExecutionsDay,
                ExecutionsTime,
                Recurrence,
                StartOnProjectDetect,
                ExportCleanedData,
                ExportFormattedData,
                ExportMatchedData,
                ExportDataProfile,
                ExportSummaryReport,
                SummaryReportFileName,
                BulkCopy,
                State,
                TaskState,
                LastRun,
                ExecutionReport
            }

            public int TaskId { get; set; }
            public string ProjectFileName { get; set; } = string.Empty;
            public DateTime StartTime { get; set; } = DateTime.Now;
            public bool StartWhenProjectFilesDetected { get; set; }
            public bool ExportCleanedData { get; set; }
            public bool ExportFormattedData { get; set; }
            public bool ExportMatchedData { get; set; }
            public bool ExportDataProfile { get; set; }
            public bool ExportSummaryReport { get; set; }

            /// <summary>Where the exports go: the target's type, file or connection, and table.</summary>
            public ReaderConfiguration ReaderConfiguration { get; set; }

            public TaskStates TaskState { get; set; } = TaskStates.Scheduled;
            public string ExecutionReport { get; set; } = string.Empty;
            public string SummaryReportFileName { get; set; } = string.Empty;
            public bool BulkCopy { get; set; }

            /// <summary>When the task last ran; DateTime.MinValue when it never has.</summary>
            public DateTime LastRun { get; set; } = DateTime.MinValue;

            /// <summary>The task runs again each time this period has passed; zero runs it once.</summary>
            public TimeSpan RecurrencePeriod { get; set; } = TimeSpan.Zero;

            /// <summary>The calendar appointments that start the task, one row per appointment (columns named by AppointmentFields).</summary>
            public DataTable XtraSchedulerStorage { get; set; } = CreateAppointmentsStorage();

            /// <summary>True when no live appointment is stored, so the task starts at StartTime.</summary>
            public bool XtraSchedulerStorageIsEmpty =>
                XtraSchedulerStorage == null || XtraSchedulerStorage.Rows.Cast<DataRow>().All(r => r.RowState == DataRowState.Deleted);

            public bool IsReaderConfigurationDefined()
            {
                return ReaderConfiguration != null && !string.IsNullOrEmpty(ReaderConfiguration.DataSourceTypeDescription);
            }

            /// <summary>A task is defined once it names a project and where to export to.</summary>
            public bool IsDefined()
            {
                return !string.IsNullOrEmpty(ProjectFileName) && IsReaderConfigurationDefined();
            }

            private static DataTable CreateAppointmentsStorage()
            {
                var table = new DataTable("Appointments");
                foreach (AppointmentFields field in Enum.GetValues(typeof(AppointmentFields)))
                    table.Columns.Add(field.ToString(), AppointmentFieldType(field));
                return table;
            }

            private static Type AppointmentFieldType(AppointmentFields field)
            {
                switch (field)
                {
                    case AppointmentFields.AllDay:
                        return typeof(bool);
                    case AppointmentFields.End:
                    case AppointmentFields.Start:
                        return typeof(DateTime);
                    case AppointmentFields.Label:
                    case AppointmentFields.ResourceId:
                    case AppointmentFields.Status:
                    case AppointmentFields.Type:
                        return typeof(int);
                    default:
                        return typeof(string);
                }
            }
        }
    }
}
