using System;
using System.Data;
using System.IO;
using System.Linq;
using VelviNex.Core.Helpers;
using VelviNex.Engine.Tasks;
using gardelio.Data;
using gardelio.Data.FixedWidth;
using gardelio.Globalization;
using gardelio.Helpers;
using gardelio.Matching.Project;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DmeScheduler;
using log4net;
using Application = System.Windows.Forms.Application;

namespace VelviNex.SchedulerNamespace
{
    /// <summary>
    /// Holds the scheduled project tasks. It saves them to an XML file and reloads them, serves
    /// them to a grid by row and column index, and builds appointment rows for the calendar.
    /// </summary>
    public class DmeScheduler : SchedulerAbstract, IDisposable
    {
        public DmeScheduler()
        {
        }

        /// <summary>
        /// Writes each task as one row of the storage table and replaces the file. Exceptions are
        /// logged and rethrown, so the caller learns that saving failed.
        /// </summary>
        public override void Save(string fileName)
        {
            try
            {
                var table = createStorageTable();
                for (int i = 0; i < tasksList.Count; i++)
                {
                    var projectTask = this[i];
                    var newRow = table.NewRow();

                    newRow[TaskStorageFields.TaskId] = projectTask.Jobs.TaskId;
                    newRow[TaskStorageFields.ProjectFileName] = projectTask.Jobs.ProjectFileName;
                    newRow[TaskStorageFields.Start] = projectTask.Jobs.StartTime;
                    newRow[TaskStorageFields.StartWhenProjectFilesDetected] = projectTask.Jobs.StartWhenProjectFilesDetected;
                    newRow[TaskStorageFields.ExportCleanedData] = projectTask.Jobs.ExportCleanedData;
                    newRow[TaskStorageFields.ExportFormattedData] = projectTask.Jobs.ExportFormattedData;
                    newRow[TaskStorageFields.ExportMatchedData] = projectTask.Jobs.ExportMatchedData;
                    newRow[TaskStorageFields.ExportDataProfile] = projectTask.Jobs.ExportDataProfile;
                    newRow[TaskStorageFields.ExportSummaryReport] = projectTask.Jobs.ExportSummaryReport;

                    // The reader settings are stored as a nested table with exactly one row, which
                    // Load reads back as Rows[0]. A task without a reader configuration still
                    // writes an empty row. That row has no data source type, so Load skips the
                    // reader part.
                    var dataset = ProjectInfo.CreateDataSetsTable();
                    var sourceRow = dataset.NewRow();
                    if (projectTask.Jobs.ReaderConfiguration != null)
                        projectTask.Jobs.ReaderConfiguration.WriteToDataRow(sourceRow);
                    dataset.Rows.Add(sourceRow);
                    newRow[TaskStorageFields.Settings] = dataset;

                    newRow[TaskStorageFields.State] = (int)projectTask.Jobs.TaskState;
                    newRow[TaskStorageFields.ExecutionReport] = projectTask.Jobs.ExecutionReport;

                    newRow[TaskStorageFields.SummaryReportFileName] = projectTask.Jobs.SummaryReportFileName;
                    newRow[TaskStorageFields.BulkCopy] = projectTask.Jobs.BulkCopy;
                    newRow[TaskStorageFields.LastRun] = projectTask.Jobs.LastRun;
                    newRow[TaskStorageFields.RecurrencePeriod] = projectTask.Jobs.RecurrencePeriod;
                    // Accepting changes first removes rows marked deleted, so only live
                    // appointments are written with the task.
                    projectTask?.Jobs?.XtraSchedulerStorage?.AcceptChanges();
                    newRow[TaskStorageFields.XtraSchedulerStorage] = projectTask.Jobs.XtraSchedulerStorage;
                    newRow[TaskStorageFields.FinalExportSettings] = projectTask.Project.FinalExportSettings.ToTable();
                    table.Rows.Add(newRow);
                }
                // FileMode.Create truncates an existing file, so the saved schedule replaces the
                // old one instead of merging with it.
                using (var ms = new MemoryStream())
                {
                    table.WriteXml(ms);
                    using (var fs = new FileStream(fileName, FileMode.Create))
                    {
                        ms.WriteTo(fs);
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds tasks from XML written by Save. If the file is missing, nothing is added and no
        /// loaded event is raised. Every column is optional, and a DBNull value keeps the TaskJobs
        /// default.
        /// </summary>
        public override void Load(string fileName)
        {
            var table = createStorageTable();
            if (File.Exists(fileName))
            {
                try
                {
                    table.ReadXml(fileName);

                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        var row = table.Rows[i];
                        // The task is added before its fields are set. If a row throws, earlier
                        // tasks and this partly filled one stay in the list, and the remaining
                        // rows are not read.
                        var projectTask = new ProjectTask(new ProjectTask.TaskJobs());
                        Add(projectTask);
                      
                        if (row[TaskStorageFields.TaskId] != DBNull.Value)
                            projectTask.Jobs.TaskId = (int)row[TaskStorageFields.TaskId];
                        if (row[TaskStorageFields.ProjectFileName] != DBNull.Value)
                            projectTask.Jobs.ProjectFileName = (string)row[TaskStorageFields.ProjectFileName];
                        if (row[TaskStorageFields.Start] != DBNull.Value)
                            projectTask.Jobs.StartTime = (DateTime)row[TaskStorageFields.Start];
                        if (row[TaskStorageFields.StartWhenProjectFilesDetected] != DBNull.Value)
                            projectTask.Jobs.StartWhenProjectFilesDetected = (bool)row[TaskStorageFields.StartWhenProjectFilesDetected];
                        if (row[TaskStorageFields.ExportCleanedData] != DBNull.Value)
                            projectTask.Jobs.ExportCleanedData = (bool)row[TaskStorageFields.ExportCleanedData];
                        if (row[TaskStorageFields.ExportFormattedData] != DBNull.Value)
                            projectTask.Jobs.ExportFormattedData = (bool)row[TaskStorageFields.ExportFormattedData];
                        if (row[TaskStorageFields.ExportMatchedData] != DBNull.Value)
                            projectTask.Jobs.ExportMatchedData = (bool)row[TaskStorageFields.ExportMatchedData];
                        if (row[TaskStorageFields.ExportDataProfile] != DBNull.Value)
                            projectTask.Jobs.ExportDataProfile = (bool)row[TaskStorageFields.ExportDataProfile];
                        if (row[TaskStorageFields.ExportSummaryReport] != DBNull.Value)
                            projectTask.Jobs.ExportSummaryReport = (bool)row[TaskStorageFields.ExportSummaryReport];
                        if (row[TaskStorageFields.Settings] != DBNull.Value)
                        {
                            // Only the first row of the nested settings table is used, matching
                            // the single row Save writes.
                            var sourceRow = ((DataTable)row[TaskStorageFields.Settings]).Rows[0];
                            if (sourceRow[DataSourceFieldNames.DataSourceType] != DBNull.Value)
                            {
                                var dataSourceTypeDescription = (string)sourceRow[DataSourceFieldNames.DataSourceType];
                                var sourceType = SourceDbHelper.GetDbTypeFromTypeIdentification(dataSourceTypeDescription);
                                IReader reader;
                                // A file source needs its file name to build the reader, and other
                                // types need only the type description. In both cases the reader's
                                // own configuration is then filled from the stored row.
                                if (sourceType == SourceDb.File)
                                {
                                    var config = new ReaderConfiguration(sourceRow);
                                    reader = new FixedWidthFile(config.FileName);
                                }
                                else
                                {
                                    reader = IReaderHelper.CreateReader(new ReaderConfiguration
                                    {
                                        DataSourceTypeDescription = dataSourceTypeDescription
                                    });
                                }
                                projectTask.Jobs.ReaderConfiguration = reader.GetConfiguration();
                                projectTask.Jobs.ReaderConfiguration.LoadFromDataRow(sourceRow);
                            }
                        }

                        // The state is stored as its int value and cast back to the enum.
                        if (row[TaskStorageFields.State] != DBNull.Value)
                            projectTask.Jobs.TaskState = (TaskStates)row[TaskStorageFields.State];

                        if (row[TaskStorageFields.ExecutionReport] != DBNull.Value)
                            projectTask.Jobs.ExecutionReport = (string)row[TaskStorageFields.ExecutionReport];
                        if (row[TaskStorageFields.SummaryReportFileName] != DBNull.Value)
                            projectTask.Jobs.SummaryReportFileName = (string)row[TaskStorageFields.SummaryReportFileName];
                        if (row[TaskStorageFields.BulkCopy] != DBNull.Value)
                            projectTask.Jobs.BulkCopy = (bool)row[TaskStorageFields.BulkCopy];
                        if (row[TaskStorageFields.LastRun] != DBNull.Value)
                            projectTask.Jobs.LastRun = (DateTime)row[TaskStorageFields.LastRun];
                        if (row[TaskStorageFields.RecurrencePeriod] != DBNull.Value)
                            projectTask.Jobs.RecurrencePeriod = (TimeSpan)row[TaskStorageFields.RecurrencePeriod];
                        if (row[TaskStorageFields.XtraSchedulerStorage] != DBNull.Value)
                            projectTask.Jobs.XtraSchedulerStorage = (DataTable)row[TaskStorageFields.XtraSchedulerStorage];

                        // Files without this column are accepted, so the column's presence is
                        // checked before it is read.
                        if (row.Table.Columns.Contains(TaskStorageFields.FinalExportSettings)
                            && row[TaskStorageFields.FinalExportSettings] != DBNull.Value)
                            projectTask.FinalExportSettinsTable = (DataTable)row[TaskStorageFields.FinalExportSettings];
                        projectTask.Load(false);
                    }

                    // Raised only when every row loaded without an exception. On failure the user
                    // sees a message and the event is not raised.
                    DoOnSchedulerLoaded();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    XtraMessageBox.Show(Localizer.PopUps.Problem.Text + ": " + ex.Message);
                }
            }
        }  
        /// <summary>
        /// Marks the task at this row as changed. rowIndex must be a valid task index.
        /// </summary>
        public void SetTaskChangedState(int rowIndex)
        {
            this[rowIndex].Jobs.TaskState = TaskStates.TaskDescriptionChanged;
        }
        /// <summary>
        /// Merges the stored appointments of all tasks into one calendar table and tags each row
        /// with its task's state in TaskStatus. A task with no live stored appointment, but with a
        /// defined job, gets one appointment built from its start time instead.
        /// </summary>
        public DataTable CreateAppointmentsTable()
        {
            var table = new DataTable("Appointments");
            #region Appointments columns
            DataColumn column;
            column = new DataColumn("AllDay", typeof(bool), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Description", typeof(string), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("End", typeof(DateTime), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Label", typeof(int), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Location", typeof(string), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("RecurrenceInfo", typeof(string), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("ReminderInfo", typeof(string), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("ResourceId", typeof(int), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Start", typeof(DateTime), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Status", typeof(int), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Subject", typeof(string), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("Type", typeof(int), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("TaskStatus", typeof(int), string.Empty, MappingType.Element);
            table.Columns.Add(column);
            #endregion


            foreach (var projectTask in tasksList)
            {
                bool findAppointments = false;

                // Every task must carry a non-null XtraSchedulerStorage at this point.
                if (projectTask.Jobs.XtraSchedulerStorage.Rows.Count > 0)
                {

                    foreach (DataRow row in projectTask.Jobs.XtraSchedulerStorage.Rows)
                    {
                        // Reading values from a deleted row throws, and such rows stand for
                        // removed appointments anyway.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            var newRow = table.NewRow();
                            newRow["AllDay"] = row["AllDay"];
                            newRow["Description"] = row["Description"];
                            newRow["End"] = row["End"];
                            newRow["Label"] = row["Label"];
                            newRow["Location"] = row["Location"];
                            newRow["RecurrenceInfo"] = row["RecurrenceInfo"];
                            newRow["ReminderInfo"] = row["ReminderInfo"];
                            newRow["ResourceId"] = row["ResourceId"];
                            newRow["Start"] = row["Start"];
                            newRow["Status"] = row["Status"];
                            newRow["Subject"] = row["Subject"];
                            newRow["Type"] = row["Type"];
                            newRow["TaskStatus"] = (int)projectTask.Jobs.TaskState;
                            table.Rows.Add(newRow);
                            findAppointments = true;

                        }
                    }
                }
                // Also reached when the storage has rows but all of them are deleted.
                if (!findAppointments)
                {
                    if (projectTask.Jobs.IsDefined())
                    {
                        var newRow = table.NewRow();
                        newRow["AllDay"] = false;
                        // This reads ReaderConfiguration.TableName, so a defined task is expected
                        // to have a reader configuration.
                        newRow["Description"] = Path.GetFileNameWithoutExtension(projectTask.Jobs.ProjectFileName) + ", DataSourceType, " + projectTask.Jobs.ReaderConfiguration.TableName;
                        // End equals Start, so the appointment has zero length.
                        newRow["End"] = (projectTask.Jobs.StartTime);
                        newRow["Label"] = 0;
                        newRow["Location"] = string.Empty;
                        newRow["RecurrenceInfo"] = DBNull.Value;
                        newRow["ReminderInfo"] = string.Empty;
                        newRow["ResourceId"] = 1;
                        newRow["Start"] = (projectTask.Jobs.StartTime);
                        newRow["Status"] = 0;
                        newRow["Subject"] = Path.GetFileNameWithoutExtension(projectTask.Jobs.ProjectFileName);
                        newRow["Type"] = AppointmentType.Normal;
                        newRow["TaskStatus"] = (int)projectTask.Jobs.TaskState;
                        table.Rows.Add(newRow);
                    }
                }

            }
            return table;
        }

        public event Action OnSchedulerLoaded;
        void DoOnSchedulerLoaded()
        {
            OnSchedulerLoaded?.Invoke();
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(DmeScheduler));

        public void ResetSummaryReportFileNameIfNeeded(int rowIndex, int colIndex)
        {
            // Only edits to the project file, description or summary-export column count. The name
            // is cleared only for tasks whose source is not file based. Tasks without a reader
            // configuration are left as they are.
            if (new[] { (int)ProjectTask.TaskJobs.FieldNames.ProjectFileName, (int)ProjectTask.TaskJobs.FieldNames.Description, (int)ProjectTask.TaskJobs.FieldNames.ExportSummaryReport }.Contains(colIndex))
            {
                var taskJobs = this[rowIndex]?.Jobs;
                if (taskJobs != null && taskJobs.ReaderConfiguration != null && !taskJobs.ReaderConfiguration.IsFileBased)
                {
                    taskJobs.SummaryReportFileName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Get data.
        /// </summary>
        public override object GetData(int rowIndex, int colIndex)
        {
            // The column index is read as a TaskJobs.FieldNames value, and columns not listed
            // return null.
            switch ((ProjectTask.TaskJobs.FieldNames)colIndex)
            {
                case ProjectTask.TaskJobs.FieldNames.ProjectFileName:
                    var projectFileName = this[rowIndex].Jobs.ProjectFileName;
                    return string.IsNullOrEmpty(projectFileName) ? Localizer.Scheduler.SelectProjectFileText : projectFileName;
                case ProjectTask.TaskJobs.FieldNames.ExecutionsDay:
                    {
                        // DateTime.MaxValue means no single start day applies, because the task
                        // starts on project file detection or has its own calendar appointments.
                        if (this[rowIndex].Jobs.StartWhenProjectFilesDetected)
                            return DateTime.MaxValue;
                        if (!this[rowIndex].Jobs.XtraSchedulerStorageIsEmpty)
                            return DateTime.MaxValue;

                        return this[rowIndex].Jobs.StartTime.Date;
                    }
                case ProjectTask.TaskJobs.FieldNames.ExecutionsTime:
                    {
                        if (this[rowIndex].Jobs.StartWhenProjectFilesDetected)
                            return DateTime.MaxValue;
                        if (!this[rowIndex].Jobs.XtraSchedulerStorageIsEmpty)
                            return DateTime.MaxValue;

                        // Formats the time of day and parses it back, which yields today's date
                        // with that time. For example, a start at 14:30 gives today at 14:30:00.
                        return Convert.ToDateTime(this[rowIndex].Jobs.StartTime.Subtract(this[rowIndex].Jobs.StartTime.Date).ToString());
                    }
                case ProjectTask.TaskJobs.FieldNames.LastRun:
                    {
                        var lastRun = this[rowIndex].Jobs.LastRun;

                        // MinValue means the task has never run.
                        return lastRun != DateTime.MinValue ? lastRun.ToShortDateString() + " " + lastRun.ToLongTimeString() : Localizer.Scheduler.NotExecutedText;
                    }
                case ProjectTask.TaskJobs.FieldNames.Recurrence:
                    {
                        var period = this[rowIndex].Jobs.RecurrencePeriod;

                        // Hours and minutes are components, not totals, and seconds are dropped.
                        // For example, 1 day 2.5 hours shows as "1d 2h 30m".
                        return period.Days + "d " + period.Hours + "h " + period.Minutes + "m";
                    }
                case ProjectTask.TaskJobs.FieldNames.StartOnProjectDetect:
                    return this[rowIndex].Jobs.StartWhenProjectFilesDetected;
                case ProjectTask.TaskJobs.FieldNames.ExportCleanedData:
                    return this[rowIndex].Jobs.ExportCleanedData;
                case ProjectTask.TaskJobs.FieldNames.ExportFormattedData:
                    return this[rowIndex].Jobs.ExportFormattedData;
                case ProjectTask.TaskJobs.FieldNames.ExportMatchedData:
                    return this[rowIndex].Jobs.ExportMatchedData;
                case ProjectTask.TaskJobs.FieldNames.ExportDataProfile:
                    return this[rowIndex].Jobs.ExportDataProfile;
                case ProjectTask.TaskJobs.FieldNames.ExportSummaryReport:
                    return this[rowIndex].Jobs.ExportSummaryReport;
                case ProjectTask.TaskJobs.FieldNames.Description:
                    {
                        var row = this[rowIndex].Jobs.ReaderConfiguration;


                        if (row != null)
                        {
                            // Text files show their extension upper-cased without the dot, so
                            // "data.csv" gives "CSV". A file without an extension gives an empty
                            // type. Only a null file name falls back to the enum name.
                            var dataSourceType = row.DataSourceType != SourceDb.TextFile
                                ? row.DataSourceTypeDescription
                                : Path.GetExtension(row.FileName)?.TrimStart('.').ToUpper() ?? SourceDb.TextFile.ToString();

                            return dataSourceType + ": " + row.TableName;
                        }

                        // Shown while the task has no reader configuration.
                        return Localizer.Scheduler.DefineExportSettingsText;
                    }
                case ProjectTask.TaskJobs.FieldNames.State:
                    {
                        if (this[rowIndex].Jobs.XtraSchedulerStorageIsEmpty)
                            return Localizer.Scheduler.NotScheduledText;
                        return Localizer.Scheduler.SchedulerDefinedText;
                    }
                case ProjectTask.TaskJobs.FieldNames.TaskState:
                    {
                        var taskStates = Localizer.ProjectTask.TaskStates;
                        var taskState = this[rowIndex].Jobs.TaskState.ToString();

                        // Falls back to the enum name when no localized text exists for the state.
                        return taskStates.ContainsKey(taskState) ? taskStates[taskState] : taskState;
                    }
                case ProjectTask.TaskJobs.FieldNames.ExecutionReport:
                    return this[rowIndex].Jobs.ExecutionReport;
                case ProjectTask.TaskJobs.FieldNames.SummaryReportFileName:
                    return this[rowIndex].Jobs.SummaryReportFileName;
                case ProjectTask.TaskJobs.FieldNames.BulkCopy:
                    return this[rowIndex].Jobs.BulkCopy;
            }

            return null;
        }
        /// <summary>
        /// Set data.
        /// </summary>
        public override void SetData(object obj, int rowIndex, int colIndex)
        {
            // Writes an edited grid cell back to its task. Columns not listed here are ignored.
            switch ((ProjectTask.TaskJobs.FieldNames)colIndex)
            {
                case ProjectTask.TaskJobs.FieldNames.ProjectFileName:
                    this[rowIndex].Jobs.ProjectFileName = Convert.ToString(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExecutionsDay:
                    {
                        // Takes the day from the value and keeps the current time of day. Picking
                        // a new day for a 09:15 start keeps 09:15.
                        var day = convertToDateTime(obj);
                        var time = DateTimeHelper.TimePartOnly(this[rowIndex].Jobs.StartTime);

                        this[rowIndex].Jobs.StartTime = day.Date.Add(time);

                    }
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExecutionsTime:

                    {
                        // Takes the time of day from the value and keeps the current start day.
                        var day = convertToDateTime(obj);
                        var time = DateTimeHelper.TimePartOnly(day);

                        this[rowIndex].Jobs.StartTime = this[rowIndex].Jobs.StartTime.Date.Add(time);
                    }
                    break;
                case ProjectTask.TaskJobs.FieldNames.StartOnProjectDetect:
                    this[rowIndex].Jobs.StartWhenProjectFilesDetected = Convert.ToBoolean(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExportCleanedData:
                    this[rowIndex].Jobs.ExportCleanedData = Convert.ToBoolean(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExportFormattedData:
                    this[rowIndex].Jobs.ExportFormattedData = Convert.ToBoolean(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExportMatchedData:
                    this[rowIndex].Jobs.ExportMatchedData = Convert.ToBoolean(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExportDataProfile:
                    this[rowIndex].Jobs.ExportDataProfile = Convert.ToBoolean(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.ExportSummaryReport:
                    this[rowIndex].Jobs.ExportSummaryReport = Convert.ToBoolean(obj);
                    break;
                case ProjectTask.TaskJobs.FieldNames.Description:
                    {
                        // Requires an existing reader configuration. The value becomes the table
                        // name that Description shows.
                        this[rowIndex].Jobs.ReaderConfiguration.TableName = Convert.ToString(obj);
                    }
                    break;
            }
        }
        #region [IDisposable implementation]
        /// <summary>
        /// Disposes every task and sets the list to null. A second call then does nothing, but
        /// members that use the list must not be called after disposal.
        /// </summary>
        public void Dispose()
        {
            if (tasksList != null)
            {
                for (int i = 0; i < tasksList.Count; i++)
                    tasksList[i].Dispose();
                tasksList.Clear();
                tasksList = null;
            }
        }
        #endregion [IDisposable implementation]

    }
}
