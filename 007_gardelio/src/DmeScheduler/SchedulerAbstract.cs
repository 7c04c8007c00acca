using System;
using System.Collections.Generic;
using System.Data;
using gardelio.XtraGridHelper;

namespace DmeScheduler
{
    /// <summary>
    /// The scheduled tasks as a list, served to a grid by row and column (one column per
    /// ProjectTask.TaskJobs.FieldNames value); the derived classes save and load them and say what
    /// each grid cell shows.
    /// </summary>
    public abstract class SchedulerAbstract : IContainer2CoordsMapper
    {
        protected List<ProjectTask> tasksList = new List<ProjectTask>();

        public ProjectTask this[int index] => tasksList[index];

        public int RecordCount => tasksList?.Count ?? 0;

        public int ColumnCount => Enum.GetValues(typeof(ProjectTask.TaskJobs.FieldNames)).Length;

        public string GetColumnName(int colIndex)
        {
            return ((ProjectTask.TaskJobs.FieldNames)colIndex).ToString();
        }

        public void Add(ProjectTask task)
        {
            tasksList.Add(task);
        }

        /// <summary>Takes the task at that index out of the list (the caller disposes it).</summary>
        public void RemoveAt(int index)
        {
            tasksList.RemoveAt(index);
        }

        /// <summary>The task with this id (TaskId as text), or null.</summary>
        public ProjectTask GetTaskById(string taskId)
        {
            return tasksList?.Find(t => t.Jobs.TaskId.ToString() == taskId);
        }

        /// <summary>Whether the task with this id exists and says what to run and where to export.</summary>
        public bool CanTaskBeExecuted(string taskId)
        {
            var task = GetTaskById(taskId);
            return task != null && task.Jobs.IsDefined();
        }

        public abstract void Save(string fileName);

        public abstract void Load(string fileName);

        public abstract object GetData(int rowIndex, int colIndex);

        public abstract void SetData(object obj, int rowIndex, int colIndex);

        /// <summary>The empty table the tasks file is written from and read into.</summary>
        protected DataTable createStorageTable()
        {
            var table = new DataTable("Tasks");
            table.Columns.Add(TaskStorageFields.TaskId, typeof(int));
            table.Columns.Add(TaskStorageFields.ProjectFileName, typeof(string));
            table.Columns.Add(TaskStorageFields.Start, typeof(DateTime));
            table.Columns.Add(TaskStorageFields.StartWhenProjectFilesDetected, typeof(bool));
            table.Columns.Add(TaskStorageFields.ExportCleanedData, typeof(bool));
            table.Columns.Add(TaskStorageFields.ExportFormattedData, typeof(bool));
            table.Columns.Add(TaskStorageFields.ExportMatchedData, typeof(bool));
            table.Columns.Add(TaskStorageFields.ExportDataProfile, typeof(bool));
            table.Columns.Add(TaskStorageFields.ExportSummaryReport, typeof(bool));
            table.Columns.Add(TaskStorageFields.Settings, typeof(DataTable));
            table.Columns.Add(TaskStorageFields.State, typeof(int));
            table.Columns.Add(TaskStorageFields.ExecutionReport, typeof(string));
            table.Columns.Add(TaskStorageFields.SummaryReportFileName, typeof(string));
            table.Columns.Add(TaskStorageFields.BulkCopy, typeof(bool));
            table.Columns.Add(TaskStorageFields.LastRun, typeof(DateTime));
            table.Columns.Add(TaskStorageFields.RecurrencePeriod, typeof(TimeSpan));
            table.Columns.Add(TaskStorageFields.XtraSchedulerStorage, typeof(DataTable));
            table.Columns.Add(TaskStorageFields.FinalExportSettings, typeof(DataTable));
            return table;
        }

        /// <summary>A grid value as a date.</summary>
        protected DateTime convertToDateTime(object obj)
        {
            return Convert.ToDateTime(obj);
        }
    }
}
