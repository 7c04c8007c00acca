using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.DataSources;
using gardelio.DataSourcesGUI;
using gardelio.ImportSourcesWizard;
using gardelio.Matching.Project;
using gardelio.Project;
using VelviNex.Data.Import.Helpers;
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
    public partial class DataImportTabTests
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
        [Fact]
        public void SalesforceObjectIsImportedThroughTheWizardAfterSigningIn()
        {
            var org = TempDir();
            File.WriteAllText(Path.Combine(org, "users"), "ann@example.org:pw:TOKEN\n");
            var contact = new System.Data.DataTable("Contact");
            contact.Columns.Add("Id", typeof(string));
            contact.Columns.Add("LastName", typeof(string));
            contact.Rows.Add("003A", "Nordmann");
            new ServiceProviders.Common.ObjectFolder(org).Save(contact);
            ServiceProviders.Salesforce.SalesforceSession.ProductionFolder = org;

            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.Salesforce),
                    On<global::gardelio.ConnectorsGUI.Salesforce.SfConnectorForm>(form =>
                    {
                        Field<DevExpress.XtraEditors.TextEdit>(form, "userNameTextEdit").Text = "ann@example.org";
                        Field<DevExpress.XtraEditors.TextEdit>(form, "passwordTextEdit").Text = "pw";
                        Field<DevExpress.XtraEditors.TextEdit>(form, "tokenTextEdit").Text = "TOKEN";
                        Click(form, "OK");
                    }),
                    On<ImportDataSourcesWizard>(wizard => Click(wizard, "Import")),
                    FinishWhenImported());

                var source = project.Single();
                Assert.Equal("Contact", source.Name);
                Assert.Equal("Nordmann", source.InputTable.GetData(0, 1));
            }
        }

        /// <summary>A project with one CSV source imported through the tab, as the user does it.</summary>
        private static ProjectInfo ProjectWithCsvSource(DataSourcesControl control, string csv)
        {
            var project = NewProject();
            control.AssignProject(project);
            Run(() => Click(control, "Add data sources..."),
                ChooseSource(SourceDb.CSV),
                On<CsvConnectorForm>(dialog =>
                {
                    dialog.FileName = csv;
                    Click(dialog, "OK");
                }),
                On<ImportDataSourcesWizard>(wizard => Click(wizard, "Import")),
                FinishWhenImported());
            Assert.Equal(1, project.DataSourceCount);
            return project;
        }

        /// <summary>A workbook with the sheets North and South.</summary>
        private static string Workbook()
        {
            var workbook = Path.Combine(TempDir(), "regions.xlsx");
            var fields = new List<Field> { new Field { Ordinal = 0 }, new Field { Ordinal = 1 } };
            fields[0].SetName("Name");
            fields[1].SetName("Town");
            using (var writer = new Excel2007(workbook))
            {
                foreach (var sheet in new[] { "North", "South" })
                {
                    Assert.True(writer.CreateTable(null, sheet, fields, false, true));
                    writer.InsertValues(sheet, new List<object> { sheet + " Ann", "Oslo" }, fields);
                }
                writer.Disconnect();
            }
            return workbook;
        }

        [Fact]
        public void WorkbookSheetsPickedInTheWizardAreImported()
        {
            var workbook = Workbook();
            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.XLSX),
                    PickFile(workbook),
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        Assert.Equal(new[] { "North", "South" }, wizard.ViewModel.Tables.Select(t => t.Name));
                        // The user ticks the sheet in the tables grid.
                        var view = TablesView(wizard);
                        var south = Enumerable.Range(0, view.DataRowCount).Single(row => ((VelviNex.Data.Import.Descriptors.TableDescriptor)view.GetRow(row)).Name == "South");
                        view.FocusedRowHandle = south;
                        view.SetRowCellValue(south, view.Columns["Selected"], true);
                        Click(wizard, "Import");
                    }),
                    FinishWhenImported());

                var source = project.Single();
                Assert.Equal("South", source.Alias);
                Assert.Equal("South Ann", source.InputTable.GetData(0, 0));
            }
        }

        [Fact]
        public void FixedWidthFileIsImportedWithTheLayoutLoadedForIt()
        {
            var dir = TempDir();
            var data = Path.Combine(dir, "people.prn");
            File.WriteAllLines(data, new[] { "Ann  Oslo  ", "Bob  Rome  " });
            var layout = Path.Combine(dir, "people layout.ini");
            using (var file = new global::gardelio.Data.FixedWidth.FixedWidthFile())
            {
                file.FixedWidthFields.Add("Name", typeof(string), 5);
                file.FixedWidthFields.Add("City", typeof(string), 6);
                file.SaveHeader(layout);
            }

            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.FIXED),
                    On<FixedWidthFileConnectorForm>(dialog => Click(dialog, "Browse")),
                    PickFile(data),
                    On<FixedWidthFileConnectorForm>(dialog => ClickItem(dialog, "Load layout...")),
                    PickFile(layout),
                    On<FixedWidthFileConnectorForm>(dialog => Click(dialog, "OK")),
                    On<ImportDataSourcesWizard>(wizard => Click(wizard, "Import")),
                    FinishWhenImported());

                var table = project.Single().InputTable;
                Assert.Equal(new[] { "Name", "City" }, table.GetColumnNames());
                Assert.Equal("Rome", table.GetData(1, 1));
            }
        }

        [Fact]
        public void CancelledImportLeavesTheProjectWithoutTheSource()
        {
            var csv = Csv("large", new[] { "Id,Text" }.Concat(Enumerable.Range(1, 300000).Select(i => i + ",row " + i)).ToArray());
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
                    On<ImportDataSourcesWizard>(wizard => Click(wizard, "Import")),
                    On<ImportDataSourcesWizard>(wizard => Click(wizard, "Cancel import")),
                    Answer("Yes"),
                    Answer("OK"));

                Assert.Equal(0, project.DataSourceCount);
                Assert.Empty(Directory.GetFiles(DataSourcesStorage.SharedSourcesUncompletePath));
            }
        }

        [Fact]
        public void ImportedSourceIsPreviewedDescribedRenamedAndRemoved()
        {
            var csv = Csv("towns", "Town,People", "Oslo,700000", "Rome,2800000");
            using (var control = new DataSourcesControl())
            using (var project = ProjectWithCsvSource(control, csv))
            {
                var preview = (GridView)Field<DevExpress.XtraGrid.GridControl>(control, "previewGridControl").MainView;
                Assert.Equal(2, preview.DataRowCount);

                Run(() => Click(control, "Properties..."),
                    On<DataSourcePropertiesForm>(form =>
                    {
                        var table = (InputTableDescription)Field<DevExpress.XtraVerticalGrid.PropertyGridControl>(form, "inputInfoPropertyGridControl").SelectedObject;
                        Assert.Equal(2, table.RecordCount);
                        Assert.Equal(2, table.ColumnCount);
                        form.Close();
                    }));

                Run(() => Click(control, "Rename..."),
                    On<EditDataSourceDialog>(dialog =>
                    {
                        dialog.DataSourceName = "Cities";
                        Click(dialog, "OK");
                    }));
                Assert.Equal("Cities", project.Single().Alias);

                Run(() => Click(control, "Remove"), Answer("Yes"));
                Assert.Equal(0, project.DataSourceCount);
            }
        }

        [Fact]
        public void RefreshTakesTheChangedFileAndAsksBeforeLeavingAnUnreachableSourceAsItIs()
        {
            var csv = Csv("stock", "Item,Count", "pen,3");
            using (var control = new DataSourcesControl())
            using (var project = ProjectWithCsvSource(control, csv))
            {
                File.AppendAllLines(csv, new[] { "ink,5" });
                Run(() => Click(control, "Refresh"), () => project.Single().InputTable.RecordCount == 2);

                File.Delete(csv);
                Run(() => Click(control, "Refresh"),
                    On<InaccessibleSourcesForm>(form => Click(form, "Cancel")));
                Assert.Equal(2, project.Single().InputTable.RecordCount);
            }
        }

        [Fact]
        public void ProjectWhoseSourceFileMovedIsPointedAtTheNewPlace()
        {
            var csv = Csv("orders", "Order,Total", "A1,10", "A2,20");
            string projectFile;
            using (var control = new DataSourcesControl())
            using (var project = ProjectWithCsvSource(control, csv))
            {
                projectFile = project.FullProjectFileName;
                project.Save(projectFile);
            }
            var moved = Path.Combine(TempDir(), "orders 2026.csv");
            File.Move(csv, moved);

            using (var project = new ProjectInfo(null, null, null) { ProjectName = Path.GetFileNameWithoutExtension(projectFile) })
            using (var form = new ProjectFilesExistanceForm(project))
            {
                form.SelectedProjectFullName = projectFile;
                var configurations = Field<ProjectInputConfigurations>(form, "_projectInputConfigurations");
                Assert.True(configurations[0].Critical || !configurations[0].FileExists);

                // The button of the File Name cell's open editor, as the user presses it.
                form.Show();
                var files = Field<GridView>(form, "filesGridView");
                files.FocusedColumn = files.Columns[2];
                files.ShowEditor();
                var button = All(form).OfType<DevExpress.XtraEditors.ButtonEdit>().Where(e => e.Visible).SelectMany(e => All(e).OfType<Button>()).First();
                Run(() => button.PerformClick(),
                    On<CsvConnectorForm>(dialog =>
                    {
                        dialog.FileName = moved;
                        Click(dialog, "OK");
                    }),
                    On<global::gardelio.Matching.Forms.FieldsChooserRenamerForm>(dialog => Click(dialog, "OK")),
                    () => Field<ProjectInputConfigurations>(form, "_projectInputConfigurations")[0].FileExists);
                Assert.NotEqual(true, files.GridControl.Grid.EditingControl?.Visible);
                Assert.Equal(moved, files.GetRowCellDisplayText(0, files.Columns[2]));
            }

            using (var reopened = new ProjectInfo())
            {
                Assert.True(reopened.Load(projectFile, false), reopened.LastError);
                Assert.Equal(moved, reopened.Single().Reader.GetConfiguration().FileName);
                Assert.Equal(2, reopened.Single().InputTable.RecordCount);
            }
        }

        [Fact]
        public void TableAliasesStayDistinctFileNamesAndImportNeedsAValidSelection()
        {
            var tables = new List<VelviNex.Data.Import.Descriptors.TableDescriptor>
            {
                new VelviNex.Data.Import.Descriptors.TableDescriptor { Name = "Orders" },
                new VelviNex.Data.Import.Descriptors.TableDescriptor { Name = "orders" },
                new VelviNex.Data.Import.Descriptors.TableDescriptor { Name = "a/b" }
            };
            DescriptorHelper.UpdateTableAliases(tables, new List<VelviNex.Data.Import.Descriptors.SourceDescriptor>(), new[] { "ORDERS" });
            Assert.Equal(new[] { "Orders_2", "orders_3", "a_b" }, tables.Select(t => t.Alias));
            Assert.True(DescriptorHelper.IsInvalidWinName("a/b", out var symbol));
            Assert.Equal('/', symbol);

            using (var wizard = new ImportDataSourcesWizard())
            {
                var selectTables = Field<global::gardelio.ImportSourcesWizard.Controls.SelectDataTablesControl>(wizard, "SelectTablesControl");
                wizard.ViewModel.ProjectSources = new[] { "CLIENTS" };
                wizard.ViewModel.AddDescriptor(new VelviNex.Data.Import.Descriptors.SourceDescriptor
                {
                    Tables = { new VelviNex.Data.Import.Descriptors.TableDescriptor { Name = "Clients", Alias = "clients", Selected = true } }
                });
                selectTables.RefreshDataSource();
                Assert.False(selectTables.ImportIsPossible());
                wizard.ViewModel.Tables[0].Alias = "Buyers";
                Assert.True(selectTables.ImportIsPossible());
            }
        }

        [Fact]
        public void RenamedSourceIsListedOnceAndANameTheLibraryHasIsRefused()
        {
            using (var control = new DataSourcesControl())
            using (var project = ProjectWithCsvSource(control, Csv("towns", "Town", "Oslo")))
            {
                // Another source of the project is kept in the data library only.
                var storage = new DataSourcesStorage();
                storage.LoadSources(DataSourcesStorage.SourcesConfigFile);
                storage.AddSource(new DataSourceDescription { Name = "rivers", ProjectName = project.ProjectName });
                storage.SaveSources(DataSourcesStorage.SourcesConfigFile);

                Run(() => Click(control, "Rename..."), On<EditDataSourceDialog>(dialog =>
                {
                    dialog.DataSourceName = "Cities";
                    Click(dialog, "OK");
                }));
                var listed = (IEnumerable<DataSourceDescription>)Field<DevExpress.XtraGrid.GridControl>(control, "sourcesGridControl").DataSource;
                Assert.Equal(new[] { "Cities", "rivers" }, listed.Where(s => s.ProjectName == project.ProjectName).Select(s => s.Name));

                Run(() => Click(control, "Rename..."), On<EditDataSourceDialog>(dialog =>
                {
                    dialog.DataSourceName = "Rivers";
                    Click(dialog, "OK");
                }), Answer("OK"));
                Assert.Equal("Cities", project.Single().Alias);
            }
        }

        [Fact]
        public void EachSourceIsListedWithTheDatesTheLibraryKeepsForIt()
        {
            using (var control = new DataSourcesControl())
            using (var project = ProjectWithCsvSource(control, Csv("towns", "Town", "Oslo")))
            {
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.CSV),
                    On<CsvConnectorForm>(dialog =>
                    {
                        dialog.FileName = Csv("rivers", "River", "Nile");
                        Click(dialog, "OK");
                    }),
                    On<ImportDataSourcesWizard>(wizard => Click(wizard, "Import")),
                    FinishWhenImported());

                var storage = new DataSourcesStorage();
                storage.LoadSources(DataSourcesStorage.SourcesConfigFile);
                var kept = storage.Sources.Where(s => s.ProjectName == project.ProjectName).OrderBy(s => s.Name).ToList();
                var listed = ((IEnumerable<DataSourceDescription>)Field<DevExpress.XtraGrid.GridControl>(control, "sourcesGridControl").DataSource)
                    .Where(s => s.ProjectName == project.ProjectName).OrderBy(s => s.Name).ToList();
                Assert.Equal(new[] { "rivers", "towns" }, listed.Select(s => s.Name));
                Assert.Equal(kept.Select(s => (s.DateAdded, s.DateUpdated)), listed.Select(s => (s.DateAdded, s.DateUpdated)));
            }
        }

        [Fact]
        public void ProjectWhoseSourceFileAndImportedTableAreGoneIsPointedAtTheMovedFile()
        {
            var csv = Csv("invoices", "Invoice,Total", "I1,10", "I2,20");
            string projectFile;
            using (var control = new DataSourcesControl())
            using (var project = ProjectWithCsvSource(control, csv))
            {
                projectFile = project.FullProjectFileName;
                project.Save(projectFile);
                var table = project.Single().InputTable;
                project.Single().InputTable = null;
                table.ToDeleteFilesAfterClosing = true;
                table.Dispose();
            }
            var moved = Path.Combine(TempDir(), "invoices.csv");
            File.Move(csv, moved);

            // As the main window opens the project: a blank project reads the file's sources and
            // the dialog is given the file.
            using (var project = new ProjectInfo(null, null, null))
            using (var form = new ProjectFilesExistanceForm(project))
            {
                project.GetDatasourceRederConfigurations(projectFile);
                form.SelectedProjectFullName = projectFile;
                form.Show();
                var grid = Field<DevExpress.XtraGrid.GridControl>(form, "filesGridControl").Grid;
                Assert.Equal(1, grid.RowCount);
                // The user presses the button of the source's file name.
                var cell = grid.GetCellDisplayRectangle(2, 0, false);
                Run(() => typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(2, 0, cell.Width - 8, cell.Height / 2, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) }),
                    On<CsvConnectorForm>(dialog =>
                    {
                        dialog.FileName = moved;
                        Click(dialog, "OK");
                    }),
                    On<global::gardelio.Matching.Forms.FieldsChooserRenamerForm>(dialog => Click(dialog, "OK")),
                    () => Field<ProjectInputConfigurations>(form, "_projectInputConfigurations")[0].Imported);
            }

            using (var reopened = new ProjectInfo())
            {
                Assert.True(reopened.Load(projectFile, false), reopened.LastError);
                Assert.Equal(moved, reopened.Single().Reader.GetConfiguration().FileName);
            }
        }

        [Fact]
        public void SecondCsvImportRunsWhileTheFirstSourceIsPreviewed()
        {
            var header = "FirstName,LastName,Address,City,ZIP,Email";
            var first = Csv("cust1", new[] { header }.Concat(Enumerable.Range(1, 8).Select(i => "John,Smith,12 Oak Street,Springfield,1234" + i + ",js@x.com")).ToArray());
            var second = Csv("cust2", header, "Mary,Jonson,45 Pine Rd,Riverton,54321,mj@x.com");
            using (var form = new Form { ClientSize = new System.Drawing.Size(980, 640) })
            using (var control = new DataSourcesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                // The preview laid out as in the main window: six columns just short of filling
                // its 971 pixels, eight rows that just fit in its 214.
                var preview = Field<DevExpress.XtraGrid.GridControl>(control, "previewGridControl");
                form.ClientSize += new System.Drawing.Size(971 - preview.Width, 0);
                ((SplitContainer)preview.Parent.Parent).SplitterDistance += preview.Height - 214;
                using (var project = ProjectWithCsvSource(control, first))
                {
                    Run(() => Click(control, "Add data sources..."),
                        ChooseSource(SourceDb.CSV),
                        On<CsvConnectorForm>(dialog =>
                        {
                            dialog.FileName = second;
                            Click(dialog, "OK");
                        }),
                        On<ImportDataSourcesWizard>(wizard => Click(wizard, "Import")),
                        FinishWhenImported());
                    Assert.Equal(2, project.DataSourceCount);
                }
            }
        }

        [Fact]
        public void FixedWidthAndDatabaseConnectorDialogsShowTheirControlsInTheirWindows()
        {
            using (var fixedWidth = new FixedWidthFileConnectorForm())
            using (var database = new global::gardelio.ConnectorsGUI.CDataConnectors.Common.ConnectorForm(SourceDb.PostgreSql, string.Empty, false))
            {
                fixedWidth.Show();
                database.Show();
                Application.DoEvents();
                bool Inside(Control area, string name)
                {
                    var control = area.Controls.Find(name, true).Single();
                    return area.ClientRectangle.Contains(area.RectangleToClient(control.RectangleToScreen(control.ClientRectangle)));
                }

                Assert.All(new[] { "browseSimpleButton", "fileNameTextEdit", "delimiterRadioGroup", "dataGridControl", "ok_SimpleButton" },
                    name => Assert.True(Inside(fixedWidth, name), name));
                var delimiters = (DevExpress.XtraEditors.RadioGroup)fixedWidth.Controls.Find("delimiterRadioGroup", true).Single();
                Assert.Equal(new[] { "None", "Tab", "Semicolon", "Comma", "Space", "Other" }, delimiters.Properties.Items.Select(i => i.Description));
                Assert.True(Inside(database.Controls.Find("settingsXtraTabPage", true).Single(), "testSimpleButton"));
            }
            // Made for a file to export, the form holds that file in the export folder.
            using (var export = new FixedWidthFileConnectorForm("list"))
                Assert.Equal(Path.Combine(global::gardelio.App.Paths.Export, "list.prn"), export.FixedWidthFile.FileName);
        }
    }
}
