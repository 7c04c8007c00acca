using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DmeSchedulerServer;
using DmeSchedulerServer.Enums;
using DevExpress.XtraGrid;
using gardelio.Tests.gardelio.Scheduler;
using Microsoft.Win32;
using VelviNexEnterpriseAgent;
using VelviNexEnterpriseAgent.Dialogs;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.Agent
{
    // The agent's window, not the main program's gardelio.MainForm that the enclosing namespace finds first.
    using MainForm = VelviNexEnterpriseAgent.MainForm;

    [Collection("Agent")]
    public class AgentTests
    {
        private static readonly string AgentExe = typeof(MainForm).Assembly.Location;

        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private static void PumpUntil(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            bool met;
            // Asked once a round: a file being written may read as met, then as not yet.
            while (!(met = condition()) && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(met, "timed out");
        }

        /// <summary>Shows a form away from the pointer, so no pointer event reaches it after the test disposes it.</summary>
        private static void ShowAside(Form form)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(-3000, -3000);
            form.Show();
            // The agent's window hides itself when it loads; Application.Run keeps its handle, so
            // the test keeps it too for the agent's threads to report through.
            var handle = form.Handle;
        }

        [Fact]
        public void StartWithDefaultArgumentsKeepsThemAndWritesItsLog()
        {
            var home = TempDir();
            var tasks = Path.Combine(home, "tasks.xml");
            new VelviNex.SchedulerNamespace.DmeScheduler().Save(tasks);
            var start = new ProcessStartInfo("mono", $"\"{AgentExe}\" \"{AgentExe}\" \"{tasks}\" \"{home}/data\" \"{home}/temp\"") { UseShellExecute = false };
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, "config");
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, "local");
            using (var agent = Process.Start(start))
            {
                try
                {
                    var log = Path.Combine(home, "config", "GardeLio", "VelviNexEnterprise", "Scheduled Tasks", "Logs", "VelviNexEnterpriseAgent.log");
                    PumpUntil(() => File.Exists(log) && ReadShared(log).Contains("VelviNexEnterpriseAgent, Version="));
                    string Settings() => !Directory.Exists(Path.Combine(home, "local")) ? "" : Directory.GetFiles(Path.Combine(home, "local"), "user.config", SearchOption.AllDirectories).Select(ReadShared).FirstOrDefault() ?? "";
                    PumpUntil(() => Settings().Contains(tasks) && Settings().Contains(home + "/temp"));
                    Assert.False(agent.HasExited);
                }
                finally
                {
                    agent.Kill();
                }
            }
        }

        private static string ReadShared(string file)
        {
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(stream).ReadToEnd();
        }

        [Fact]
        public void SettingsWindowStartsStopsAndKeepsStartupEntryAndReloadFlag()
        {
            const string run = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
            Registry.CurrentUser.CreateSubKey(run).Dispose();
            using (var form = new MainForm())
            {
                ShowAside(form);
                Find<Button>(form, "buttonStart").PerformClick();
                Assert.True(form.AgentIsRunning && form.Agent.IsRunning);
                Assert.False(Find<Button>(form, "buttonStart").Enabled);
                Find<Button>(form, "buttonStop").PerformClick();
                Assert.False(form.AgentIsRunning || form.Agent.IsRunning);

                Find<CheckBox>(form, "addToStartupCheckBox").Checked = true;
                Assert.Equal(Application.ExecutablePath, Registry.CurrentUser.OpenSubKey(run).GetValue("VelviNexEnterpriseAgent"));
                Find<CheckBox>(form, "addToStartupCheckBox").Checked = false;
                Assert.Null(Registry.CurrentUser.OpenSubKey(run).GetValue("VelviNexEnterpriseAgent"));

                Find<CheckBox>(form, "isReloadDataCheckBox").Checked = false;
                Assert.False(form.Agent.IsReloadDataSources);
            }
        }

        [Fact]
        public void TaskListShowsTasksAndOpensTheScheduleOfAScheduledTask()
        {
            var scheduled = TasksFileTests.NewTask(2, "/projects/two.dmeproj", DateTime.Now);
            scheduled.Jobs.XtraSchedulerStorage.Rows.Add(false, "", DateTime.Now, 0, "", null, "", 1, DateTime.Now, 0, "two", 0);
            var scheduler = TasksFileTests.Load(TasksFileTests.Save(TasksFileTests.NewTask(1, "/projects/one.dmeproj", DateTime.Now), scheduled));

            using (var dialog = new TaskListDialog())
            {
                dialog.FillGrid(scheduler);
                ShowAside(dialog);
                var grid = Find<GridControl>(dialog, "tasksGrid").Grid;
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Not Executed", grid.Rows[0].Cells["LastRun"].FormattedValue);
                Assert.Equal("Scheduler Defined", grid.Rows[1].Cells["StartDate"].FormattedValue);

                var shownRows = -1;
                var closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    var info = Application.OpenForms.OfType<SchedulerInfoDialog>().FirstOrDefault();
                    if (info == null)
                        return;
                    shownRows = info.Controls.OfType<GridControl>().Single().Grid.Rows.Count;
                    closer.Stop();
                    info.Close();
                };
                closer.Start();
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["StartDate"].Index, 1) });
                Assert.Equal(1, shownRows);
            }
        }

        private const string ChildSource = @"
