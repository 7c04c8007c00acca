using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.ConnectorsGUI;
using gardelio.Data;
using gardelio.Export;
using gardelio.Forms;
using gardelio.XtraGridHelper;
using VelviNex.Connectors;
using Xunit;
using static gardelio.Tests.TestEnvironment;
using static gardelio.Tests.UiScript;
using static gardelio.Tests.gardelio.DataProfile.DataProfileTabTests;

namespace gardelio.Tests.gardelio.Export
{
    /// <summary>
    /// Export of a table as a screen's export button runs it: the export dialog, the target's own
    /// dialog, then the file; and the dialog's checks of the target.
    /// </summary>
    [Collection("Data")]
    public class ExportTests
    {
        /// <summary>Picks the target kind in the export dialog's list.</summary>
        internal static void Target(ExportDialog dialog, SourceDb sourceDb) =>
            Field<GridLookUpEdit>(Field<SourceTypeSelectorControl>(dialog, "DataSourceTypeSelectorControl"), "SourceTypesLookUpEdit").EditValue = sourceDb;

        internal static Func<bool> Confirm(Action<ExportDialog> fill) => On<ExportDialog>(dialog =>
        {
            fill(dialog);
            Click(dialog, "OK");
        });

        /// <summary>Gives the CSV target's own dialog a file and confirms it.</summary>
        internal static Func<bool> CsvFile(string file) => On<CsvConnectorForm>(form =>
        {
            Field<TextBox>(form, "fileTextBox").Text = file;
            Click(form, "OK");
        });

        [Fact]
        public void VisibleColumnsAndFilteredRowsOfAGridAreExportedToACsvFileAndTheExportIsAnnounced()
        {
            var project = NewProject();
            var table = Import(project, "customers", CustomersCsv).InputTable;
            var file = Path.Combine(TempDir(), "out.csv");
            ExportCompletedEventArgs completed = null;
            EventHandler<ExportCompletedEventArgs> onCompleted = (o, e) => completed = e;
            using (var form = new Form())
            {
                var grid = new GridControl { Parent = form };
                var view = new GridView { GridControl = grid };
                grid.MainView = view;
                grid.DataSource = new VirtualListDynamic(table);
                form.Show();
                view.PopulateColumns();
                view.Columns.Where(c => c.FieldName != "Name" && c.FieldName != "State").ToList().ForEach(c => c.Visible = false);
                view.ActiveFilterString = "[State] = 'NY'";
                ExportFormHelper.StaticLookAndFeel = new UserLookAndFeel(form);
                ExportFormHelper.ExportCompleted += onCompleted;
                try
                {
                    Run(() => ExportFormHelper.Export(table, view),
                        Confirm(d =>
                        {
                            Target(d, SourceDb.CSV);
                            Field<CheckEdit>(d, "ExportFilteredColumnsCheckEdit").Checked = true;
                            Field<TextEdit>(d, "TableNameTextEdit").Text = "out";
                        }),
                        CsvFile(file));
                }
                finally
                {
                    ExportFormHelper.ExportCompleted -= onCompleted;
                }
            }

            Assert.Equal(new[] { "Name,State", "Ann Lee,NY", "Eve Fox,ny" }, File.ReadAllLines(file).Select(l => l.Replace("\"", "")));
            Assert.True(completed.Exported);
            Assert.Equal(SourceDb.CSV, completed.SourceType);
            Assert.Equal(file, completed.FileName);
        }

        [Fact]
        public void AScheduledRunsTargetIsPickedWithoutWritingAnything()
        {
            var file = Path.Combine(TempDir(), "later.csv");
            ReaderConfiguration configuration = null;
            var picked = false;
            using (var form = new Form())
            {
                ExportFormHelper.StaticLookAndFeel = new UserLookAndFeel(form);
                Run(() => picked = ExportFormHelper.DefineConfiguration(out configuration),
                    Confirm(d =>
                    {
                        Target(d, SourceDb.CSV);
                        Field<TextEdit>(d, "TableNameTextEdit").Text = "later";
                    }),
                    CsvFile(file));
            }

            Assert.True(picked);
            Assert.Equal("later", configuration.TableName);
            Assert.Equal(file, configuration.FileName);
            Assert.False(File.Exists(file));
        }

        private static void Ok(ExportDialog dialog)
        {
            dialog.DialogResult = DialogResult.OK;
            dialog.Close();
        }

        [Fact]
        public void TheDialogStaysOpenForANameTheTargetCannotTakeOrMoreRecordsThanAWorksheetHolds()
        {
            using (var dialog = new ExportDialog(null, null, 70000, 10, false))
            {
                dialog.Show();
                Target(dialog, SourceDb.MSSQL);
                Field<TextEdit>(dialog, "TableNameTextEdit").Text = "Sales 2024";
                Ok(dialog);
                Assert.True(dialog.Visible);
                Assert.Contains("' '", Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(dialog, "errorProvider").GetError(Field<TextEdit>(dialog, "TableNameTextEdit")));

                Target(dialog, SourceDb.XLS);
                Field<TextEdit>(dialog, "TableNameTextEdit").Text = "Sales";
                Ok(dialog);
                Assert.True(dialog.Visible);

                // Only the 10 records the grid's filter leaves go to the worksheet.
                Field<CheckEdit>(dialog, "ExportFilteredColumnsCheckEdit").Checked = true;
                Ok(dialog);
                Assert.False(dialog.Visible);
                Assert.Equal(SourceDb.XLS, dialog.ExportParams.SourceType);
                Assert.Equal("Sales", dialog.ExportParams.TableName);
            }
        }
    }
}
