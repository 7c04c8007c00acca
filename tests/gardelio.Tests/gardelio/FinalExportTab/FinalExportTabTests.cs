using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.Data.AdoNetClients.DB;
using gardelio.Tests.gardelio.Data.Connectors;
using VelviNex.Api.Export;
using gardelio.EngineGUI.ResultControls.Final_Export;
using gardelio.Export;
using gardelio.Matching;
using gardelio.Matching.Controls;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using NPOI.XSSF.UserModel;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;
using static gardelio.Tests.gardelio.DataProfile.DataProfileTabTests;
using static gardelio.Tests.gardelio.Export.ExportTests;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;

namespace gardelio.Tests.gardelio.FinalExportTab
{
    /// <summary>
    /// The "Final export" tab driven as the main window drives it (project and engine assigned,
    /// the tab activated, its buttons), on the known duplicates: two groups (customers 0-2;
    /// customers 3, 4 with leads 0) and two records in no group (customers 5, leads 1). Its
    /// "Export" button is for registered copies only, so the export of the final table is driven
    /// as the button runs it.
    /// </summary>
    [Collection("Matching")]
    public class FinalExportTabTests
    {
        private static FinalExportControl ShowTab(Form form, ProjectInfo project, MatchEngine engine)
        {
            var control = new FinalExportControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Size = new System.Drawing.Size(900, 500);
            form.Show();
            control.ProjectInfo = project;
            control.MatchEngine = engine;
            control.Activate();
            return control;
        }

        /// <summary>Clicks Preview and waits for the engine's preview task to show the final table.</summary>
        private static void Preview(FinalExportControl control, MatchEngine engine)
        {
            Click(control, "Preview");
            WaitFor(() => engine.FinalExportTable != null && Field<GridView>(Field<FinalResultControl>(control, "finalResultControl"), "finalGridView").DataRowCount > 0);
        }

        private static string[] Rows(IContainer2CoordsMapper table, params string[] columns)
        {
            var indexes = columns.Select(c => Enumerable.Range(0, table.ColumnCount).Single(i => table.GetColumnName(i) == c)).ToArray();
            return Enumerable.Range(0, table.RecordCount).Select(r => string.Join(",", indexes.Select(i => table.GetData(r, i)))).ToArray();
        }

        private static CheckEdit DataSet(FinalExportControl control, string name) =>
            All(control).OfType<CheckEdit>().Single(c => c.Text == name);

        [Fact]
        public void ThePreviewHasOneRowPerGroupAndOnePerRecordInNoGroup()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                Preview(control, engine);

