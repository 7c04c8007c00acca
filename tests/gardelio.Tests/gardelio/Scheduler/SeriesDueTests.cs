using System;
using DevExpress.XtraScheduler;
using DmeScheduler;
using VelviNex.SchedulerNamespace;
using Xunit;

namespace gardelio.Tests.gardelio.Scheduler
{
    /// <summary>When the agent finds a task with a series of runs due, through the tasks file.</summary>
    public class SeriesDueTests
    {
        /// <summary>A defined task that runs daily from three days ago, an hour before now (to the minute).</summary>
        private static ProjectTask DailyTask(out Appointment series)
        {
            var anHourAgo = DateTime.Now.AddHours(-1);
            var start = anHourAgo.Date.AddDays(-3).AddHours(anHourAgo.Hour).AddMinutes(anHourAgo.Minute);
            var task = TasksFileTests.NewTask(5, "/projects/p.dmeproj", start);
            var appointments = AppointmentsStorageHelper.CreateStorage(task.Jobs.XtraSchedulerStorage).Appointments;
            series = appointments.CreateAppointment(AppointmentType.Pattern);
            series.Start = series.End = start;
            series.RecurrenceInfo.Type = RecurrenceType.Daily;
            appointments.Add(series);
            return task;
        }

        private static int DueId(ProjectTask task) => TasksFileTests.Load(TasksFileTests.Save(task)).GetTaskIdToExecute();

        [Fact]
        public void RunOfASeriesIsDueUntilTheAgentHasRunIt()
        {
            var task = DailyTask(out _);
            task.Jobs.LastRun = DateTime.Now.AddHours(-25);
            Assert.Equal(5, DueId(task));

            task.Jobs.LastRun = DateTime.Now.AddMinutes(-30);
            Assert.Equal(-1, DueId(task));
        }

        [Fact]
        public void MovedRunIsDueAtItsNewTimeAndNotAtItsOldOne()
        {
            var task = DailyTask(out var series);
            task.Jobs.LastRun = DateTime.Now.AddHours(-24);
            var today = series.CreateException(AppointmentType.ChangedOccurrence, 3);
            today.Start = DateTime.Now.AddHours(1);
            Assert.Equal(-1, DueId(task));

            today.Start = DateTime.Now.AddMinutes(-10);
            Assert.Equal(5, DueId(task));
        }
    }
}
