using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraScheduler;
using DmeScheduler;
using gardelio.Globalization;
using gardelio.Matching.Project;
using gardelio.SchedulerNamespace.Enums;
using gardelio.XtraGridHelper;
using log4net;
using VelviNex.SchedulerNamespace.Constants;
using VelviNex.SchedulerNamespace.Dialogs;
using VelviNex.SchedulerNamespace.Enums;
using VelviNex.SchedulerNamespace.Utilities.FileUtilities;
using ApplicationSettings = gardelio.Matching.ApplicationSettings;
using FieldNames = DmeScheduler.ProjectTask.TaskJobs.FieldNames;
using Paths = gardelio.App.Paths;

namespace VelviNex.SchedulerNamespace
{
    /// <summary>
    /// The Scheduler tab: the tasks that run saved projects unattended, kept in the tasks file the
    /// Enterprise Agent reads. A task names a project file, what to export, and when it runs: once,
    /// on its day at its time, or as a series (daily, weekly or monthly). The grid edits the tasks;
    /// the calendar below lists their runs of the coming month with each task's state. Every change
    /// is saved to the tasks file at once, and the agent is started with the file when a task can run.
    /// </summary>
    public partial class SchedulerControl : XtraUserControl
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SchedulerControl));

        /// <summary>How far ahead the grid looks for the next run of a series.</summary>
        private const int NextRunYears = 10;

        private DmeScheduler _scheduler;
        private DateTime _savedWriteTime;
        private FileSystemWatcher _tasksFileWatcher;
        private Task _agent;
        private readonly Dictionary<int, DateTime?> _nextRuns = new Dictionary<int, DateTime?>();

        public SchedulerControl()
        {
            InitializeComponent();
            TasksFileName = Path.Combine(Paths.ScheduledTasks, SchedulerConstants.TasksFileName);
            AgentExecutableName = Path.Combine(Application.StartupPath, SchedulerConstants.AgentExecutableName);
        }

        /// <summary>The tasks file the tab edits and the agent reads.</summary>
        [Browsable(false)]
        public string TasksFileName { get; set; }

        /// <summary>The Enterprise Agent the tab starts with the tasks file (installed beside the program).</summary>
        [Browsable(false)]
        public string AgentExecutableName { get; set; }

        /// <summary>The open project, or null; a new task takes its file while it is saved.</summary>
        [Browsable(false)]
        public ProjectInfo CurrentProjectInfo { get; set; }

        /// <summary>
        /// False while the open project has changes that are not saved (its sources changed): a
        /// scheduled run reads the saved file.
        /// </summary>
        public bool ProjectSaved { get; set; }

        /// <summary>The tasks, read from the tasks file when first needed.</summary>
        private DmeScheduler Scheduler
        {
            get
            {
                if (_scheduler == null)
                {
                    _scheduler = new DmeScheduler();
                    _scheduler.Load(TasksFileName);
                    _savedWriteTime = File.Exists(TasksFileName) ? File.GetLastWriteTimeUtc(TasksFileName) : DateTime.MinValue;
                }
                return _scheduler;
            }
        }

        /// <summary>The index of the task of the focused row, or -1.</summary>
        private int FocusedTaskIndex =>
            tasksGridView.FocusedRowHandle >= 0 ? tasksGridView.GetDataSourceRowIndex(tasksGridView.FocusedRowHandle) : -1;

        /// <summary>Handler of the open project's DataSourceListChanged: its sources changed and are not saved yet.</summary>
        public void DoOnDataSourceListChanged(object sender, EventArgs e)
        {
            ProjectSaved = false;
        }

        /// <summary>Whether a task runs that project file.</summary>
        public bool CheckIfProjectIsUsed(string projectFileName)
        {
            return Enumerable.Range(0, Scheduler.RecordCount)
                .Any(i => ProjectFileUtility.IsSameFile(Scheduler[i].Jobs.ProjectFileName, projectFileName));
        }

        /// <summary>Takes out the tasks that run that project file (the project is being removed).</summary>
        public void RemoveProjectFromScheduler(string projectFileName)
        {
            for (var i = Scheduler.RecordCount - 1; i >= 0; i--)
            {
                if (!ProjectFileUtility.IsSameFile(Scheduler[i].Jobs.ProjectFileName, projectFileName))
                    continue;
                var task = Scheduler[i];
                Scheduler.RemoveAt(i);
                task.Dispose();
            }
            SaveTasks();
            RefreshTasks();
        }

        /// <summary>The open project was saved to that file (while the tab is shown).</summary>
        public void OnProjectSaved(string projectFileName)
        {
            ProjectSaved = true;
            Log.Info("Project \"" + projectFileName + "\" saved.");
            RefreshTasks();
        }

        /// <summary>The tasks of a renamed project run it under its new file name.</summary>
        public void ProjectRenamedNotify(string oldProjectFileName, string newProjectFileName)
        {
            for (var i = 0; i < Scheduler.RecordCount; i++)
            {
                if (!ProjectFileUtility.IsSameFile(Scheduler[i].Jobs.ProjectFileName, oldProjectFileName))
                    continue;
                Scheduler[i].Jobs.ProjectFileName = newProjectFileName;
                DescribeAppointments(i);
            }
            SaveTasks();
            RefreshTasks();
        }

        /// <summary>Follows the tasks file: the agent's runs write their results (state, last run, report) into it.</summary>
        public void SubscribeToEvents()
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(TasksFileName));
            Directory.CreateDirectory(directory);
            _tasksFileWatcher = new FileSystemWatcher(directory, Path.GetFileName(TasksFileName))
            {
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName
            };
            _tasksFileWatcher.Changed += TasksFileWatcher_Changed;
            _tasksFileWatcher.Created += TasksFileWatcher_Changed;
            _tasksFileWatcher.EnableRaisingEvents = true;
        }

        private void TasksFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)ReloadIfChangedElsewhere);
        }

        /// <summary>Reads the tasks file again when it was written by other than this tab.</summary>
        private void ReloadIfChangedElsewhere()
        {
            if (!File.Exists(TasksFileName) || File.GetLastWriteTimeUtc(TasksFileName) == _savedWriteTime)
                return;
            // A file still being written is left until its next change, the last of which makes it whole.
            try
            {
                new System.Xml.XmlDocument().Load(TasksFileName);
            }
            catch (Exception ex) when (ex is System.Xml.XmlException || ex is IOException)
            {
                return;
            }
            tasksGridView.CloseEditor();
            _scheduler?.Dispose();
            _scheduler = null;
            RefreshTasks();
        }

        private void SchedulerControl_Load(object sender, EventArgs e)
        {
            RefreshTasks();
        }

        /// <summary>Shows the tasks again in the grid and their runs in the calendar.</summary>
        private void RefreshTasks()
        {
            var focused = FocusedTaskIndex;
            tasksGridControl.DataSource = new VirtualListDynamic(Scheduler);
            if (focused >= 0 && focused < Scheduler.RecordCount)
                tasksGridView.FocusedRowHandle = tasksGridView.GetRowHandle(focused);
            RefreshView();
        }

        /// <summary>Shows the tasks' changed values: the grid's cells and the calendar.</summary>
        private void RefreshView()
        {
            _nextRuns.Clear();
            tasksGridControl.Invalidate(true);
            calendarSchedulerControl.Start = DateTime.Today;
            calendarSchedulerControl.Storage = AppointmentsStorageHelper.CreateStorage(Scheduler.CreateAppointmentsTable());
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            removeTaskSimpleButton.Enabled = scheduleSimpleButton.Enabled = FocusedTaskIndex >= 0;
        }

        /// <summary>
        /// Writes the tasks file, then starts the agent with it when a task can run and no agent
        /// runs (neither one this tab started, nor one found by its process name).
        /// </summary>
        private void SaveTasks()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(TasksFileName)));
            Scheduler.Save(TasksFileName);
            if (File.Exists(TasksFileName))
                _savedWriteTime = File.GetLastWriteTimeUtc(TasksFileName);

            if ((_agent != null && !_agent.IsCompleted) || !File.Exists(AgentExecutableName)
                || !Enumerable.Range(0, Scheduler.RecordCount).Any(i => Scheduler[i].Jobs.IsDefined())
                || Process.GetProcessesByName(Path.GetFileNameWithoutExtension(AgentExecutableName)).Length > 0)
                return;
            // The agent takes the program that runs the tasks, the tasks file, the data folder and
            // the temporary data folder.
            var arguments = string.Join(" ", new[] { Application.ExecutablePath, Path.GetFullPath(TasksFileName), ApplicationSettings.DataPath, ApplicationSettings.TempDataPath }
                .Select(a => "\"" + a.TrimEnd(Path.DirectorySeparatorChar) + "\""));
            try
            {
                _agent = ExecutionHelper.RunProcessAsync(AgentExecutableName, arguments);
                Log.Info("Enterprise Agent started: " + AgentExecutableName + " " + arguments);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// A task was changed (its schedule or a cell of the grid): it counts as not run yet (the
        /// agent runs it at its latest start that has passed), and is saved.
        /// </summary>
        private void TaskChanged(int taskIndex)
        {
            Scheduler.SetTaskChangedState(taskIndex);
            SaveTasks();
            RefreshView();
        }

        private void addTaskSimpleButton_Click(object sender, EventArgs e)
        {
            var jobs = new ProjectTask.TaskJobs
            {
                TaskId = Enumerable.Range(0, Scheduler.RecordCount).Select(i => Scheduler[i].Jobs.TaskId + 1).DefaultIfEmpty(1).Max()
            };
            var projectFileName = CurrentProjectInfo?.FullProjectFileName;
            if (ProjectSaved && File.Exists(projectFileName))
                jobs.ProjectFileName = projectFileName;
            Scheduler.Add(new ProjectTask(jobs));
            SaveTasks();
            RefreshTasks();
            tasksGridView.FocusedRowHandle = tasksGridView.GetRowHandle(Scheduler.RecordCount - 1);
            UpdateButtons();
        }

        private void removeTaskSimpleButton_Click(object sender, EventArgs e)
        {
            var index = FocusedTaskIndex;
            if (index < 0)
                return;
            tasksGridView.CloseEditor();
            var task = Scheduler[index];
            Scheduler.RemoveAt(index);
            task.Dispose();
            SaveTasks();
            RefreshTasks();
        }

        private void scheduleSimpleButton_Click(object sender, EventArgs e)
        {
            var index = FocusedTaskIndex;
            if (index >= 0)
                EditSchedule(index, null);
        }

        /// <summary>
        /// Asks when a task runs. With an occurrence of the task's series (from the calendar), only
        /// that run is moved; otherwise the task runs once at the start given (its appointments go)
        /// or as a new series from it. A task without a project file is refused.
        /// </summary>
        private void EditSchedule(int taskIndex, Appointment occurrence)
        {
            var jobs = Scheduler[taskIndex].Jobs;
            if (string.IsNullOrEmpty(jobs.ProjectFileName))
            {
                XtraMessageBox.Show(Localizer.Scheduler.SelectProjectFileText, Localizer.PopUps.Problem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var appointments = AppointmentsStorageHelper.CreateStorage(jobs.XtraSchedulerStorage).Appointments;
            var series = appointments.Items.FirstOrDefault(a => a.Type == AppointmentType.Pattern
                                                                && (occurrence == null || a.RecurrenceInfo.Id == occurrence.RecurrenceInfo.Id));
            if (occurrence != null)
            {
                if (series == null)
                    return;
                using (var dialog = new TaskScheduleDialog(occurrence.Start, null, true))
                {
                    if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                        return;
                    var changed = appointments.Items.FirstOrDefault(a => a.Type == AppointmentType.ChangedOccurrence
                                                                         && a.RecurrencePattern == series && a.RecurrenceIndex == occurrence.RecurrenceIndex)
                                  ?? series.CreateException(AppointmentType.ChangedOccurrence, occurrence.RecurrenceIndex);
                    changed.Start = dialog.Start;
                    changed.End = dialog.Start + series.Duration;
                }
            }
            else
            {
                using (var dialog = new TaskScheduleDialog(series?.Start ?? jobs.StartTime, series?.RecurrenceInfo, false))
                {
                    if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                        return;
                    foreach (var appointment in appointments.Items.ToList())
                        appointments.Remove(appointment);
                    jobs.StartTime = dialog.Start;
                    if (dialog.Recurring)
                    {
                        series = appointments.CreateAppointment(AppointmentType.Pattern);
                        series.Start = series.End = dialog.Start;
                        series.RecurrenceInfo.Type = dialog.RecurrenceType;
                        series.RecurrenceInfo.Periodicity = dialog.Periodicity;
                        series.RecurrenceInfo.WeekDays = dialog.WeekDays;
                        series.RecurrenceInfo.DayNumber = dialog.DayNumber;
                        appointments.Add(series);
                    }
                }
            }
            DescribeAppointments(taskIndex);
            TaskChanged(taskIndex);
        }

        /// <summary>The task's appointments show its project's name and its export target.</summary>
        private void DescribeAppointments(int taskIndex)
        {
            var jobs = Scheduler[taskIndex].Jobs;
            foreach (var appointment in AppointmentsStorageHelper.CreateStorage(jobs.XtraSchedulerStorage).Appointments.Items)
            {
                appointment.Subject = Path.GetFileNameWithoutExtension(jobs.ProjectFileName);
                appointment.Description = Convert.ToString(Scheduler.GetData(taskIndex, (int)FieldNames.Description));
            }
        }

        /// <summary>
        /// The task of an appointment of the calendar. The calendar's table lists each task's
        /// appointments in turn, or one made from its start time for a task that has none and is
        /// defined (DmeScheduler.CreateAppointmentsTable); an occurrence is found by its series.
        /// </summary>
        private int TaskIndexOf(Appointment appointment)
        {
            var row = calendarSchedulerControl.Storage.Appointments.Items.IndexOf(appointment.RecurrencePattern ?? appointment);
            for (var i = 0; i < Scheduler.RecordCount && row >= 0; i++)
            {
                var jobs = Scheduler[i].Jobs;
                var count = !jobs.XtraSchedulerStorageIsEmpty
                    ? jobs.XtraSchedulerStorage.Rows.Cast<System.Data.DataRow>().Count(r => r.RowState != System.Data.DataRowState.Deleted)
                    : jobs.IsDefined() ? 1 : 0;
                if (row < count)
                    return i;
                row -= count;
            }
            return -1;
        }

        /// <summary>
        /// Opening a run of the calendar edits its task's schedule; a run of a series asks first
        /// whether to move this run only or to change the whole series.
        /// </summary>
        private void calendarSchedulerControl_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            e.Handled = true;
            var taskIndex = TaskIndexOf(e.Appointment);
            if (taskIndex < 0)
                return;
            if (!e.Appointment.IsRecurring)
            {
                EditSchedule(taskIndex, null);
                return;
            }
            EditRecurrenceType editType;
            using (var dialog = new EditTypeSelectionDialog())
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                editType = dialog.EditType;
            }
            if (editType == EditRecurrenceType.EditOneAppointment)
                EditSchedule(taskIndex, e.Appointment);
            else if (editType == EditRecurrenceType.EditAllAppointments)
                EditSchedule(taskIndex, null);
        }

        /// <summary>Each run of the calendar shows its project and its task's state.</summary>
        private void calendarSchedulerControl_InitAppointmentDisplayText(object sender, AppointmentDisplayTextEventArgs e)
        {
            var status = e.Appointment.CustomFields[AppointmentCustomFields.TaskStatus.ToString()];
            if (status == null)
                return;
            var taskState = ((TaskStates)Convert.ToInt32(status)).ToString();
            var taskStates = Localizer.ProjectTask.TaskStates;
            e.Text = e.Appointment.Subject + " (" + (taskStates.ContainsKey(taskState) ? taskStates[taskState] : taskState) + ")";
        }

        private void projectFileButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var rowHandle = tasksGridView.FocusedRowHandle;
            string fileName;
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = SchedulerConstants.ProjectFileFilter;
                openFileDialog.InitialDirectory = Paths.Projects;
                openFileDialog.CheckFileExists = true;
                if (openFileDialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                fileName = openFileDialog.FileName;
            }
            tasksGridView.CloseEditor();
            tasksGridView.SetRowCellValue(rowHandle, projectFileGridColumn, fileName);
        }

        private void summaryReportFileButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var index = FocusedTaskIndex;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = SchedulerConstants.SummaryReportFileFilter;
                saveFileDialog.FileName = Scheduler[index].Jobs.SummaryReportFileName;
                if (saveFileDialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                tasksGridView.CloseEditor();
                Scheduler[index].Jobs.SummaryReportFileName = saveFileDialog.FileName;
            }
            TaskChanged(index);
        }

        /// <summary>The export target of a task (its Description column) is picked with the export dialog, as a run of the project writes it.</summary>
        private void exportTargetButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var index = FocusedTaskIndex;
            if (!gardelio.Export.ExportFormHelper.DefineConfiguration(out var configuration))
                return;
            Scheduler[index].Jobs.ReaderConfiguration = configuration;
            // The cell's value, posted when its editor closes, is the task's table name (DmeScheduler.SetData).
            ((ButtonEdit)sender).EditValue = configuration.TableName;
            tasksGridView.CloseEditor();
            DescribeAppointments(index);
            TaskChanged(index);
        }

        /// <summary>An edited cell is kept: the task counts as changed and is saved.</summary>
        private void tasksGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var index = tasksGridView.GetDataSourceRowIndex(e.RowHandle);
            var column = (int)(FieldNames)Enum.Parse(typeof(FieldNames), e.Column.FieldName);
            Scheduler.ResetSummaryReportFileNameIfNeeded(index, column);
            if (column == (int)FieldNames.ProjectFileName)
                DescribeAppointments(index);
            TaskChanged(index);
        }

        /// <summary>The day and time of a task that runs as a series, or when its project file is written, are not typed.</summary>
        private void tasksGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var column = tasksGridView.FocusedColumn;
            var index = FocusedTaskIndex;
            if (index >= 0 && (column == executionsDayGridColumn || column == executionsTimeGridColumn))
                e.Cancel = !Scheduler[index].Jobs.XtraSchedulerStorageIsEmpty || Scheduler[index].Jobs.StartWhenProjectFilesDetected;
        }

        /// <summary>
        /// The day and time columns show a task's start, or for a series its next run; nothing for a
        /// task that starts when its project file is written.
        /// </summary>
        private void tasksGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != executionsDayGridColumn && e.Column != executionsTimeGridColumn || !(e.CellValue is DateTime value))
                return;
            var run = value == DateTime.MaxValue ? NextRun(tasksGridView.GetDataSourceRowIndex(e.RowHandle)) : value;
            e.DisplayText = run == null ? string.Empty : e.Column == executionsDayGridColumn ? run.Value.ToShortDateString() : run.Value.ToShortTimeString();
        }

        /// <summary>The next run of a task's series from now on, or null (none, or the task starts when its project file is written).</summary>
        private DateTime? NextRun(int taskIndex)
        {
            if (!_nextRuns.TryGetValue(taskIndex, out var run))
            {
                var jobs = Scheduler[taskIndex].Jobs;
                run = jobs.StartWhenProjectFilesDetected
                    ? null
                    : AppointmentsStorageHelper.CreateStorage(jobs.XtraSchedulerStorage)
                        .GetAppointments(new TimeInterval(DateTime.Now, DateTime.Now.AddYears(NextRunYears)))
                        .Select(a => (DateTime?)a.Start).FirstOrDefault();
                _nextRuns[taskIndex] = run;
            }
            return run;
        }

        private void tasksGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _tasksFileWatcher?.Dispose();
                _tasksFileWatcher = null;
                _scheduler?.Dispose();
                _scheduler = null;
            }
            base.Dispose(disposing);
        }
    }
}