                var table = engine.FinalExportTable;
                Assert.Equal(new[] { "Group ID", "Data source", "Data source name", "Record", "Master", "Selected", "Not duplicate", "MDs", "First", "Last", "Phone", "City" },
                    Enumerable.Range(0, table.ColumnCount).Select(table.GetColumnName));
                Assert.Equal(new[] { "1,customers,0,True,John,Boston", "2,customers,3,True,Mary,Denver", "0,customers,5,False,Peter,Austin", "0,leads,1,False,Zed,Reno" },
                    Rows(table, "Group ID", "Data source name", "Record", "Master", "First", "City"));
                Assert.Contains("4", Field<LabelControl>(Field<FinalResultControl>(control, "finalResultControl"), "stateLabel").Text);
            }
        }

        [Fact]
        public void OnlyTheDataSetsTickedGoIntoTheFinalTable()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                DataSet(control, "customers").Checked = false;
                Assert.Equal(new[] { false, true }, project.FinalExportSettings.DataSetsToInclude);
                Preview(control, engine);
                // The lead's group keeps the lead alone, as its first record.
                Assert.Equal(new[] { "2,leads,0", "0,leads,1" }, Rows(engine.FinalExportTable, "Group ID", "Data source name", "Record"));

                DataSet(control, "leads").Checked = false;
                Assert.False(Field<Button>(Field<FinalResultControl>(control, "finalResultControl"), "previewSimpleButton").Enabled);
            }
        }

        [Fact]
        public void RestoreSettingsTicksTheDataSetsAsTheProjectHadThem()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                DataSet(control, "leads").Checked = false;
                Assert.Equal(new[] { true, false }, project.FinalExportSettings.DataSetsToInclude);

                Click(control, "Restore settings");
                Assert.Equal(new[] { true, true }, project.FinalExportSettings.DataSetsToInclude);
                Assert.True(DataSet(control, "leads").Checked);
                Assert.True(Field<Button>(Field<FinalResultControl>(control, "finalResultControl"), "previewSimpleButton").Enabled);
            }
        }

        [Fact]
        public void ARenamedDataSourceIsShownUnderItsNewName()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                project[1].Alias = "prospects";
                // As the main window's handler of a changed alias calls it.
                control.RefreshDataSourceNames(null, null);
                Assert.Equal(new[] { "customers", "prospects" }, All(control).OfType<CheckEdit>().Select(c => c.Text));
            }
        }

        [Fact]
        public void TheFinalTableIsExportedToACsvFileAndAnExcelWorkbook()
        {
            var csv = Path.Combine(TempDir(), "final.csv");
            var xlsx = Path.Combine(TempDir(), "final.xlsx");
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                Preview(control, engine);
                var result = Field<FinalResultControl>(control, "finalResultControl");
                // A trial copy does not export.
                Assert.False(Field<Button>(result, "exportSimpleButton").Enabled);

                // What the Export button runs.
                var view = Field<GridView>(result, "finalGridView");
                ExportFormHelper.StaticLookAndFeel = new UserLookAndFeel(form);
                Run(() => ExportFormHelper.Export(engine.FinalExportTable, view, new[] { SourceDb.VelviNexProject }),
                    Confirm(d =>
                    {
                        Target(d, SourceDb.CSV);
                        Field<TextEdit>(d, "TableNameTextEdit").Text = "final";
                    }),
                    CsvFile(csv));
                Run(() => ExportFormHelper.Export(engine.FinalExportTable, view, new[] { SourceDb.VelviNexProject }),
                    Confirm(d =>
                    {
                        Target(d, SourceDb.XLSX);
                        Field<TextEdit>(d, "TableNameTextEdit").Text = "final";
                    }),
                    PickFile(xlsx));
            }

            var lines = File.ReadAllLines(csv).Select(l => l.Replace("\"", "")).ToArray();
            Assert.Equal("Group ID,Data source,Data source name,Record,Master,Selected,Not duplicate,MDs,First,Last,Phone,City", lines[0]);
            Assert.Equal(5, lines.Length);
            Assert.StartsWith("2,0,customers,3,", lines[2]);
            using (var stream = File.OpenRead(xlsx))
            {
                var sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal("Data source name", sheet.GetRow(0).GetCell(2).StringCellValue);
                Assert.Equal("Zed", sheet.GetRow(4).GetCell(8).ToString());
            }
        }

        [Fact]
        public void TheFinalTableIsExportedIntoAMariaDbTable()
        {
            var name = DbServers.NewTableName("final");
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                Preview(control, engine);
                var reader = new MysqlDbHelper(DbServers.MariaDb());
                try
                {
                    // What the Export button runs once the export dialog and the MySQL connection dialog are answered.
                    Assert.True(DataExportHelper.ExportWithBulkCheck(engine.FinalExportTable, reader, new ExportSettings(SourceDb.MYSQL, string.Empty, name, false, false, false)));
                    var configuration = reader.GetConfiguration();
                    configuration.TableName = name;
                    configuration.SelectCmd = null;
                    reader.ReadTable(configuration, true);
                    Assert.Equal(12, reader.Fields.Count);
                    Assert.Equal("Data source name", reader.Fields[2].Name);
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                        rows.Add(reader.Value(2) + ":" + reader.Value(3) + ":" + reader.Value(8));
                    Assert.Equal(new[] { "customers:0:John", "customers:3:Mary", "customers:5:Peter", "leads:1:Zed" }, rows.OrderBy(r => r));
                }
                finally
                {
                    reader.Disconnect();
                    DbServers.OnMariaDb("DROP TABLE IF EXISTS " + name);
                }
            }
        }
    }
}
