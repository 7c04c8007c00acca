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
                    throw new TimeoutException("The profile did not come.");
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
    }
}
