using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraMap;
using DevExpress.XtraTab;
using gardelio.Data;
using gardelio.Data.QualityII;
using gardelio.DataProfile;
using gardelio.DataProfileGUI;
using gardelio.Matching.Project;
using gardelio.Profiler;
using gardelio.XtraGridHelper;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.DataProfile
{
    /// <summary>
    /// The Data Profile tab driven as the main window drives it: the project assigned, the tab
    /// activated, then its tool bar: run profiling (one source or all of them, through the
    /// engine), show in folder and pattern options.
    /// </summary>
    [Collection("Engine jobs")]
    public class DataProfileTabTests
    {
        internal const string CustomersCsv =
            "Name,Email,Phone,Joined,State,Note\n" +
            "Ann Lee,ann@example.org,(212) 555-0101,2019-03-04,NY,\n" +
            "Bob Stone,bob@example.org,212-555-0102,2020-11-30,New York,\n" +
            "Cid Moss,cid@example.com,415 555 0103,2018-01-15,CA,\n" +
            "Dee Park,dee@example.com,,2021-07-01,TX,\n" +
            "Eve Fox,,(512) 555-0105,2017-05-20,ny,\n" +
            "Fay Hill,fay@example.net,305-555-0106,,Ontario,\n";

        /// <summary>A new project, with the patterns and dictionaries the main window gives a new project.</summary>
        internal static ProjectInfo NewProject()
        {
            var project = new ProjectInfo(null, null, null) { ProjectName = "P" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            project.ProfilerPatternOptions.FillInWithPredefinedPatterns();
            project.ProfilerDictionaryOptions.FillWithDefaultDictionaries();
            return project;
        }

        /// <summary>Imports a CSV text into the project as a source of that name.</summary>
        internal static DataSourceInfo Import(ProjectInfo project, string name, string csv)
        {
            var file = Path.Combine(TempDir(), name + ".csv");
            File.WriteAllText(file, csv);
            var reader = new Text(file);
            var configuration = reader.GetConfiguration();
            configuration.TableName = name;
            reader.SetConfiguration(configuration);
            reader.ReadTable(configuration, true);
            Directory.CreateDirectory(project.DataPath);
            var table = new ReaderToVariableTableConvertor().Copy(reader, project.UncompleteDataPath, name, out var error,
                CancellationToken.None, null, int.MaxValue, null, OperationModes.MOVING, null);
            Assert.Equal(string.Empty, error);
            Assert.True(table.Move(project.DataPath));
            var source = new DataSourceInfo(reader, table, project.AddressVerificationSettings) { ImportedSuccessfully = true };
            project.AddDataSource(source);
            return source;
        }

        /// <summary>
        /// Ends a test as closing the project ends the tab's work: once the engine has run every
        /// job the test gave it, the tab is given no project, which takes it off the controller's
        /// events.
        /// </summary>
        internal static IDisposable Closing(DataProfileControl control) => new ClosingTab(control);

        private sealed class ClosingTab : IDisposable
        {
            private readonly DataProfileControl _control;

            public ClosingTab(DataProfileControl control)
            {
                _control = control;
            }

            public void Dispose()
            {
                Engine.EngineJobTests.WaitUntilIdle();
                _control.AssignProject(null);
            }
        }

        /// <summary>Clicks an item of the tab's "Run profiling" menu.</summary>
        internal static void RunProfiling(DataProfileControl control, string item)
        {
            var menu = All(control).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownItem>())
                .First(i => i.Text == "Run profiling");
            menu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
        }

        /// <summary>Lets the window loop run until the condition holds.</summary>
        internal static void WaitFor(Func<bool> condition)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed > TimeSpan.FromSeconds(30))
                    throw new TimeoutException("What was awaited did not come.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static ProfilerUserControl ProfileView(DataProfileControl control, string source) =>
            All(control).OfType<XtraTabPage>().Single(p => p.Text == source).Controls.OfType<ProfilerUserControl>().Single();

        /// <summary>The profile a view shows, as its columns grid holds it.</summary>
        internal static Profiler.Profiler ShownProfile(ProfilerUserControl view) =>
            (Field<GridControl>(view, "columnsGridControl").DataSource as VirtualListDynamic)?.Values as Profiler.Profiler;

        /// <summary>The text a grid shows in a row under a column header.</summary>
        internal static string Cell(GridControl grid, int row, string header)
        {
            var column = grid.Grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == header);
            return Convert.ToString(grid.Grid.Rows[row].Cells[column.Index].FormattedValue);
        }

        internal static ColumnProfile Column(Profiler.Profiler profile, string name) =>
            Enumerable.Range(0, profile.RecordCount).Select(i => profile[i]).Single(c => c.ColumnName == name);

        [Fact]
        public void OneSourceIsProfiledThroughTheEngineAndItsColumnsAreShownWithTypesFrequenciesAndStats()
        {
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                control.AssignProject(project);
                control.Activate();

                var view = ProfileView(control, "customers");
                RunProfiling(control, "customers");
                WaitFor(() => ShownProfile(view) != null);

                var profile = ShownProfile(view);
                Assert.Equal(new[] { "Name", "Email", "Phone", "Joined", "State", "Note" },
                    Enumerable.Range(0, profile.RecordCount).Select(i => profile[i].ColumnName));
                Assert.Equal(ProfTypes.String, Column(profile, "Name").Type.Type);
                Assert.Equal(ProfTypes.Email, Column(profile, "Email").Type.Type);
                Assert.Equal(ProfTypes.Phone, Column(profile, "Phone").Type.Type);
                Assert.Equal(ProfTypes.Date, Column(profile, "Joined").Type.Type);
                Assert.Equal(ProfTypes.EmptyOrNull, Column(profile, "Note").Type.Type);

                var joined = Column(profile, "Joined");
                Assert.Equal(6, joined.RecordCount);
                Assert.Equal(1, joined.EmptyCount);
                Assert.Equal(new DateTime(2017, 5, 20), joined.Min);
                Assert.Equal(new DateTime(2021, 7, 1), joined.Max);
                Assert.Equal(10, joined.MinLength);

                // The columns grid shows the statistics; the values grid the focused column's frequencies.
                var columns = Field<GridControl>(view, "columnsGridControl");
                Assert.Equal("E-mail", Cell(columns, 1, "Type"));
                Assert.Equal("1", Cell(columns, 1, "Empty"));
                Assert.Equal("5", Cell(columns, 1, "Unique"));
                ((GridView)columns.MainView).FocusedRowHandle = 4;
                var values = Field<GridControl>(view, "valuesGridControl");
                Assert.Equal(new[] { "CA", "NY", "New York", "Ontario", "TX", "ny" }, Enumerable.Range(0, 6).Select(r => Cell(values, r, "Value")));
                Assert.Equal("16.67", Cell(values, 0, "Percent"));
            }
        }

        [Fact]
        public void AllSourcesAreProfiledThroughTheEngineAsOneGroup()
        {
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                Import(project, "orders", "Id,Amount\n1,10.50\n2,7.25\n");
                control.AssignProject(project);
                control.Activate();
                var profiled = new List<string>();
                var groupsEnded = 0;
                EventHandler<VelviNex.ProcessingEngine.EventArgs.DataSourceProfiledEventArgs> onProfile = (o, e) => profiled.Add(e.DataSourceInfo.Name);
                EventHandler onEnd = (o, e) => groupsEnded++;
                DMController.ProfileCreated += onProfile;
                DMController.AfterProfileCreated += onEnd;
                try
                {
                    RunProfiling(control, "All data sources");
                    WaitFor(() => ShownProfile(ProfileView(control, "customers")) != null && ShownProfile(ProfileView(control, "orders")) != null);
                    WaitFor(() => groupsEnded == 1);
                }
                finally
                {
                    DMController.ProfileCreated -= onProfile;
                    DMController.AfterProfileCreated -= onEnd;
                }

                Assert.Equal(new[] { "customers", "orders" }, profiled);
                Assert.Equal(ProfTypes.Decimal, Column(ShownProfile(ProfileView(control, "orders")), "Amount").Type.Type);
                Assert.Equal(6, ShownProfile(ProfileView(control, "customers")).RecordCount);
            }
        }

        [Fact]
        public void ProfilingCancelledInTheProgressWindowLeavesTheSourceWithoutAProfile()
        {
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (var progress = new VelviNex.Frames.ProgressFrame.ProgressForm())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                control.AssignProject(project);
                control.Activate();
                var view = ProfileView(control, "customers");
                var wrapper = Field<Dictionary<DataSourceInfo, DataProfilerWrapper>>(control, "Profilers").Values.Single();
                progress.Show();

                // The engine's thread waits at the start of the profile until Cancel has been clicked.
                var cancelled = new ManualResetEventSlim();
                EventHandler<VelviNex.Engine.EventArguments.TaskStateChangedEventArgs> hold = (o, e) =>
                {
                    if (e.Persentage == 0 && !cancelled.IsSet)
                        cancelled.Wait(TimeSpan.FromSeconds(30));
                };
                DMController.Engine.CurrentTaskStateChanged += hold;
                try
                {
                    RunProfiling(control, "customers");
                    var cancel = (Func<Button>)(() => All(progress).OfType<Button>().FirstOrDefault(b => b.Text == "Cancel" && b.Enabled));
                    WaitFor(() => cancel() != null);
                    cancel().PerformClick();
                    cancelled.Set();
                    WaitFor(() => wrapper.ExecutionStatus == ProfilerExecutionStatus.Cancelled && DMController.Engine.State == VelviNex.Engine.EngineState.Awaiting);
                    WaitFor(() => !progress.Visible);
                }
                finally
                {
                    cancelled.Set();
                    DMController.Engine.CurrentTaskStateChanged -= hold;
                }

                Assert.Null(ShownProfile(view));
                Assert.Equal(0, wrapper.Profiler.RecordCount);
            }
        }

        [Fact]
        public void PatternOptionsChangeWhatTheNextProfileCounts()
        {
            var storage = new global::PatternBuilder.RegExpEditor.RegexpStorage.RegexpStorage();
            storage.RegexpTable.Items.Add(new global::PatternBuilder.Storage.MsSqlStorage.Regexp
            {
                Id = Guid.NewGuid(), Name = "Zip", Alias = "Zip", Expression = @"^\d{5}$", CategoryName = "Codes", ShowInUi = true, UseForMatch = true
            });
            global::PatternBuilder.Storage.MsSqlStorage.DataContext.ProjectSpecificRegexpStorage = storage;
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                control.AssignProject(project);
                control.Activate();
                var view = ProfileView(control, "customers");

                Run(() => ClickItem(control, "Pattern options"),
                    On<PatternOptionsDialog>(dialog =>
                    {
                        var patterns = Field<GridView>(dialog, "patternGridView");
                        patterns.SetRowCellValue(0, patterns.Columns["Selected"], false);
                        var dictionaries = Field<GridView>(dialog, "dictionaryGridView");
                        dictionaries.SetRowCellValue(0, dictionaries.Columns["Selected"], false);
                        ClickItem(dialog, "Add");
                    }),
                    On<global::PatternBuilder.RegularExpressions.PatternListDialog>(list =>
                    {
                        list.SelectExpression(@"^\d{5}$");
                        Click(list, "OK");
                    }),
                    On<PatternOptionsDialog>(dialog => Click(dialog, "OK")));

                RunProfiling(control, "customers");
                WaitFor(() => ShownProfile(view) != null);

                var profile = ShownProfile(view);
                Assert.Equal(ProfTypes.String, Column(profile, "Email").Type.Type);
                var statistics = Enumerable.Range(0, profile.ColumnCount).Select(profile.GetColumnName).ToList();
                Assert.DoesNotContain("Pattern: E-mail address", statistics);
                Assert.Contains("Pattern: Zip", statistics);
                Assert.DoesNotContain("Dictionary: US states (codes and names)", statistics);
                Assert.Contains("Dictionary: Canadian provinces (codes and names)", statistics);
                Assert.Equal(RegexTypeGuesser.Types.Custom, project.ProfilerPatternOptions.Items.Last().Type);
            }
        }

        [Fact]
        public void ProfileIsSavedIntoTheFolderThatShowInFolderOpens()
        {
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                control.AssignProject(project);
                control.Activate();
                if (Directory.Exists(ProfilerUserControl.AutosaveFolder))
                    Directory.Delete(ProfilerUserControl.AutosaveFolder, true);
                // No folder yet: nothing to show.
                ClickItem(control, "Show in folder");

                RunProfiling(control, "customers");
                WaitFor(() => ShownProfile(ProfileView(control, "customers")) != null);

                var saved = Path.Combine(ProfilerUserControl.AutosaveFolder, project.ProjectName, "customers.txt");
                var lines = File.ReadAllLines(saved);
                Assert.StartsWith("Column\tType\tRecords\tEmpty", lines[0]);
                Assert.StartsWith("Email\tE-mail\t6\t1\t5", lines[2]);
                // The folder is handed to the desktop's file opener, which Mono finds none of without a desktop.
                var opened = Record.Exception(() => ClickItem(control, "Show in folder"));
                Assert.True(opened == null || opened is System.ComponentModel.Win32Exception, opened?.ToString());
            }
        }

        [Fact]
        public void MapOfAColumnOfStatesShowsABubblePerStateAndProvinceSizedByItsRecords()
        {
            using (var project = NewProject())
            using (var window = new Form { Size = new System.Drawing.Size(900, 700) })
            using (var control = new DataProfileControl { Dock = DockStyle.Fill })
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                window.Controls.Add(control);
                window.Show();
                control.AssignProject(project);
                control.Activate();
                var view = ProfileView(control, "customers");
                RunProfiling(control, "customers");
                WaitFor(() => ShownProfile(view) != null);
                Application.DoEvents();

                ((GridView)Field<GridControl>(view, "columnsGridControl").MainView).FocusedRowHandle = 4;
                var map = Field<MapControl>(view, "mapControl");
                WaitFor(() => map.Layers.Count > 0);

                var buttons = All(view).OfType<Button>().Where(b => b.Parent.Name == "mapButtonsPanelControl").ToList();
                Assert.Equal(new[] { "US+CAN", "US", "CAN" }, buttons.Where(b => b.Enabled).Select(b => b.Text));
                Assert.Equal(new[] { "New York: 3 records", "California: 1 records", "Texas: 1 records", "Ontario: 1 records" },
                    Bubbles(map).Select(b => b.ToolTipPattern));
                Assert.Equal(5, Bubbles(map).First().Size);

                var details = Field<XtraTabControl>(view, "detailsXtraTabControl");
                details.SelectedTabPage = details.TabPages.Single(p => p.Text == "Records per state or province");
                Click(view, "CAN");
                Assert.Equal(new[] { "Ontario: 1 records" }, Bubbles(map).Select(b => b.ToolTipPattern));
                Assert.Equal(2.0, map.ZoomLevel);

                // A column of names has no states to map.
                ((GridView)Field<GridControl>(view, "columnsGridControl").MainView).FocusedRowHandle = 0;
                WaitFor(() => map.Layers.Count == 0);
                Assert.DoesNotContain(buttons, b => b.Enabled);
            }
        }

        private static IEnumerable<MapBubble> Bubbles(MapControl map) =>
            map.Layers.OfType<VectorItemsLayer>().Select(l => l.Data).OfType<MapItemStorage>().SelectMany(s => s.Items.OfType<MapBubble>());

        [Fact]
        public void ASourceThatCannotBeReadShowsItsErrorAndTheOthersAreStillProfiled()
        {
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                var orders = Import(project, "orders", "Id,Amount\n1,10.50\n");
                control.AssignProject(project);
                control.Activate();
                // The imported files of one source are gone.
                orders.InputTable.Flush();
                foreach (var file in Directory.GetFiles(orders.InputTable.FilesPath, orders.InputTable.FileNameBase + ".*"))
                    File.Delete(file);
                var ordersProfiler = Field<Dictionary<DataSourceInfo, DataProfilerWrapper>>(control, "Profilers")[orders];

                string shownError = null;
                Run(() => RunProfiling(control, "All data sources"),
                    () =>
                    {
                        // The box is the engine thread's; a click before its window loop runs is
                        // lost, so it is clicked until it is gone.
                        var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
                        if (box == null)
                            return shownError != null;
                        if (!box.Visible)
                            return false;
                        shownError = Field<string>(box, "msgbox_text");
                        try
                        {
                            box.BeginInvoke((MethodInvoker)(() => All(box).OfType<Button>().FirstOrDefault(b => b.Text == "OK")?.PerformClick()));
                        }
                        catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
                        {
                        }
                        return false;
                    });
                WaitFor(() => ShownProfile(ProfileView(control, "customers")) != null);

                Assert.Equal(ProfilerExecutionStatus.Failed, ordersProfiler.ExecutionStatus);
                Assert.Contains(ordersProfiler.LastRunError, shownError);
                Assert.Null(ShownProfile(ProfileView(control, "orders")));
            }
        }

        [Fact]
        public void ProfilingAllSourcesAgainKeepsTheFinishedProfilesWhenAskedTo()
        {
            using (var project = NewProject())
            using (var control = new DataProfileControl())
            using (Closing(control))
            {
                Import(project, "customers", CustomersCsv);
                control.AssignProject(project);
                control.Activate();
                RunProfiling(control, "customers");
                WaitFor(() => ShownProfile(ProfileView(control, "customers")) != null);
                Import(project, "orders", "Id,Amount\n1,10.50\n");

                var profiled = new List<string>();
                EventHandler<VelviNex.ProcessingEngine.EventArgs.DataSourceProfiledEventArgs> onProfile = (o, e) => profiled.Add(e.DataSourceInfo.Name);
                DMController.ProfileCreated += onProfile;
                try
                {
                    // The tab shows a profile before the controller's later listeners hear of it,
                    // so the events are counted once the engine has run the whole group.
                    Run(() => RunProfiling(control, "All data sources"), Answer("Yes"));
                    WaitFor(() => ShownProfile(ProfileView(control, "orders")) != null);
                    Engine.EngineJobTests.WaitUntilIdle();
                    Assert.Equal(new[] { "orders" }, profiled);

                    Run(() => RunProfiling(control, "All data sources"), Answer("No"));
                    WaitFor(() => profiled.Count == 3);
                    Engine.EngineJobTests.WaitUntilIdle();
                    Assert.Equal(new[] { "orders", "customers", "orders" }, profiled);
                }
                finally
                {
                    DMController.ProfileCreated -= onProfile;
                }
            }
        }
    }
}
