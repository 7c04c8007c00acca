using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardelio.Data;
using gardelio.Engine;
using gardelio.Matching;
using gardelio.Matching.Controls;
using gardelio.Matching.Project;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Survivorship
{
    /// <summary>
    /// The Survivorship tab driven as the main window drives it (the engine and the two rule
    /// lists made by ResultOverwritterHelper, then the tab's buttons), on the groups of the known
    /// duplicates: customers 0-2 (John/Jon/Smith Smith, one phone, Boston) and customers 3, 4 with
    /// leads 0 (Mary Jones; customers 3 without a phone, the lead in "Denver.").
    /// </summary>
    [Collection("Matching")]
    public class SurvivorshipTabTests
    {
        /// <summary>The row of the groups table that holds a source's record.</summary>
        internal static int Row(MatchEngine engine, int source, int record)
        {
            var table = engine.FinalScoresGroupsTable;
            return Enumerable.Range(0, table.RecordCount).Single(r => (int)table.GetData(r, 3) == source && (int)table.GetData(r, 4) == record);
        }

        internal static int Column(MatchEngine engine, string name)
        {
            var table = engine.FinalScoresGroupsTable;
            return Enumerable.Range(0, table.ColumnCount).Single(c => table.GetColumnName(c) == name);
        }

        internal static object Value(MatchEngine engine, int source, int record, string field) =>
            engine.FinalScoresGroupsTable.GetData(Row(engine, source, record), Column(engine, field));

        internal static void Set(MatchEngine engine, int source, int record, string field, object value) =>
            engine.FinalScoresGroupsTable.SetData(value, Row(engine, source, record), Column(engine, field));

        /// <summary>The masters of the groups, as "source:record", by group.</summary>
        private static string[] Masters(MatchEngine engine)
        {
            var table = engine.FinalScoresGroupsTable;
            return Enumerable.Range(0, table.RecordCount).Where(r => (bool)table.GetData(r, 2))
                .OrderBy(r => (int)table.GetData(r, 0)).Select(r => table.GetData(r, 3) + ":" + table.GetData(r, 4)).ToArray();
        }

        /// <summary>Sets a rule's cell as the rules grid writes an edit back (operation in column 1).</summary>
        private static void SetRule(ResultsOverwritter rules, string field, int column, object value) =>
            rules.SetData(value, rules.OverwriteFieldRulesList.FindIndex(r => r.FieldName == field), column);

        /// <summary>The tab in a shown window with the engine and both rule lists, as MainForm.InitResultControls sets it.</summary>
        private static SurvivorshipControl ShowTab(Form form, ProjectInfo project, MatchEngine engine)
        {
            project.ResultsOverwriter = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
            project.MasterRecordDeterminant = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
            var control = new SurvivorshipControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            control.ProjectInfo = project;
            control.MatchEngine = engine;
            control.ResultsOverwritter = project.ResultsOverwriter;
            control.MasterRecordDeterminant = project.MasterRecordDeterminant;
            control.Activate();
            return control;
        }

        [Fact]
        public void TheMasterIsDeterminedByTwoOrderedRulesAndMovingARuleUpChangesIt()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                var determined = 0;
                control.AfterDetermineMaster = () => determined++;
                var rules = project.MasterRecordDeterminant;
                Assert.Equal(new[] { "First", "Last", "Phone", "City" }, rules.OverwriteFieldRulesList.Select(r => r.FieldName));
                SetRule(rules, "First", 1, ResultsOverwritter.Longest);
                SetRule(rules, "Last", 1, ResultsOverwritter.Longest);

                // The longest first name: "Smith" (customers 2) and, in the second group, the first record of the Marys.
                Click(control, "Determine master");
                Assert.Equal(new[] { "0:2", "0:3" }, Masters(engine));
                Assert.Equal(1, determined);

                // The last name's rule first: John and Jon tie on "Smith", then John is the longer first name.
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "masterRecordGridView").FocusedRowHandle = 1;
                Click(control, "Move up");
                Assert.Equal(new[] { "Last", "First" }, rules.OverwriteFieldRulesList.Take(2).Select(r => r.FieldName));
                Click(control, "Determine master");
                Assert.Equal(new[] { "0:0", "0:3" }, Masters(engine));
            }
        }

        [Fact]
        public void AFieldIsOverwrittenWithTheLongestValueOnlyWhereEmptyAndUndone()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                var overwritten = 0;
                control.AfterOverwrite = () => overwritten++;
                control.ActiveTab = SurvivorshipControl.ActiveTabPage.Overwrite;
                var rules = project.ResultsOverwriter;
                SetRule(rules, "Phone", 1, ResultsOverwritter.Longest);
                SetRule(rules, "Phone", 2, ResultsOverwritter.FieldContainsEmptyValue);
                SetRule(rules, "City", 1, ResultsOverwritter.Longest);
                SetRule(rules, "City", 2, ResultsOverwritter.FieldContainsEmptyValue);

                Click(control, "Overwrite");
                Assert.Equal(1, overwritten);
                Assert.Equal("555-0199", Value(engine, 0, 3, "Phone"));
                // The cities were all filled: none took the longest ("Denver.").
                Assert.Equal("Denver", Value(engine, 0, 4, "City"));
                Assert.Equal("555-0101", Value(engine, 0, 0, "Phone"));
                Assert.Equal(1, engine.UndoableFinalScoresGroupsTable.PossibleUndoCount);

                engine.UndoableFinalScoresGroupsTable.Undo();
                Assert.True(string.IsNullOrEmpty(Value(engine, 0, 3, "Phone") as string));
            }
        }

        [Fact]
        public void AnOverwriteRunTellsItsProgressAsTheGroupsDoneOfAllGroups()
        {
            var onProgress = DataEvents.OnProgress;
            var told = new System.Collections.Generic.List<string>();
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                control.ActiveTab = SurvivorshipControl.ActiveTabPage.Overwrite;
                SetRule(project.ResultsOverwriter, "Phone", 1, ResultsOverwritter.Longest);
                // The main window's progress panel, as it takes DataEvents.OnProgress.
                DataEvents.OnProgress = (done, message, unit, perSecond, total) => told.Add(done + " of " + total + " " + unit);
                try
                {
                    Click(control, "Overwrite");
                }
                finally
                {
                    DataEvents.OnProgress = onProgress;
                }
            }

            Assert.Equal(new[] { "1 of 2 groups", "2 of 2 groups" }, told);
        }

        [Fact]
        public void EachRunIsOneUndoStep()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                SetRule(project.MasterRecordDeterminant, "First", 1, ResultsOverwritter.Shortest);
                Click(control, "Determine master");
                control.ActiveTab = SurvivorshipControl.ActiveTabPage.Overwrite;
                SetRule(project.ResultsOverwriter, "First", 1, ResultsOverwritter.FromMaster);
                Click(control, "Overwrite");
                Assert.Equal(new[] { "Jon", "Jon", "Jon" }, new[] { 0, 1, 2 }.Select(r => Value(engine, 0, r, "First")));
                Assert.Equal(2, engine.UndoableFinalScoresGroupsTable.PossibleUndoCount);

                engine.UndoableFinalScoresGroupsTable.Undo();
                Assert.Equal(new[] { "John", "Jon", "Smith" }, new[] { 0, 1, 2 }.Select(r => Value(engine, 0, r, "First")));
                Assert.Equal(new[] { "0:1", "0:3" }, Masters(engine));
            }
        }

        /// <summary>The known duplicates' project matched and saved with its results; gives its file.</summary>
        private static string SavedMatchedProject()
        {
            using (var project = KnownDuplicatesProject())
            {
                Run(project);
                project.Save(project.FullProjectFileName);
                return project.FullProjectFileName;
            }
        }

        /// <summary>A step that opens a project file from the Start tab's list, as the user does.</summary>
        private static Func<bool> OpenFromStartTab(string file) => On<MainForm>(main =>
        {
            App.ProgramStartTests.SelectProject(main, file);
            ClickItem(main, "Open project");
        });

        /// <summary>Shows the main window's Survivor tab; gives its control.</summary>
        private static SurvivorshipControl ShowRules(MainForm main)
        {
            Field<DevExpress.XtraTab.XtraTabControl>(main, "mainXtraTabControl").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(main, "survivorXtraTabPage");
            return Field<SurvivorshipControl>(main, "survivorshipControl");
        }

        [Fact]
        public void ARuleStillInItsEditorWhenOverwriteIsPressedIsUsedAndItsEditorClosesWithTheRun()
        {
            var file = SavedMatchedProject();
            DevExpress.XtraGrid.Views.Grid.GridView view = null;
            string operation = null;
            var editorShown = true;
            App.ProgramStartTests.RunTheProgram(
                OpenFromStartTab(file),
                () => Field<SurvivorshipControl>(Open<MainForm>(), "survivorshipControl").MatchEngine != null,
                On<MainForm>(main =>
                {
                    var control = ShowRules(main);
                    control.ActiveTab = SurvivorshipControl.ActiveTabPage.Overwrite;
                    view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "resultsOverwritterGridView");
                    view.FocusedRowHandle = main.ProjectInfo.ResultsOverwriter.OverwriteFieldRulesList.FindIndex(r => r.FieldName == "Last");
                    view.FocusedColumn = view.Columns["Operation"];
                    view.ShowEditor();
                    ((DevExpress.XtraEditors.ComboBoxEdit)view.ActiveEditor).EditValue = ResultsOverwritter.Longest;
                    Click(control, "Overwrite");
                }),
                Answer("Yes"),
                On<MainForm>(main =>
                {
                    // The run shows the results; back on the rules.
                    ShowRules(main);
                    editorShown = view.GridControl.Grid.EditingControl?.Visible == true;
                    operation = main.ProjectInfo.ResultsOverwriter.OverwriteFieldRulesList.Find(r => r.FieldName == "Last").Operation;
                }));

            Assert.False(editorShown);
            Assert.Equal(ResultsOverwritter.Longest, operation);
        }

        [Fact]
        public void ARuleLeftInItsEditorAndNotSavedIsGoneWhenTheProjectOpensAgainWhereARuleChangedIsAskedAboutAndSaved()
        {
            var file = SavedMatchedProject();
            var name = Path.GetFileNameWithoutExtension(file);
            MainForm main = null;
            DevExpress.XtraGrid.Views.Grid.GridView view;
            bool editorShown = true, askedToSave = false;
            Func<bool> opened = () => main != null && !main.IsBusy && main.ProjectInfo?.ProjectName == name && Field<SurvivorshipControl>(main, "survivorshipControl").MatchEngine != null;
            // A rule of the master record tab picked in its editor, then the next rule's field clicked.
            Action<string, string> edit = (field, operation) =>
            {
                view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(ShowRules(main), "masterRecordGridView");
                // An editor shown over the rules before one is opened (it showed a rule of before the close).
                editorShown = view.GridControl.Grid.EditingControl?.Visible == true;
                view.FocusedRowHandle = main.ProjectInfo.MasterRecordDeterminant.OverwriteFieldRulesList.FindIndex(r => r.FieldName == field);
                view.FocusedColumn = view.Columns["Operation"];
                view.ShowEditor();
                ((DevExpress.XtraEditors.ComboBoxEdit)view.ActiveEditor).EditValue = operation;
                view.GridControl.Grid.CurrentCell = view.GridControl.Grid[0, view.FocusedRowHandle + 1];
            };
            App.ProgramStartTests.RunTheProgram(
                On<MainForm>(form => main = form),
                OpenFromStartTab(file),
                opened,
                On<MainForm>(form =>
                {
                    edit("Last", ResultsOverwritter.Shortest);
                    ClickItem(form, "Close project");
                }),
                Answer("Yes"),
                Answer("No"),
                () => main.ProjectInfo?.ProjectName == null,
                OpenFromStartTab(file),
                opened,
                On<MainForm>(form =>
                {
                    edit("First", ResultsOverwritter.Longest);
                    ClickItem(form, "Close project");
                }),
                Answer("Yes"),
                () =>
                {
                    // Asked to save, or closed without a question.
                    var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == "Save project");
                    if (box != null)
                        Post(box, () => Click(box, "Yes"));
                    askedToSave |= box != null;
                    return box != null || main.ProjectInfo?.ProjectName == null;
                },
                () => main.ProjectInfo?.ProjectName == null);

            Assert.False(editorShown);
            Assert.True(askedToSave);
            var rules = VelviNex.Project.Helpers.ProjectSpecHelper.Read(file).MasterRecordDeterminant.Rules;
            Assert.Equal(ResultsOverwritter.Longest, rules.Single(r => r.FieldName == "First").Operation);
            Assert.Equal("", rules.Single(r => r.FieldName == "Last").Operation);
        }

        [Fact]
        public void TheRunButtonsFollowTheTabAndTheResults()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                var master = Field<Button>(control, "masterSimpleButton");
                var overwrite = Field<Button>(control, "overwriteSimpleButton");
                Assert.True(master.Enabled && !overwrite.Enabled);
                control.ActiveTab = SurvivorshipControl.ActiveTabPage.Overwrite;
                Assert.True(!master.Enabled && overwrite.Enabled);

                control.MasterRecordDeterminant = null;
                control.ResultsOverwritter = null;
                control.Activate();
                Assert.False(overwrite.Enabled);
            }
        }

        [Fact]
        public void TheMasterGridOffersTheFiveAggregateOperationsAndTheOverwriteGridAllEightWithItsConditions()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            {
                var control = ShowTab(form, project, engine);
                var master = Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "masterRecordGridView");
                var overwrite = Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "resultsOverwritterGridView");
                var masterOperations = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)master.Columns["Operation"].ColumnEdit;
                var overwriteOperations = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)overwrite.Columns["Operation"].ColumnEdit;
                Assert.Equal(5, masterOperations.Items.Count);
                Assert.Equal(8, overwriteOperations.Items.Count);
                Assert.False(master.Columns["Overwrite If"].Visible);
                Assert.True(overwrite.Columns["Overwrite If"].Visible);
                Assert.Equal(6, ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)overwrite.Columns["Do Not Overwrite If"].ColumnEdit).Items.Count);
                Assert.False(overwrite.Columns["Overwrite Only Empty Values"].Visible);
            }
        }
    }
}
