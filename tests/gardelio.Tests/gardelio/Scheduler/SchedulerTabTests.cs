using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.Globalization;
using gardelio.Matching.Project;
using VelviNex.SchedulerNamespace;
using VelviNex.SchedulerNamespace.Dialogs;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;
using Calendar = DevExpress.XtraScheduler.SchedulerControl;
using SchedulerControl = VelviNex.SchedulerNamespace.SchedulerControl;

namespace gardelio.Tests.gardelio.Scheduler
{
    /// <summary>
    /// The Scheduler tab driven as the main window drives it: the open project assigned, the
    /// tab's buttons and the calendar's runs opened, with the dialogs they open answered as a user
    /// would; the tasks file it writes read back as the agent reads it.
    /// </summary>
    [Collection("Data")]
    public partial class SchedulerTabTests
    {
        private static ProjectInfo SavedProject()
        {
            var project = new ProjectInfo(null, null, null) { ProjectName = "P" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            project.Save(project.FullProjectFileName);
            return project;
        }

        /// <summary>Runs a test on the tab shown in a window, with its own tasks file and no agent beside it.</summary>
        private static void WithTab(ProjectInfo project, Action<SchedulerControl> test)
        {
            using (var form = new Form { Width = 1000, Height = 600 })
            {
                var tab = new SchedulerControl
                {
                    Dock = DockStyle.Fill, ProjectSaved = true, CurrentProjectInfo = project,
                    TasksFileName = Path.Combine(TempDir(), "ScheduledTasks.xml"), AgentExecutableName = Path.Combine(TempDir(), "VelviNexEnterpriseAgent.exe")
                };
                form.Controls.Add(tab);
                global::gardelio.Export.ExportFormHelper.StaticLookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(form);
                form.Show();
                Application.DoEvents();
                test(tab);
            }
        }

        private static VelviNex.SchedulerNamespace.DmeScheduler Tasks(SchedulerControl tab) =>
            Field<VelviNex.SchedulerNamespace.DmeScheduler>(tab, "_scheduler");

        /// <summary>Picks a task's export target with the export dialog, from the button of its export column.</summary>
        private static void ExportTo(SchedulerControl tab, int task)
        {
            var view = Field<GridView>(tab, "tasksGridView");
            view.FocusedRowHandle = task;
            view.FocusedColumn = Field<GridColumn>(tab, "descriptionGridColumn");
            view.ShowEditor();
            var button = All(tab).OfType<ButtonEdit>().SelectMany(e => All(e).OfType<Button>()).First();
            Run(() => button.PerformClick(), Export.ExportTests.Confirm(d =>
            {
                Export.ExportTests.Target(d, SourceDb.CSV);
                Field<TextEdit>(d, "TableNameTextEdit").Text = "matched";
            }), Export.ExportTests.CsvFile(Path.Combine(TempDir(), "out.csv")));
        }

        /// <summary>A step that fills the schedule dialog (0 once, 1 daily, 2 weekly, 3 monthly) and closes it with OK.</summary>
        private static Func<bool> ScheduleAs(int kind, DateTime start, params DayOfWeek[] days) => On<TaskScheduleDialog>(dialog =>
        {
            Field<RadioGroup>(dialog, "recurrenceRadioGroup").SelectedIndex = kind;
            Field<DateTimePicker>(dialog, "startDatePicker").Value = start.Date;
            Field<DateTimePicker>(dialog, "startTimePicker").Value = start;
            foreach (var checkEdit in Field<CheckEdit[]>(dialog, "weekDayCheckEdits"))
                checkEdit.Checked = days.Contains((DayOfWeek)checkEdit.Tag);
            Click(dialog, "OK");
        });

        /// <summary>A step that answers the question of a recurring run: 0 this run only, 1 the whole series.</summary>
        private static Func<bool> EditType(int choice) => On<EditTypeSelectionDialog>(dialog =>
        {
            Field<RadioGroup>(dialog, "exportTypeRadioGroup").SelectedIndex = choice;
            Click(dialog, "OK");
        });

        /// <summary>A step that checks the text of the open message box and closes it with OK.</summary>
        private static Func<bool> AnswerMessage(string text) => () =>
        {
            var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
            if (box == null || !box.Visible)
                return false;
            Assert.Equal(text, Field<string>(box, "msgbox_text"));
            Post(box, () => Click(box, "OK"));
            return true;
        };

        private static Calendar CalendarOf(SchedulerControl tab) => Field<Calendar>(tab, "calendarSchedulerControl");

        private static DateTime[] Runs(SchedulerControl tab) => CalendarOf(tab).Appointments.Select(a => a.Start).ToArray();

        private static DateTime At(DateTime day, int hour, int minute = 0) => day.Date.AddHours(hour).AddMinutes(minute);

        [Fact]
        public void SavedProjectScheduledDailyIsWrittenToTheTasksFileWhereTheAgentFindsItDue()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    ExportTo(tab, 0);
                    var anHourAgo = DateTime.Now.AddHours(-1);
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(1, At(anHourAgo.AddDays(-3), anHourAgo.Hour, anHourAgo.Minute)));

