using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VelviNex.SchedulerNamespace;
using DmeSchedulerServer.CommandParser;
using DmeSchedulerServer.Enums;
using gardelio.Data;
using gardelio.Extensions;
using gardelio.FileHelper;
using gardelio.RunProjectWizard;
using gardelio.Tests.gardelio.App;
using gardelio.Tests.gardelio.Data.Connectors;
using gardelio.Tests.gardelio.MatchingTabs;
using gardelio.Tests.gardelio.Scheduler;
using Npgsql;
using VelviNex.Project.Helpers;
using Xunit;
using static gardelio.Tests.UiScript;
using static gardelio.Tests.gardelio.Export.ExportTests;

namespace gardelio.Tests.gardelio.RunProject
{
    /// <summary>A saved project run from start to end: by the run-project wizard, by "-p" and as the agent's task.</summary>
    [Collection("Data")]
    public class ProjectRunTests
    {
        /// <summary>The known duplicates' project, saved; gives its file.</summary>
        private static string SavedProject() => SavedProject(out _);

        private static string SavedProject(out string customersFile)
        {
            using (var project = MatchingTestData.KnownDuplicatesProject())
            {
                customersFile = project[0].Reader.GetConfiguration().FileName;
                var file = project.FullProjectFileName;
                project.Save(file);
                return file;
            }
        }

