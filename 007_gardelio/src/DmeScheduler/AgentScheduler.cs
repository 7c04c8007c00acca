using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VelviNex.SchedulerNamespace;
using DevExpress.XtraScheduler;

namespace DmeScheduler
{
    /// <summary>
    /// The agent's view of the tasks file: it reloads the file and picks the task that is due.
    /// Load and GetTaskIdToExecute run on different agent threads, so both hold one lock.
    /// </summary>
    public class AgentScheduler : VelviNex.SchedulerNamespace.DmeScheduler
    {
        private readonly object _sync = new object();

        /// <summary>Replaces the tasks with those in the file.</summary>
        public override void Load(string fileName)
        {
            lock (_sync)
            {
                foreach (var task in tasksList)
                    task.Dispose();
                tasksList.Clear();
                base.Load(fileName);
            }
        }

        /// <summary>
        /// The id of the defined task that is due, or -1. A task that starts on project detection
        /// is due when its project file was written after its last run. Any other task is due when
        /// its latest start up to now came after its last run; its starts are those of its calendar
        /// appointments (each occurrence of a series; a single appointment repeated every recurrence
        /// period), or else its start time, repeated every recurrence period. A task
        /// whose description changed counts as not yet run. Of several due tasks, the one due
        /// longest runs first.
        /// </summary>
        public int GetTaskIdToExecute()
        {
            lock (_sync)
            {
                var now = DateTime.Now;
                var due = new List<Tuple<DateTime, int>>();
                foreach (var task in tasksList)
                {
                    var jobs = task.Jobs;
                    if (!jobs.IsDefined())
                        continue;
                    var lastRun = jobs.TaskState == TaskStates.TaskDescriptionChanged ? DateTime.MinValue : jobs.LastRun;
                    DateTime? start;
                    if (jobs.StartWhenProjectFilesDetected)
                        start = File.Exists(jobs.ProjectFileName) ? File.GetLastWriteTime(jobs.ProjectFileName) : (DateTime?)null;
                    else
                        start = LatestStart(jobs, now);
                    if (start.HasValue && start.Value > lastRun)
                        due.Add(Tuple.Create(start.Value, jobs.TaskId));
                }
                return due.Count == 0 ? -1 : due.OrderBy(t => t.Item1).First().Item2;
            }
        }

        private static DateTime? LatestStart(ProjectTask.TaskJobs jobs, DateTime now)
        {
            // A series gives its own starts; a single appointment, and the start time of a task
            // without appointments, repeat every recurrence period.
            var starts = jobs.XtraSchedulerStorageIsEmpty
                ? new[] { Tuple.Create(jobs.StartTime, true) }
                : AppointmentsStorageHelper.CreateStorage(jobs.XtraSchedulerStorage)
                    .GetAppointments(new TimeInterval(DateTime.MinValue, now))
                    .Select(a => Tuple.Create(a.Start, a.Type == AppointmentType.Normal));
            DateTime? latest = null;
            // An appointment without a start (DateTime.MinValue) never starts.
            foreach (var start in starts.Where(s => s.Item1 > DateTime.MinValue && s.Item1 <= now))
            {
                var occurrence = start.Item1;
                if (start.Item2 && jobs.RecurrencePeriod > TimeSpan.Zero)
                    occurrence = occurrence.AddTicks((now - occurrence).Ticks / jobs.RecurrencePeriod.Ticks * jobs.RecurrencePeriod.Ticks);
                if (latest == null || occurrence > latest)
                    latest = occurrence;
            }
            return latest;
        }
    }
}