using System;
using System.IO.Pipes;
using DmeSchedulerServer;
using DmeSchedulerServer.CommandParser;
using DmeSchedulerServer.Enums;
static class Child
{
    static int Main(string[] args)
    {
        if (args[1] == ""3"")
            return 1;
        using (var pipe = new NamedPipeClientStream(""."", AgentStringConstants.PipelineName, PipeDirection.InOut))
        {
            pipe.Connect(10000);
            Console.WriteLine(""INFO: running task "" + args[1] + "" of "" + args[0] + "" "" + args.Length);
            Console.WriteLine(CommandParser.Pack(new ProcessStage(StageType.Init) { Status = StageStatus.Finished }));
            Console.WriteLine(CommandParser.Pack(new ProcessStage(StageType.OpenTask) { Status = StageStatus.Running }));
            if (args[1] == ""1"")
            {
                Console.WriteLine(""WARNING: a warning"");
                return 102;
            }
            var command = new StreamString(pipe).ReadString();
            Console.WriteLine(""ERROR: stopped by "" + (command == AgentCommands.CommandCancel ? ""cancel"" : command));
            return 100;
        }
    }
}";

        /// <summary>A stand-in for the main program's task mode: it connects to the agent's pipe by its local name, prints stage lines and log lines, and ends with the task's exit code.</summary>
        private static string BuildChild()
        {
            var dir = TempDir();
            var server = typeof(ProcessStage).Assembly.Location;
            File.Copy(server, Path.Combine(dir, Path.GetFileName(server)));
            var options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", server }, Path.Combine(dir, "child.exe")) { GenerateExecutable = true };
            var result = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, ChildSource);
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            return options.OutputAssembly;
        }

        private static MainForm AgentFor(int dueTaskId)
        {
            var tasks = TasksFileTests.Save(TasksFileTests.NewTask(dueTaskId, "/projects/p.dmeproj", DateTime.Now.AddMinutes(-1)));

            var form = new MainForm();
            ShowAside(form);
            form.Agent.SetExecutableFileName(BuildChild());
            form.Agent.SetSchedulerFileName(tasks);
            form.Agent.LoadScheduler();
            return form;
        }

        private static List<ProcessStage> Stages(MainForm form) =>
            (List<ProcessStage>)Find<GridControl>(form, "stagesGridControl").DataSource;

        [Fact]
        public void DueTaskRunsWithItsArgumentsAndReportsStagesLogAndExitCode()
        {
            using (var form = AgentFor(1))
            {
                var status = Find<Label>(form, "labelStatus");
                Find<Button>(form, "buttonStart").PerformClick();
                PumpUntil(() => status.Text == "Processed with warnings");
                Find<Button>(form, "buttonStop").PerformClick();

                Assert.Equal(StageStatus.Success, Stages(form).Single(s => s.Stage == StageType.LoadParametersDocument).Status);
                Assert.Equal(StageStatus.InProgress, Stages(form).Single(s => s.Stage == StageType.PerformDataPreparation).Status);
                var log = Find<DevExpress.XtraRichEdit.RichEditControl>(form, "statusRichEditControl").Text;
                Assert.Contains("INFO: running task 1 of " + form.Agent.SchedulerFileName + " 4", log);
                Assert.Contains("WARNING: a warning", log);
                Assert.DoesNotContain("LoadTaskData,", log);
            }
        }

        [Fact]
        public void StopPostsCancelToTheRunningTask()
        {
            using (var form = AgentFor(2))
            {
                var status = Find<Label>(form, "labelStatus");
                var log = Find<DevExpress.XtraRichEdit.RichEditControl>(form, "statusRichEditControl");
                Find<Button>(form, "buttonStart").PerformClick();
                PumpUntil(() => log.Text.Contains("INFO: running task 2"));
                Find<Button>(form, "buttonStop").PerformClick();
                PumpUntil(() => status.Text == "User cancelled!");
                Assert.Contains("ERROR: stopped by cancel", log.Text);
            }
        }

        [Fact]
        public void TaskThatEndsBeforeConnectingIsReportedAsFailed()
        {
            using (var form = AgentFor(3))
            {
                var status = Find<Label>(form, "labelStatus");
                Find<Button>(form, "buttonStart").PerformClick();
                PumpUntil(() => status.Text == "Task 3 executed with error (exit code 1)");
                Find<Button>(form, "buttonStop").PerformClick();
            }
        }
    }
}
