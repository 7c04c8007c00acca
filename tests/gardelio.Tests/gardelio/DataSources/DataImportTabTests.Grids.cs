using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.DataSources;
using gardelio.DataSourcesGUI;
using gardelio.ImportSourcesWizard;
using gardelio.ImportSourcesWizard.Controls;
using VelviNex.Connectors;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.DataSources
{
    /// <summary>The grids of the Data Import tab and its wizard, edited with the mouse and keyboard as a user edits them.</summary>
    public partial class DataImportTabTests
    {
        /// <summary>Clicks the check box of a cell, as the mouse does.</summary>
        internal static void ClickCheckBox(GridView view, int row, GridColumn column)
        {
            var grid = view.GridControl.Grid;
            var index = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == column).Index;
            grid.CurrentCell = grid[index, row];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(index, row) });
        }

        private static GridView TablesView(ImportDataSourcesWizard wizard) =>
            (GridView)Field<DevExpress.XtraGrid.GridControl>(Field<SelectDataTablesControl>(wizard, "SelectTablesControl"), "TablesGridControl").MainView;

        [Fact]
        public void SheetsTickedAndRenamedInTheWizardsGridAreImportedUnderTheirNewNames()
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
                        var view = TablesView(wizard);
                        var grid = view.GridControl.Grid;
                        ClickCheckBox(view, 0, view.Columns["Selected"]);
                        ClickCheckBox(view, 1, view.Columns["Selected"]);
                        grid.CurrentCell = grid[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == view.Columns["Alias"]).Index, 1];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = "Southern";
                        grid.EndEdit();
                        Click(wizard, "Import");
                    }),
                    FinishWhenImported());

                Assert.Equal(new[] { "North", "Southern" }, project.Select(s => s.Alias).OrderBy(a => a));
            }
        }

        [Fact]
        public void TheColumnsTabShowsTheSelectionBarUnderTheFieldsWhoseActionsTickAndUntickEveryField()
        {
            var csv = Csv("contacts", "Name,City,Phone", "Ann,Oslo,11");
            bool barShown = false;
            bool[] unselected = null, inverted = null;
            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.CSV),
                    Export.ExportTests.CsvFile(csv),
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        var tables = Field<SelectDataTablesControl>(wizard, "SelectTablesControl");
                        Field<DevExpress.XtraTab.XtraTabControl>(tables, "TableDetailsTabControl").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(tables, "ColumnsTabPage");
                        var fields = Field<Control>(tables, "FieldsSelectionControl");
                        var bar = Field<Control>(fields, "gridSelectionControl");
                        barShown = bar.Visible && fields.ClientRectangle.Contains(bar.Bounds) && !Field<Control>(fields, "gridControl").Bounds.IntersectsWith(bar.Bounds);
                        var view = Field<GridView>(fields, "gridView");
                        view.FocusedColumn = view.Columns["Included"];
                        var table = wizard.ViewModel.Tables.Single();
                        ClickItem(bar, "Unselect all");
                        unselected = table.Fields.Select(f => f.Included).ToArray();
                        ClickItem(bar, "Invert");
                        inverted = table.Fields.Select(f => f.Included).ToArray();
                        Click(wizard, "Import");
                    }),
                    FinishWhenImported());

                Assert.True(barShown);
                Assert.Equal(new[] { false, false, false }, unselected);
                Assert.Equal(new[] { true, true, true }, inverted);
            }
        }

        [Fact]
        public void AnAliasTakenByAnotherTableIsMarkedOnItsOwnRowUntilItIsMended()
        {
            var workbook = Workbook();
            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                DataGridView grid = null;
                var alias = -1;
                // Types the alias of row 1, then clicks row 0.
                void SetAlias(string text)
                {
                    grid.CurrentCell = grid[alias, 1];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                    grid.CurrentCell = grid[alias, 0];
                }
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.XLSX),
                    PickFile(workbook),
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        var view = TablesView(wizard);
                        grid = view.GridControl.Grid;
                        alias = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == view.Columns["Alias"]).Index;
                        ClickCheckBox(view, 0, view.Columns["Selected"]);
                        ClickCheckBox(view, 1, view.Columns["Selected"]);
                        SetAlias((string)grid[alias, 0].Value);
                    }),
                    () => grid.CurrentCellAddress.Y == 1,
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        Assert.Equal("", grid[alias, 0].ErrorText);
                        Assert.NotEqual("", grid[alias, 1].ErrorText);
                        SetAlias("Southern");
                        Assert.Equal(new[] { "", "" }, new[] { grid[alias, 0].ErrorText, grid[alias, 1].ErrorText });
                        Click(wizard, "Import");
                    }),
                    FinishWhenImported());

                Assert.Equal(new[] { "North", "Southern" }, project.Select(s => s.Alias).OrderBy(a => a));
            }
        }

        [Fact]
        public void ASourceOfOneTableChosenAfterGoingBackFromAWorkbookOfTwoSheetsIsListedAloneAndImported()
        {
            var workbook = Workbook();
            var csv = Csv("towns", "Town,People", "Oslo,700000");
            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                control.AssignProject(project);
                Run(() => Click(control, "Add data sources..."),
                    ChooseSource(SourceDb.XLSX),
                    PickFile(workbook),
                    () => Open<ImportDataSourcesWizard>()?.ViewModel.Tables.Count == 2,
                    On<ImportDataSourcesWizard>(wizard => Click(wizard, "< Back")),
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        wizard.ViewModel.SelectedSource = SourceDb.CSV;
                        Click(wizard, "Next");
                    }),
                    Answer("Yes"),
                    On<CsvConnectorForm>(dialog =>
                    {
                        dialog.FileName = csv;
                        Click(dialog, "OK");
                    }),
                    On<ImportDataSourcesWizard>(wizard =>
                    {
                        Assert.Equal(1, TablesView(wizard).DataRowCount);
                        Click(wizard, "Import");
                    }),
                    FinishWhenImported());

                Assert.Equal("towns", project.Single().Alias);
            }
        }

        [Fact]
        public void ThePreviewShowsTheColumnsOfEachSourceSelected()
        {
            using (var project = NewProject())
            using (var control = new DataSourcesControl())
            {
                DataProfile.DataProfileTabTests.Import(project, "towns", "Town,People\nOslo,700000\n");
                DataProfile.DataProfileTabTests.Import(project, "clients", "Id,Name,City,Phone,Email\n1,Ann,Oslo,11,ann@example.org\n");
                control.AssignProject(project);
                var sources = (GridView)Field<DevExpress.XtraGrid.GridControl>(control, "sourcesGridControl").MainView;
                var preview = Field<DevExpress.XtraGrid.GridControl>(control, "previewGridControl").Grid;
                foreach (var name in new[] { "towns", "clients" })
                    sources.FocusedRowHandle = Enumerable.Range(0, sources.DataRowCount)
                        .Single(row => sources.GetRow(row) is DataSourceDescription source && source.Name == name && source.ProjectName == project.ProjectName);

                Assert.Equal(new[] { "Id", "Name", "City", "Phone", "Email" }, preview.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal("ann@example.org", preview[4, 0].FormattedValue);
            }
        }
    }
}
