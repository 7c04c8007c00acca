using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using gardelio.Data;
using gardelio.DataSourcesGUI;
using gardelio.ImportSourcesWizard;
using gardelio.ImportSourcesWizard.Controls;
using gardelio.Tests.gardelio.Data.Connectors;
using VelviNex.Connectors;
using VelviNex.Data.Import.Entities;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.DataSources
{
    /// <summary>The wizard's Custom SQL page on the MariaDB test server.</summary>
    public partial class DataImportTabTests
    {
        [Fact]
        public void CustomSqlShowsTheServersErrorOnItsWholeIssuesPageAndImportsAGoodQueryTicked()
        {
            var pets = DbServers.NewTableName("pets");
            DbServers.OnMariaDb("CREATE TABLE " + pets + " (id INT, name VARCHAR(20)); INSERT INTO " + pets + " VALUES (1, 'Rex'), (2, 'Tom')");
            string issues = null, query = null;
            bool issuesFillPage = false, previewFillsPage = false, fieldsFillPage = false;
            // The query of the page, typed and run as the user does.
            Action<CustomImportScriptControl, string> run = (script, sql) =>
            {
                Field<ICSharpCode.TextEditor.TextEditorControl>(script, "ScriptTextEditorControl").Text = sql;
                Click(script, "Run");
            };
            Func<Control, bool> fillsPage = view => view.Size == view.Parent.ClientSize;
            try
            {
                using (var project = NewProject())
                using (var control = new DataSourcesControl())
                {
                    control.AssignProject(project);
                    Run(() => Click(control, "Add data sources..."),
                        ChooseSource(SourceDb.MYSQL),
                        On<MySqlConnectorForm>(form =>
                        {
                            ConnectorDialogTests.TypeConnection(form, DbServers.Password);
                            Field<ComboBoxEdit>(form, "databaseComboBoxEdit").Text = DbServers.Database;
                            Field<SimpleButton>(form, "ok_SimpleButton").PerformClick();
                        }),
                        () => Field<CustomSqlElement>(Field<CustomImportScriptControl>(Open<ImportDataSourcesWizard>(), "CustomScriptControl"), "_currentElement") != null,
                        On<ImportDataSourcesWizard>(wizard =>
                        {
                            Field<XtraTabControl>(wizard, "TableOrScriptTabControl").SelectedTabPage = Field<XtraTabPage>(wizard, "ScriptXtraTabPage");
                            var script = Field<CustomImportScriptControl>(wizard, "CustomScriptControl");
                            run(script, "SELECT id, colour FROM " + pets);
                            var box = Field<MemoEdit>(script, "IssuesMemoEdit");
                            issues = box.Text;
                            issuesFillPage = box.Visible && fillsPage(box);

                            run(script, "SELECT id, name FROM " + pets);
                            previewFillsPage = fillsPage(Field<DevExpress.XtraGrid.GridControl>(script, "PreviewGridControl"));
                            // The fields' grid too, down to its selection bar.
                            var fields = Field<Control>(script, "FieldsSelectionControl");
                            fieldsFillPage = fillsPage(fields) && Field<Control>(fields, "gridControl").Bottom == Field<Control>(fields, "gridSelectionControl").Top;
                            var view = Field<GridView>(script, "ConnectionsGridView");
                            ClickCheckBox(view, 0, view.Columns["Include"]);
                            query = ((CustomSqlElement)view.GetRow(0)).Name;
                            Click(wizard, "Import");
                        }),
                        FinishWhenImported());

                    Assert.Contains("Unknown column 'colour'", issues);
                    Assert.True(issuesFillPage);
                    Assert.True(previewFillsPage);
                    Assert.True(fieldsFillPage);
                    // The query is a source of its own (a database with one table has it ticked too).
                    var source = project.Single(s => s.Name == query);
                    Assert.Equal(new[] { "id", "name" }, source.InputTable.GetColumnNames());
                    Assert.Equal(new[] { "Rex", "Tom" }, new[] { 0, 1 }.Select(row => source.InputTable.GetData(row, 1)));
                }
            }
            finally
            {
                DbServers.OnMariaDb("DROP TABLE " + pets);
            }
        }
    }
}
