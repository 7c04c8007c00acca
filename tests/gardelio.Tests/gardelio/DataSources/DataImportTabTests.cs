using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.DataSourcesGUI;
using gardelio.ImportSourcesWizard;
using gardelio.Matching.Project;
using VelviNex.Connectors;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.DataSources
{
    /// <summary>
    /// The Data Import tab driven as the main window drives it: the project assigned, then the
    /// tab's own buttons, with the windows they open answered as a user would.
    /// </summary>
    [Collection("Data")]
    public class DataImportTabTests
    {
        static DataImportTabTests()
        {
            // The connector dialogs follow the main window's look and feel, which its constructor sets.
            MainForm.GlobalLookAndFeel = new DefaultLookAndFeel(new System.ComponentModel.Container()).LookAndFeel;
        }

        private static ProjectInfo NewProject() =>
            new ProjectInfo(null, null, null) { ProjectName = "P" + Guid.NewGuid().ToString("N").Substring(0, 8) };

        private static string Csv(string name, params string[] lines)
        {
            var file = Path.Combine(TempDir(), name + ".csv");
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>A step that chooses a kind of source on the wizard's first page and goes on.</summary>
        private static Func<bool> ChooseSource(SourceDb sourceDb) => On<ImportDataSourcesWizard>(wizard =>
        {
            wizard.ViewModel.SelectedSource = sourceDb;
            Click(wizard, "Next >");
        });

        /// <summary>A step that waits for the import to end, then closes the wizard with Finish.</summary>
        private static Func<bool> FinishWhenImported() => () =>
        {
            var wizard = Open<ImportDataSourcesWizard>();
            var finish = All(wizard).OfType<Button>().FirstOrDefault(b => b.Text == "Finish");
            if (finish == null || !finish.Visible || !finish.Enabled)
                return false;
            finish.PerformClick();
            return true;
        };

        [Fact]
        public void CsvFileIsImportedThroughTheWizardUnderItsAliasWithoutTheColumnLeftOut()
        {
            var csv = Csv("customers", "Name,City,Phone", "Ann,Oslo,11", "Bob,Rome,22");
            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.CSV),
                    On<CsvConnectorForm>(dialog =>
                    {
                        dialog.FileName = csv;
                        Click(dialog, "OK");
                    }),
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        var table = wizard.ViewModel.Tables.Single();
                        Assert.True(table.Selected);
                        table.Alias = "Clients";
                        table.Fields.Single(f => f.Name == "Phone").Included = false;
                        Click(wizard, "Import");
                    }),
                    FinishWhenImported());

                var source = project.Single();
                Assert.Equal("Clients", source.Alias);
                Assert.Equal(new[] { "Name", "City" }, source.InputTable.GetColumnNames());
                Assert.Equal(2, source.InputTable.RecordCount);
                Assert.Equal("Rome", source.InputTable.GetData(1, 1));
                Assert.StartsWith(Path.GetFullPath(project.DataPath), Path.GetFullPath(source.InputTable.FilesPath));
            }
        }
    }
}
