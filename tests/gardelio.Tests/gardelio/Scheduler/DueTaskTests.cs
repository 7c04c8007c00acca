using System;
using System.IO;
using DmeScheduler;
using VelviNex.SchedulerNamespace;
using Xunit;

namespace gardelio.Tests.gardelio.Scheduler
{
    public class DueTaskTests
    {
        private static int DueId(params ProjectTask[] tasks) =>
            TasksFileTests.Load(TasksFileTests.Save(tasks)).GetTaskIdToExecute();

        private static ProjectTask Task(int id, double startHoursAgo, double lastRunHoursAgo = double.NaN)
        {
            var task = TasksFileTests.NewTask(id, "/projects/p.dmeproj", DateTime.Now.AddHours(-startHoursAgo));
            if (!double.IsNaN(lastRunHoursAgo))
                task.Jobs.LastRun = DateTime.Now.AddHours(-lastRunHoursAgo);
            return task;
        }

        [Fact]
        public void OnlyAStartPassedSinceTheLastRunIsDue()
        {
            Assert.Equal(-1, DueId(Task(1, -1)));
            Assert.Equal(-1, DueId(Task(2, 2, 1)));
            Assert.Equal(3, DueId(Task(1, -1), Task(2, 2, 1), Task(3, 1)));
        }

        [Fact]
        public void LongestDueTaskRunsFirstAndUndefinedTasksNever()
        {
            var undefined = Task(9, 10);
            undefined.Jobs.ReaderConfiguration = null;
            Assert.Equal(4, DueId(undefined, Task(5, 1), Task(4, 3)));
        }

        [Fact]
        public void RecurringTaskIsDueAgainEachPeriod()
        {
            var recurring = Task(6, 60, 20);
            recurring.Jobs.RecurrencePeriod = TimeSpan.FromDays(1);
            Assert.Equal(6, DueId(recurring));

            recurring.Jobs.LastRun = DateTime.Now.AddHours(-1);
            Assert.Equal(-1, DueId(recurring));
        }

        [Fact]
        public void AppointmentsReplaceTheStartTime()
        {
            var task = Task(7, -5);
            task.Jobs.XtraSchedulerStorage.Rows.Add(false, "", DateTime.Now, 0, "", null, "", 1, DateTime.Now.AddMinutes(-5), 0, "p", 0);
            Assert.Equal(7, DueId(task));
        }

        [Fact]
        public void ChangedTaskRunsAgainAndProjectDetectionFollowsTheFile()
        {
            var changed = Task(8, 2, 1);
            changed.Jobs.TaskState = TaskStates.TaskDescriptionChanged;
            Assert.Equal(8, DueId(changed));

            var project = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dmeproj");
            var detect = TasksFileTests.NewTask(9, project, DateTime.Now.AddDays(1));
            detect.Jobs.StartWhenProjectFilesDetected = true;
            Assert.Equal(-1, DueId(detect));
            File.WriteAllText(project, "");
            Assert.Equal(9, DueId(detect));
            detect.Jobs.LastRun = DateTime.Now.AddMinutes(1);
            Assert.Equal(-1, DueId(detect));
        }
    }
}
