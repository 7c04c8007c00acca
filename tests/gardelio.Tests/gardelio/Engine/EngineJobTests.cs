using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Data;
using gardelio.DataSources;
using gardelio.DataSources.UtilityClasses;
using gardelio.IO;
using gardelio.Matching.Project;
using gardelio.ProcessingEngine.TaskResults;
using gardelio.ProcessingEngine.Tasks;
using gardelio.WaitForms;
using VelviNex.Engine;
using VelviNex.Engine.Attributes;
using VelviNex.Engine.EventArguments;
using VelviNex.Engine.Tasks;
using VelviNex.Frames.ProgressFrame;
using gardelio.Tests.VelviNexEngine;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Engine
{
    /// <summary>
    /// A callback for the import and refresh jobs, which the engine finds next to its assembly as
    /// it finds the program's own. It is static and kept out of any engine type: an engine type
    /// derived from the program's would list the program's callbacks a second time for every
    /// engine, which then reports each finished job twice.
    /// </summary>
    public static class JobResults
    {
        private static readonly CallbackResults Results = new CallbackResults();

        [EngineTaskCallBackMethod("Import multiple data sources")]
        [EngineTaskCallBackMethod("Refreshing project data sources")]
        public static void OnJobFinished(TaskWorkResult result) => Results.Add(result);

        public static TaskWorkResult WaitForResult() => Results.Wait(20000);
    }

    /// <summary>Engine jobs share the engine's queue and DataEvents' token, so they run alone.</summary>
    [CollectionDefinition("Engine jobs", DisableParallelization = true)]
    public class EngineJobsCollection
    {
    }

    [Collection("Engine jobs")]
    public class EngineJobTests : IDisposable
    {
        /// <summary>
        /// The program's engine, for these tests as for the Data Profile tab's: the engines share
        /// one queue, so a worker of another engine could run a job of this one.
        /// </summary>
        private static global::gardelio.ProcessingEngine.VelviNexEngine Engine => DMController.Engine;

        /// <summary>
        /// Waits, running the window loop, until the engine has run every job it was given and
        /// its worker has left the queue, so the next test finds it idle.
        /// </summary>
        internal static void WaitUntilIdle()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (Engine.State != EngineState.Awaiting || Engine.GetTaskDescriptors().Any())
            {
                if (clock.Elapsed > TimeSpan.FromSeconds(30))
                    throw new TimeoutException("The engine did not finish its jobs.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose() => WaitUntilIdle();

        private static string Csv(string dir, string name, int rows, string prefix = "n")
        {
            var file = Path.Combine(dir, name + ".csv");
            File.WriteAllLines(file, new[] { "Name,City" }.Concat(Enumerable.Range(1, rows).Select(i => prefix + i + ",c" + i)));
            return file;
        }

        private static ReaderConfiguration Configuration(string file) =>
            new Text(file, true, ",", null, null, true).GetConfiguration();

        /// <summary>Calls a handler for each progress event of the engine until disposed.</summary>
        private sealed class Listening : IDisposable
        {
            private readonly EventHandler<TaskStateChangedEventArgs> _handler;

            public Listening(EventHandler<TaskStateChangedEventArgs> handler)
            {
                _handler = handler;
                Engine.CurrentTaskStateChanged += handler;
            }

            public void Dispose() => Engine.CurrentTaskStateChanged -= _handler;
        }

        private static Listening Record(List<TaskStateChangedEventArgs> events) =>
            new Listening((s, e) => { lock (events) events.Add(e); });

        private static DataSourceInfo ImportOne(string file)
        {
            // The import job copies under DataEvents' token as it finds it.
            DataEvents.CreateNewCancelationToken();
            var results = new List<DataSourceInfoOrError>();
            Engine.BeginTask(new ImportMultipleSourcesTaskData(new List<ReaderConfiguration> { Configuration(file) }, results));
            JobResults.WaitForResult();
            Assert.Null(Assert.Single(results).Error);
            return results[0].DataSourceInfo;
        }

        [Fact]
        public void ImportGivesEachSourceItsTableInTheSharedFolderAndAMissingFileAnError()
        {
            var events = new List<TaskStateChangedEventArgs>();
            var dir = TempDir();
            var files = new[] { Csv(dir, "clients", 2), Path.Combine(dir, "missing.csv"), Csv(dir, "orders", 3) };
            var results = new List<DataSourceInfoOrError>();
            long handler;
            DataEvents.CreateNewCancelationToken();

            using (Record(events))
            {
                handler = Engine.BeginTask(new ImportMultipleSourcesTaskData(files.Select(Configuration).ToList(), results));
                Assert.NotEqual(long.MinValue, handler);
                Assert.Equal(TaskState.Executed, JobResults.WaitForResult().TaskState);
            }
            Assert.Equal(3, results.Count);
            foreach (var (index, name, rows) in new[] { (0, "clients", 2), (2, "orders", 3) })
            {
                var info = results[index].DataSourceInfo;
                Assert.True(string.IsNullOrEmpty(results[index].Error));
                Assert.Equal(name, info.Name);
                Assert.Equal(rows, info.InputTable.RecordCount);
                Assert.Equal("n" + rows, info.InputTable.GetData(rows - 1, 0));
                Assert.True(DataSourcesStorage.SharedSourcesPath.PathsAreEqual(info.DataPath));
                Assert.True(File.Exists(Path.Combine(DataSourcesStorage.SharedSourcesPath, info.InputTable.FileNameBase + OnDriveTable.HeaderExtension)));
                Assert.Equal(files[index], info.Reader.FileName);
            }
            Assert.Null(results[1].DataSourceInfo);
            Assert.Contains("missing.csv", results[1].Error);
            Assert.Empty(Directory.GetFiles(DataSourcesStorage.SharedSourcesUncompletePath));

            lock (events)
            {
                Assert.All(events, e => Assert.Equal("Import multiple data sources", e.TaskName));
                Assert.All(events, e => Assert.Equal(handler, e.Handler));
                Assert.All(events, e => Assert.InRange(e.Persentage, -1, 100));
                Assert.Contains(events, e => e.State == TaskState.Executing);
                Assert.Contains(events, e => e.IsMarqueeProgress);
            }
            foreach (var result in results.Where(r => r.DataSourceInfo != null))
                result.DataSourceInfo.Dispose();
        }

        [Fact]
        public void RefreshReadsTheChangedFileAgainAndReportsProgress()
        {
            var dir = TempDir();
            var file = Csv(dir, "clients", 3000);
            var info = ImportOne(file);
            var oldTable = info.InputTable;
            var changes = new List<string>();
            info.DoOnInputTableChanging = s => changes.Add("changing " + s.InputTable.RecordCount);
            info.DoOnInputTableChanged = s => changes.Add("changed " + s.InputTable.RecordCount);
            Csv(dir, "clients", 2500, "m");
            var events = new List<TaskStateChangedEventArgs>();
            long handler;
            TaskWorkResult result;

            using (Record(events))
            {
                handler = Engine.BeginTask(new RefreshDataSourcesTaskData(info.DataPath, DataSourcesStorage.SharedSourcesUncompletePath, null,
                    new List<DataSourceInfoCore> { info }));
                result = JobResults.WaitForResult();
            }

            Assert.Equal(TaskState.Executed, result.TaskState);
            Assert.IsNotType<RefreshDataSourcesTaskWorkResult>(result);
            Assert.NotSame(oldTable, info.InputTable);
            Assert.Equal(2500, info.InputTable.RecordCount);
            Assert.Equal("m2500", info.InputTable.GetData(2499, 0));
            Assert.Equal("clients", info.Name);
            Assert.True(DataSourcesStorage.SharedSourcesPath.PathsAreEqual(info.DataPath));
            Assert.Equal(new[] { "changing 3000", "changed 2500" }, changes);
            lock (events)
            {
                Assert.All(events, e => Assert.Equal("Refreshing project data sources", e.TaskName));
                Assert.All(events, e => Assert.Equal(handler, e.Handler));
                // 1000 and 2000 of the 3000 rows the source had, then the end of the 2500 it has now.
                var percents = events.Where(e => e.Persentage > 0).Select(e => e.Persentage).ToList();
                Assert.Equal(new[] { 33, 66, 83, 100 }, percents);
                Assert.Contains(events, e => e.Data.Stage == "Refreshing data sources (1 / 1)");
            }
            info.Dispose();
        }

        [Fact]
        public void ImportCancelledThroughTheEngineLeavesNoTable()
        {
            var file = Csv(TempDir(), "big", 50000);
            var results = new List<DataSourceInfoOrError>();
            DataEvents.TokenSource.Cancel();

            using (new Listening((s, e) =>
                   {
                       if (e.IsMarqueeProgress)
                           Engine.CancelTask(e.Handler);
                   }))
            {
                Engine.BeginTask(new ImportMultipleSourcesTaskData(new List<ReaderConfiguration> { Configuration(file) }, results));
                Assert.Equal(TaskState.Canceled, JobResults.WaitForResult().TaskState);
            }

            Assert.Null(Assert.Single(results).DataSourceInfo);
            Assert.Equal(ReaderToVariableTableConvertor.CancelledMessage, results[0].Error);
            Assert.Empty(Directory.GetFiles(DataSourcesStorage.SharedSourcesUncompletePath));
            DataEvents.CreateNewCancelationToken();
        }

        [Fact]
        public void RefreshCancelledThroughTheEngineKeepsTheOldTable()
        {
            var dir = TempDir();
            var file = Csv(dir, "clients", 2);
            var info = ImportOne(file);
            var oldTable = info.InputTable;
            var changed = false;
            info.DoOnInputTableChanging = s => changed = true;
            Csv(dir, "clients", 5000);
            TaskWorkResult finished;

            // Cancelled as a progress window's Cancel would: through the engine, once the job runs.
            using (new Listening((s, e) =>
                   {
                       if (e.State == TaskState.Executing && e.Persentage == -1)
                           Engine.CancelTask(e.Handler);
                   }))
            {
                Engine.BeginTask(new RefreshDataSourcesTaskData(info.DataPath, DataSourcesStorage.SharedSourcesUncompletePath, null,
                    new List<DataSourceInfoCore> { info }));
                finished = JobResults.WaitForResult();
            }

            var result = Assert.IsType<RefreshDataSourcesTaskWorkResult>(finished);
            Assert.Equal(TaskState.Canceled, result.TaskState);
            Assert.True(result.HasErrors);
            Assert.Equal(ReaderToVariableTableConvertor.CancelledMessage, Assert.Single(result.Errors));
            Assert.False(changed);
            Assert.Same(oldTable, info.InputTable);
            Assert.Equal(2, info.InputTable.RecordCount);
            Assert.True(File.Exists(Path.Combine(info.DataPath, oldTable.FileNameBase + OnDriveTable.DataExtension)));
            Assert.Empty(Directory.GetFiles(DataSourcesStorage.SharedSourcesUncompletePath));
            info.Dispose();
            DataEvents.CreateNewCancelationToken();
        }

        [Fact]
        public void TaskRowOfTheProgressDialogShowsItsTaskAndAsksToCancelIt()
        {
            using (var form = new Form { Size = new Size(500, 160) })
            {
                var row = new TaskProgressControl { Handler = 7, TaskName = "Import multiple data sources" };
                form.Controls.Add(row);
                form.Show();
                T Find<T>(string name) where T : Control => (T)row.Controls.Find(name, true).Single();
                var bar = Find<ProgressBarControl>("ProgressBarControl");
                var marquee = Find<MarqueeProgressBarControl>("MarqueeProgressBar");
                var cancel = Find<SimpleButton>("CancelBtn");
                long asked = -1;
                row.CancelationPending += (s, e) => asked = e.TaskHandler;
                var data = new TaskProgressData { Stage = "Importing clients", AllItemsCount = 200, ProcessedItemsCount = 80 };

                row.SetProgress(data, TaskState.Executing, 40, false);
                Assert.Equal("Import multiple data sources", Find<LabelControl>("taskNameLbl").Text);
                Assert.Equal("Importing clients", Find<LabelControl>("stageLbl").Text);
                Assert.True(bar.Visible && !marquee.Visible);
                Assert.Equal(40, bar.Position);
                cancel.PerformClick();
                Assert.Equal(7, asked);

                row.SetProgress(data, TaskState.Executing, 0, true);
                Assert.True(marquee.Visible && !bar.Visible);

                row.SetProgress(data, TaskState.Executed, -1, false);
                Assert.NotEqual("Importing clients", data.Stage);
                Assert.Equal(data.Stage, Find<LabelControl>("stageLbl").Text);
                Assert.Equal(100, bar.Position);
                Assert.False(cancel.Enabled);
                row.Close();
            }
        }

        /// <summary>
        /// The UI thread's context as the main window's controls have it: Send runs the callback on
        /// the window's thread and waits, Post queues it there. (Mono's WindowsFormsSynchronizationContext,
        /// which a new control installs, marshals to the first thread that ever made one: in a test
        /// run, another test's thread that no longer runs.)
        /// </summary>
        private sealed class WindowContext : SynchronizationContext
        {
            private readonly Control _window;

            public WindowContext(Control window)
            {
                _window = window;
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_window.InvokeRequired)
                    _window.Invoke(d, state);
                else
                    d(state);
            }

            public override void Post(SendOrPostCallback d, object state) => _window.BeginInvoke(d, state);
        }

        /// <summary>
        /// Answers every message box that opens on the UI thread with Yes (or OK) and notes its
        /// text.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerMessageBoxes(Form main, List<string> texts)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToList())
                {
                    texts.Add(box.Text);
                    box.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ProgressPanelShowsAJobsProgressAndItsCancelButtonCancelsTheJob()
        {
            Exception failure = null;
            var seen = new Dictionary<string, object>();
            var boxes = new List<string>();
            var ui = new Thread(() =>
            {
                try
                {
                    using (var form = new Form { Size = new Size(1000, 200) })
                    {
                        form.Handle.ToInt64();
                        WindowsFormsSynchronizationContext.AutoInstall = false;
                        SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
                        var panel = new ProgressUserControl { Dock = DockStyle.Bottom, Visible = false };
                        WindowsFormsSynchronizationContext.AutoInstall = true;
                        form.Controls.Add(panel);
                        // As MainForm.AddDelegatesToProgressControls wires the main window's panel.
                        DataEvents.BeforeProgress = panel.BeforeProgress;
                        DataEvents.OnProgress = panel.OnProgress;
                        DataEvents.AfterProgress = panel.AfterProgress;
                        var answering = AnswerMessageBoxes(form, boxes);
                        form.Shown += async (s, e) =>
                        {
                            try
                            {
                                var reported = new ManualResetEventSlim(false);
                                // As MainForm runs a job: the panel is prepared on the UI thread, the
                                // job reports from a worker, and the panel is closed on the UI thread.
                                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Partial, 1);
                                var token = DataEvents.CancellationToken;
                                var job = Task.Run(() =>
                                {
                                    for (var i = 0; i <= 1000; i += 10)
                                    {
                                        DataEvents.OnProgress(i, "Importing data", "Records", "rec/sec", 1000);
                                        if (i == 250)
                                            reported.Set();
                                        Thread.Sleep(20);
                                    }
                                });
                                await Task.Run(() => reported.Wait(10000));
                                await Task.Delay(300);
                                seen["visible"] = panel.Visible;
                                seen["caption"] = panel.Controls.OfType<DevExpress.XtraWaitForm.ProgressPanel>().Single().Caption;
                                seen["bar"] = panel.Controls.OfType<ProgressBarControl>().Where(b => b.Visible).Select(b => b.Position).Single();
                                panel.Controls.OfType<SimpleButton>().Single().PerformClick();
                                // The message box's loop leaves Mono's context behind (see WindowContext).
                                SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
                                seen["cancelled"] = token.IsCancellationRequested;
                                try
                                {
                                    await job;
                                }
                                catch (OperationCanceledException)
                                {
                                    seen["job stopped"] = true;
                                }
                                DataEvents.AfterProgress?.Invoke();
                                await Task.Delay(1000);
                                seen["visible after"] = panel.Visible;
                                seen["new token"] = !DataEvents.CancellationToken.IsCancellationRequested;
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                            }
                            answering.Stop();
                            form.Close();
                        };
                        Application.Run(form);
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                    DataEvents.BeforeProgress = null;
                    DataEvents.OnProgress = null;
                    DataEvents.AfterProgress = null;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Assert.True(ui.Join(60000), "the window did not close");
            Assert.Null(failure);
            Assert.Equal(true, seen["visible"]);
            Assert.Equal("Importing data", seen["caption"]);
            Assert.InRange((int)seen["bar"], 25, 100);
            Assert.Equal(true, seen["cancelled"]);
            Assert.Equal(true, seen["job stopped"]);
            Assert.Equal(false, seen["visible after"]);
            Assert.Equal(true, seen["new token"]);
            Assert.Equal(2, boxes.Count);
        }
    }
}