                    var agent = TasksFileTests.Load(tab.TasksFileName);
                    Assert.Equal(project.FullProjectFileName, agent[0].Jobs.ProjectFileName);
                    Assert.False(agent[0].Jobs.XtraSchedulerStorageIsEmpty);
                    Assert.Equal(agent[0].Jobs.TaskId, agent.GetTaskIdToExecute());
                });
        }

        [Fact]
        public void WeeklyRunsOnTwoDaysAreShownInTheGridAndTheCalendar()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    var monday = DateTime.Today.AddDays(((int)DayOfWeek.Monday - (int)DateTime.Today.DayOfWeek + 6) % 7 + 1);
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(2, At(monday, 9), DayOfWeek.Monday, DayOfWeek.Thursday));

                    var expected = Enumerable.Range(0, 5).SelectMany(w => new[] { At(monday, 9).AddDays(7 * w), At(monday, 9).AddDays(7 * w + 3) })
                        .Where(run => run < DateTime.Today.AddMonths(1)).ToArray();
                    Assert.Equal(expected, Runs(tab));
                    Assert.Equal(project.ProjectName + " (" + Localizer.ProjectTask.TaskStates["TaskDescriptionChanged"] + ")",
                        CalendarOf(tab).Items[0].SubItems[2].Text);

                    var view = Field<GridView>(tab, "tasksGridView");
                    Assert.Equal(monday.ToShortDateString(), view.GetRowCellDisplayText(0, Field<GridColumn>(tab, "executionsDayGridColumn")));
                    Assert.Equal(At(monday, 9).ToShortTimeString(), view.GetRowCellDisplayText(0, Field<GridColumn>(tab, "executionsTimeGridColumn")));
                    Assert.Equal(Localizer.Scheduler.SchedulerDefinedText, view.GetRowCellDisplayText(0, Field<GridColumn>(tab, "stateGridColumn")));
                });
        }

        [Fact]
        public void OneRunOfASeriesIsMovedAndThenTheWholeSeriesChanged()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    var tomorrow = DateTime.Today.AddDays(1);
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(1, At(tomorrow, 10)));

                    var calendar = CalendarOf(tab);
                    Run(() => calendar.ShowEditAppointmentForm(calendar.Appointments[1]), EditType(0), On<TaskScheduleDialog>(dialog =>
                    {
                        Field<DateTimePicker>(dialog, "startTimePicker").Value = At(tomorrow.AddDays(1), 15);
                        Click(dialog, "OK");
                    }));
                    Assert.Equal(new[] { At(tomorrow, 10), At(tomorrow.AddDays(1), 15), At(tomorrow.AddDays(2), 10) }, Runs(tab).Take(3));

                    Run(() => calendar.ShowEditAppointmentForm(calendar.Appointments[0]), EditType(1), ScheduleAs(1, At(tomorrow, 8)));
                    Assert.Equal(new[] { At(tomorrow, 8), At(tomorrow.AddDays(1), 8), At(tomorrow.AddDays(2), 8) }, Runs(tab).Take(3));
                });
        }

        [Fact]
        public void RemovedTaskIsTakenOutOfTheTasksFile()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    Click(tab, "Add task");
                    Field<GridView>(tab, "tasksGridView").FocusedRowHandle = 0;
                    Click(tab, "Remove task");

                    var agent = TasksFileTests.Load(tab.TasksFileName);
                    Assert.Equal(1, agent.RecordCount);
                    Assert.Equal(2, agent[0].Jobs.TaskId);
                });
        }

        [Fact]
        public void RenamedProjectKeepsItsTaskUnderTheNewName()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    ExportTo(tab, 0);
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(1, At(DateTime.Today.AddDays(1), 10)));
                    var renamed = Path.Combine(Path.GetDirectoryName(project.FullProjectFileName), "Renamed" + project.ProjectName + ".dmeproj");

                    tab.ProjectRenamedNotify(project.FullProjectFileName, renamed);

                    Assert.Equal(renamed, TasksFileTests.Load(tab.TasksFileName)[0].Jobs.ProjectFileName);
                    Assert.All(CalendarOf(tab).Appointments, run => Assert.Equal("Renamed" + project.ProjectName, run.Subject));
                    Assert.False(tab.CheckIfProjectIsUsed(project.FullProjectFileName));
                    Assert.True(tab.CheckIfProjectIsUsed(renamed));
                });
        }

        [Fact]
        public void ProjectUsedByATaskIsAskedAboutAndItsTasksGoWithIt()
        {
            using (var removed = SavedProject())
            using (var kept = SavedProject())
                WithTab(removed, tab =>
                {
                    Click(tab, "Add task");
                    tab.CurrentProjectInfo = kept;
                    Click(tab, "Add task");

                    Assert.True(tab.CheckIfProjectIsUsed(removed.FullProjectFileName.ToUpperInvariant()));
                    tab.RemoveProjectFromScheduler(removed.FullProjectFileName);

                    Assert.False(tab.CheckIfProjectIsUsed(removed.FullProjectFileName));
                    Assert.True(tab.CheckIfProjectIsUsed(kept.FullProjectFileName));
                    Assert.Equal(kept.FullProjectFileName, TasksFileTests.Load(tab.TasksFileName).GetTaskById("2").Jobs.ProjectFileName);
                    Assert.Equal(1, TasksFileTests.Load(tab.TasksFileName).RecordCount);
                });
        }

        [Fact]
        public void TaskWithoutAProjectFileIsNotScheduled()
        {
            WithTab(null, tab =>
            {
                Click(tab, "Add task");
                var view = Field<GridView>(tab, "tasksGridView");
                Assert.Equal(Localizer.Scheduler.SelectProjectFileText, view.GetRowCellDisplayText(0, Field<GridColumn>(tab, "projectFileGridColumn")));

                Run(() => Click(tab, "Schedule..."), AnswerMessage(Localizer.Scheduler.SelectProjectFileText));

                Assert.Null(Open<TaskScheduleDialog>());
                Assert.True(Tasks(tab)[0].Jobs.XtraSchedulerStorageIsEmpty);
            });
        }

        [Fact]
        public void TaskWithoutAnExportTargetIsListedByTheAgentButNotRun()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(0, DateTime.Now.AddHours(-1)));

                    var agent = TasksFileTests.Load(tab.TasksFileName);
                    Assert.Equal(string.Empty, VelviNexEnterpriseAgent.Helpers.TaskInfoListHelper.GetTaskInfoList(agent).Single().Settings);
                    Assert.Equal(-1, agent.GetTaskIdToExecute());
                });
        }

        [Fact]
        public void AgentIsStartedWithTheProgramTheTasksFileAndTheDataFoldersOnceATaskCanRun()
        {
            var agent = Path.Combine(TempDir(), "agent" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sh");
            File.WriteAllText(agent, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$0.args\"\n");
            Process.Start("chmod", "+x \"" + agent + "\"").WaitForExit();
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    tab.AgentExecutableName = agent;
                    Click(tab, "Add task");
                    Assert.False(File.Exists(agent + ".args"));

                    ExportTo(tab, 0);
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(0, At(DateTime.Today.AddDays(1), 10)));
                    for (var i = 0; i < 100 && !File.Exists(agent + ".args"); i++)
                        Thread.Sleep(100);

                    Assert.Equal(new[]
                    {
                        Application.ExecutablePath, tab.TasksFileName, Matching.ApplicationSettings.DataPath.TrimEnd('/'),
                        Matching.ApplicationSettings.TempDataPath.TrimEnd('/')
                    }, File.ReadAllLines(agent + ".args"));
                });
        }

        [Fact]
        public void AgentIsBuiltBesideTheProgramWhereTheTabStartsItFrom()
        {
            // The folder the program is started from: 007's build output, beside this test's own.
            var programFolder = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "gardelio.Tests"), "007_gardelio");
            using (var tab = new SchedulerControl())
                Assert.True(File.Exists(Path.Combine(programFolder, Path.GetFileName(tab.AgentExecutableName))), programFolder);
        }

        [Fact]
        public void ProjectWithUnsavedSourcesIsNotTakenByANewTaskUntilSaved()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    tab.DoOnDataSourceListChanged(project, EventArgs.Empty);
                    Click(tab, "Add task");
                    tab.OnProjectSaved(project.FullProjectFileName);
                    Click(tab, "Add task");

                    Assert.Equal(string.Empty, Tasks(tab)[0].Jobs.ProjectFileName);
                    Assert.Equal(project.FullProjectFileName, Tasks(tab)[1].Jobs.ProjectFileName);
                });
        }

        [Fact]
        public void ExportChoiceEditedInTheGridIsSavedAndTheTaskCountsAsNotRun()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    Tasks(tab)[0].Jobs.TaskState = VelviNex.SchedulerNamespace.TaskStates.Finished;

                    Field<GridView>(tab, "tasksGridView").SetRowCellValue(0, Field<GridColumn>(tab, "exportCleanedDataGridColumn"), true);

                    var jobs = TasksFileTests.Load(tab.TasksFileName)[0].Jobs;
                    Assert.True(jobs.ExportCleanedData);
                    Assert.Equal(VelviNex.SchedulerNamespace.TaskStates.TaskDescriptionChanged, jobs.TaskState);
                });
        }

        [Fact]
        public void ExportTargetPickedInItsCellKeepsItsTableNameWhenTheFocusLeavesTheCell()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    ExportTo(tab, 0);
                    // The cell's editor closed with the pick: the cell shows the target, no editor over it.
                    Assert.NotEqual(true, Field<GridView>(tab, "tasksGridView").GridControl.Grid.EditingControl?.Visible);
                    Field<GridView>(tab, "tasksGridView").FocusedColumn = Field<GridColumn>(tab, "exportMatchedDataGridColumn");

                    Assert.Equal("matched", TasksFileTests.Load(tab.TasksFileName)[0].Jobs.ReaderConfiguration.TableName);
                });
        }

        [Fact]
        public void TasksFileRewrittenByATaskRunIsReadOnceItIsWhole()
        {
            var whole = File.ReadAllText(TasksFileTests.Save(TasksFileTests.NewTask(7, "run.dmeproj", DateTime.Now)));
            WithTab(null, tab =>
            {
                tab.SubscribeToEvents();
                // A message box on the way stops the job until the script's time is up.
                Run(() =>
                {
                    File.WriteAllText(tab.TasksFileName, whole.Substring(0, whole.Length / 2));
                    for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 1000;)
                        Application.DoEvents();
                    File.WriteAllText(tab.TasksFileName, whole);
                    for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 5000 && Tasks(tab).RecordCount == 0;)
                        Application.DoEvents();
                });

                Assert.Equal(7, Tasks(tab)[0].Jobs.TaskId);
            });
        }

        [Fact]
        public void TaskScheduledOnceAgainLeavesItsSeries()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    ExportTo(tab, 0);
                    var tomorrow = DateTime.Today.AddDays(1);
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(3, At(tomorrow, 7)));
                    Run(() => Click(tab, "Schedule..."), ScheduleAs(0, At(tomorrow, 11)));

                    var jobs = TasksFileTests.Load(tab.TasksFileName)[0].Jobs;
                    Assert.True(jobs.XtraSchedulerStorageIsEmpty);
                    Assert.Equal(At(tomorrow, 11), jobs.StartTime);
                    Assert.Equal(new[] { At(tomorrow, 11) }, Runs(tab));
                });
        }
    }
}
