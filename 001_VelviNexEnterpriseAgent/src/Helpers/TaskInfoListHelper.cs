/*
 * Turns every scheduler record, by position from 0 to RecordCount-1, into a TaskInfo row for
 * display. The row copies the export flags, last run, state and report, formats the start date and
 * time, and builds a short settings summary. Records that use their own scheduler storage show
 * "Scheduler Defined" instead of a date and time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DmeScheduler;
using VelviNexEnterpriseAgent.Entities;

namespace VelviNexEnterpriseAgent.Helpers
{
    public static class TaskInfoListHelper
    {
        public static List<TaskInfo> GetTaskInfoList(AgentScheduler scheduler)
        {
            // The list is pre-sized to the record count, since exactly one row is added per
            // record.
            var taskInfoList = new List<TaskInfo>(scheduler.RecordCount);
            for (int i = 0; i < scheduler.RecordCount; i++)
            {
                var jobs = scheduler[i].Jobs;
                // Settings example: a text source with FileName "C:\in\data.csv" and table
                // "Sheet1" gives "CSV: Sheet1". A null FileName falls back to the SourceDb.Text
                // name, and other source types show their description. "hh:mm tt" is a 12-hour
                // time, so 14:05 shows as "02:05 PM" under "en".
                var taskInfo = new TaskInfo()
                {
                    ProjectFile = jobs.ProjectFileName,
                    StartDate = jobs.XtraSchedulerStorageIsEmpty ? jobs.StartTime.ToString("dd/MM/yyyy") : "Scheduler Defined",
                    StartTime = jobs.XtraSchedulerStorageIsEmpty ? jobs.StartTime.ToString("hh:mm tt") : "Scheduler Defined",
                    LastRun = jobs.LastRun,
                    ExportCleanedData = jobs.ExportCleanedData,
                    ExportFormattedData = jobs.ExportFormattedData,
                    ExportMatchedData = jobs.ExportMatchedData,
                    ExportDataProfile = jobs.ExportDataProfile,
                    ExportSummaryReport = jobs.ExportSummaryReport,
                    // A task whose export target is not set yet has no reader configuration.
                    Settings = jobs.ReaderConfiguration == null ? string.Empty : string.Format("{0}: {1}",
                                jobs.ReaderConfiguration.DataSourceType != gardelio.Data.SourceDb.Text
                                    ? jobs.ReaderConfiguration.DataSourceTypeDescription
                                    : (Path.GetExtension(jobs.ReaderConfiguration.FileName)?.TrimStart('.').ToUpper() ??
                                        gardelio.Data.SourceDb.Text.ToString()), jobs.ReaderConfiguration.TableName),
                    TaskState = jobs.TaskState,
                    ExecutionReport = jobs.ExecutionReport,
                    SchedulerDefined = !jobs.XtraSchedulerStorageIsEmpty,
                    SchedulerStorage = jobs.XtraSchedulerStorage
                };
                taskInfoList.Add(taskInfo);
            }
            return taskInfoList;
        }
    }
}
