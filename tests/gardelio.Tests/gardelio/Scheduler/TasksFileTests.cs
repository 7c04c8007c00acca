using System;
using System.Data;
using System.IO;
using DmeScheduler;
using gardelio.Data;
using VelviNex.SchedulerNamespace;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Scheduler
{
    public class TasksFileTests
    {
        internal static ProjectTask NewTask(int id, string projectFile, DateTime start)
        {
            var task = new ProjectTask(new ProjectTask.TaskJobs
            {
                TaskId = id,
                ProjectFileName = projectFile,
                StartTime = start,
                ExportMatchedData = true,
                ReaderConfiguration = new ReaderConfiguration
                {
                    DataSourceTypeDescription = nameof(SourceDb.CSV),
                    FileName = Path.Combine(Path.GetTempPath(), "out.csv"),
                    TableName = "matched"
                }
            });
            task.Project.FinalExportSettings.DataSetsToInclude = new[] { true, false };
            return task;
        }

        /// <summary>Saves the tasks to a new tasks file the way the main program does; returns its path.</summary>
        internal static string Save(params ProjectTask[] tasks)
        {
            var file = Path.Combine(TempDir(), "tasks.xml");
            var store = new VelviNex.SchedulerNamespace.DmeScheduler();
            foreach (var task in tasks)
                store.Add(task);
            store.Save(file);
            return file;
        }

        /// <summary>The tasks file as the agent reads it.</summary>
        internal static AgentScheduler Load(string file)
        {
            var scheduler = new AgentScheduler();
            scheduler.Load(file);
            return scheduler;
        }

        [Fact]
        public void SavedTasksLoadBackWithTargetScheduleAndExportSettings()
        {
            var start = new DateTime(2026, 1, 2, 9, 15, 0);
            var task = NewTask(7, "/projects/customers.dmeproj", start);
            task.Jobs.RecurrencePeriod = TimeSpan.FromHours(26);
            task.Jobs.TaskState = TaskStates.FinishedWithWarnings;
            task.Jobs.XtraSchedulerStorage.Rows.Add(false, "d", start.AddHours(1), 0, "", null, "", 1, start, 0, "customers", 0);
            var file = Save(task);

            var loaded = Load(file);
            loaded.Load(file);

            Assert.Equal(1, loaded.RecordCount);
            var jobs = loaded.GetTaskById("7").Jobs;
            Assert.Equal(start, jobs.StartTime);
            Assert.Equal(TimeSpan.FromHours(26), jobs.RecurrencePeriod);
            Assert.Equal(TaskStates.Warning, jobs.TaskState);
            Assert.Equal(DateTime.MinValue, jobs.LastRun);
            Assert.Equal("matched", jobs.ReaderConfiguration.TableName);
            Assert.Equal(SourceDb.CSV, jobs.ReaderConfiguration.DataSourceType);
            Assert.False(jobs.XtraSchedulerStorageIsEmpty);
            Assert.Equal(new[] { true, false }, loaded[0].Project.FinalExportSettings.DataSetsToInclude);
            Assert.Equal("1d 2h 0m", loaded.GetData(0, (int)ProjectTask.TaskJobs.FieldNames.Recurrence));
            Assert.Equal("CSV: matched", loaded.GetData(0, (int)ProjectTask.TaskJobs.FieldNames.Description));
            Assert.True(loaded.CanTaskBeExecuted("7"));
            Assert.False(loaded.CanTaskBeExecuted("8"));
        }
    }
}