        /// <summary>Starts the main program as another process would, with user folders of its own; gives its exit code and output.</summary>
        private static int RunProgram(string home, out string output, params string[] args)
        {
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { typeof(MainForm).Assembly.Location }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, "config");
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, "local");
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd() + error.Result;
                Assert.True(process.WaitForExit(120000));
                return process.ExitCode;
            }
        }

        [Fact]
        public void TheWizardRunsTheProjectAndExportsTheGroupsWhereItIsToldAfterwards()
        {
            var file = SavedProject();
            var target = Path.Combine(TestEnvironment.TempDir(), "groups.csv");
            ProgramStartTests.RunTheProgram(
                On<MainForm>(main =>
                {
                    ProgramStartTests.SelectProject(main, file);
                    ClickItem(main, "Run project");
                }),
                () => Open<RunProjectForm>()?.Visible == true && Field<SimpleButton>(Open<RunProjectForm>(), "_closeButton").Text == "Close",
                On<RunProjectForm>(form => Click(form, "Export settings...")),
                Confirm(dialog =>
                {
                    Target(dialog, SourceDb.CSV);
                    Field<TextEdit>(dialog, "TableNameTextEdit").Text = "groups";
                }),
                CsvFile(target),
                On<RunProjectForm>(form => Click(form, "Close")));

            // The groups the run made: Jon and the swapped names with John, the lead with Mary Jones.
            var rows = File.ReadAllLines(target).Skip(1).Select(l => l.Split(',')).ToList();
            Assert.Equal(new[] { "1 0:0 0:1 0:2", "2 0:3 0:4 1:0" },
                rows.GroupBy(r => r[0]).Select(g => g.Key + " " + string.Join(" ", g.Select(r => r[3] + ":" + r[4]))));
            var saved = ProjectSpecHelper.Read(file).RunProject;
            Assert.True(saved.UseExport);
            Assert.Equal(target, saved.ExportConfiguration.FileName);
        }

        [Fact]
        public void ProjectRunByTheWizardOpensAgainAfterwards()
        {
            var file = SavedProject();
            var inUse = true;
            ProgramStartTests.RunTheProgram(
                On<MainForm>(main =>
                {
                    ProgramStartTests.SelectProject(main, file);
                    ClickItem(main, "Run project");
                }),
                () => Open<RunProjectForm>()?.Visible == true && Field<SimpleButton>(Open<RunProjectForm>(), "_closeButton").Text == "Close",
                On<RunProjectForm>(form => Click(form, "Close")),
                () => Open<RunProjectForm>() == null,
                () =>
                {
                    // What "Open project" asks before it opens a project.
                    inUse = ProjectFileHelper.GetProjectSupplyDirectory(file).IsInUse();
                    return true;
                });

            Assert.False(inUse);
        }

        [Fact]
        public void CommandLineRunExportsTheFinalTableWithOneRowPerGroupAndRecordInNone()
        {
            var file = SavedProject();
            var target = Path.Combine(TestEnvironment.TempDir(), "out.csv");
            RunHere("-p", file, "-o", "csv", "-f", target, "-ef");

            var rows = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(target), "out_final.csv"));
            Assert.StartsWith("Group ID,Data source,Data source name,Record,Master", rows[0]);
            Assert.Equal(new[] { "John Smith", "Mary Jones", "Peter Brown", "Zed Quill" },
                rows.Skip(1).Select(r => r.Split(',')).Select(r => r[8] + " " + r[9]));
        }

        [Fact]
        public void CommandLineRunExportsTheTransformedAndMatchedDataToDatabaseTables()
        {
            var file = SavedProject();
            var table = DbServers.NewTableName("run");
            var tables = new[] { "_transformed_customers", "_transformed_leads", "_pairs", "_groups" }.Select(t => table + t).ToArray();
            try
            {
                RunHere("-p", file, "-o", "postgre", "-c", DbServers.PostgreSql(), "-t", table, "-et", "-em");

                using (var connection = new NpgsqlConnection(DbServers.PostgreSql()))
                {
                    connection.Open();
                    Assert.Equal(new long[] { 6, 2, 6, 6 },
                        tables.Select(t => (long)new NpgsqlCommand("SELECT COUNT(*) FROM \"" + t + "\"", connection).ExecuteScalar()));
                }
            }
            finally
            {
                foreach (var t in tables)
                    DbServers.OnPostgreSql("DROP TABLE IF EXISTS \"" + t + "\"");
            }
        }

        /// <summary>The known duplicates' project transformed and matched, saved with its results; gives its file.</summary>
        private static string SavedMatchedProject()
        {
            using (var project = MatchingTestData.KnownDuplicatesProject(true, p => p.RunTransformation()))
            {
                MatchingTestData.Run(project);
                project.Save(project.FullProjectFileName);
                return project.FullProjectFileName;
            }
        }

        /// <summary>Runs a project with "-p" and the options given, and checks the names of its final table's rows.</summary>
        private static void AssertFinalTableOfARun(string file, params string[] options)
        {
            var target = Path.Combine(TestEnvironment.TempDir(), "out.csv");
            RunHere(new[] { "-p", file, "-o", "csv", "-f", target, "-ef" }.Concat(options).ToArray());

            var rows = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(target), "out_final.csv"));
            Assert.Equal(new[] { "John Smith", "Mary Jones", "Peter Brown", "Zed Quill" },
                rows.Skip(1).Select(r => r.Split(',')).Select(r => r[8] + " " + r[9]));
        }

        [Fact]
        public void CommandLineRunThatReloadsTheSourcesOfAMatchedProjectExportsTheSameFinalTable()
        {
            AssertFinalTableOfARun(SavedMatchedProject(), "-r");
        }

        [Fact]
        public void ProjectRenamedInTheMainWindowRunsUnderItsNewName()
        {
            var file = SavedMatchedProject();
            var renamed = Path.Combine(Path.GetDirectoryName(file), "Renamed" + Path.GetFileName(file));
            string opened = null;
            ProgramStartTests.RunTheProgram(
                On<MainForm>(main =>
                {
                    ProgramStartTests.SelectProject(main, file);
                    ClickItem(main, "Open project");
                    All(main).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownItem>())
                        .SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Text == "Rename").PerformClick();
                    opened = main.ProjectInfo.FullProjectFileName;
                }),
                PickFile(renamed),
                () => opened != null);

            Assert.Equal(renamed, opened);

            AssertFinalTableOfARun(renamed);
        }

        /// <summary>
        /// Runs the program's entry point in this process, its console output dropped; the progress
        /// callbacks and the running flag it sets are given back, as the end of its own process would.
        /// </summary>
        private static void RunHere(params string[] args)
        {
            var previous = Console.Out;
            var (before, on, after) = (DataEvents.BeforeProgress, DataEvents.OnProgress, DataEvents.AfterProgress);
            Console.SetOut(new StringWriter());
            try
            {
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(previous);
                (DataEvents.BeforeProgress, DataEvents.OnProgress, DataEvents.AfterProgress) = (before, on, after);
                DataEvents.IsRunning = false;
            }
        }

        [Fact]
        public void TheAgentsTaskRunsTheProjectReportsItsStagesExportsAndWritesItsStateBack()
        {
            var home = TestEnvironment.TempDir();
            var project = SavedProject(out var customers);
            // A source changed since the project was saved: the run reloads it only when the agent adds "/r".
            File.AppendAllText(customers, "John,Smith,555-0101,Boston\n");
            var tasks = TasksFileTests.Save(new[] { 1, 2 }.Select(id =>
            {
                var task = TasksFileTests.NewTask(id, project, DateTime.Now.AddMinutes(-1));
                task.Jobs.ReaderConfiguration.FileName = Path.Combine(home, "matched" + id + ".csv");
                return task;
            }).ToArray());

            var exit = RunProgram(home, out var output, tasks, "1", Path.Combine(home, "data"), Path.Combine(home, "temp"));

            Assert.True(exit == 0, output);
            var stages = output.Split('\n').Select(l => CommandParser.TryUnpack(l.Trim(), out var stage) ? stage : null).Where(s => s != null).ToList();
            Assert.Contains(stages, s => s.Stage == StageType.MatchMatching && s.Status == StageStatus.Finished);
            Assert.Equal(StageType.ExportMatchedData, stages.Last().Stage);
            Assert.Equal(StageStatus.Finished, stages.Last().Status);
            Assert.Equal(7, File.ReadAllLines(Path.Combine(home, "matched1_pairs.csv")).Length);
            Assert.Equal(7, File.ReadAllLines(Path.Combine(home, "matched1_groups.csv")).Length);
            Assert.Equal(TaskStates.Finished, TasksFileTests.Load(tasks).GetTaskById("1").Jobs.TaskState);

            Assert.Equal(0, RunProgram(home, out output, tasks, "2", Path.Combine(home, "data"), Path.Combine(home, "temp"), "/r"));
            Assert.Equal(8, File.ReadAllLines(Path.Combine(home, "matched2_groups.csv")).Length);
        }

        [Fact]
        public void UnattendedRunsEndWithAnErrorCodeWhenTheTrialHasEndedOrTheTaskFails()
        {
            var file = SavedProject();
            var home = TestEnvironment.TempDir();
            var missing = TasksFileTests.NewTask(2, Path.Combine(home, "gone.dmeproj"), DateTime.Now.AddMinutes(-1));
            // The file the pairs are exported to is taken by a folder.
            var exportFails = TasksFileTests.NewTask(3, file, DateTime.Now.AddMinutes(-1));
            exportFails.Jobs.ReaderConfiguration.FileName = Path.Combine(home, "matched.csv");
            Directory.CreateDirectory(Path.Combine(home, "matched_pairs.csv"));
            var tasks = TasksFileTests.Save(TasksFileTests.NewTask(1, file, DateTime.Now.AddMinutes(-1)), missing, exportFails);
            var target = Path.Combine(home, "out.csv");

            Assert.Equal(1, RunProgram(home, out var output, tasks, "2", Path.Combine(home, "data"), Path.Combine(home, "temp")));
            Assert.Equal(TaskStates.FinishedWithError, TasksFileTests.Load(tasks).GetTaskById("2").Jobs.TaskState);
            Assert.Equal(1, RunProgram(home, out output, tasks, "3", Path.Combine(home, "data"), Path.Combine(home, "temp")));
            Assert.Equal(TaskStates.FinishedWithError, TasksFileTests.Load(tasks).GetTaskById("3").Jobs.TaskState);

            var registration = Path.Combine(home, "config", "GardeLio", "VelviNexEnterprise", "registration.dat");
            File.WriteAllLines(registration, new[] { "TrialStart=" + DateTime.UtcNow.AddDays(-31).ToString("o"), "LastSeen=" + DateTime.UtcNow.AddHours(-1).ToString("o") });
            Assert.Equal(1, RunProgram(home, out output, "-p", file, "-f", target, "-ef"));
            Assert.Equal(1, RunProgram(home, out output, tasks, "1", Path.Combine(home, "data"), Path.Combine(home, "temp")));
            Assert.False(File.Exists(Path.Combine(home, "out_final.csv")));
            Assert.Equal(TaskStates.Scheduled, TasksFileTests.Load(tasks).GetTaskById("1").Jobs.TaskState);
        }
    }
}
