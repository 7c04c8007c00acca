using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Engine.DefinitionBuilderValidation;
using gardelio.Engine.Stats;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.ProgressControl;
using gardelio.XtraGridHelper;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;
using static gardelio.Tests.UiScript;
using StaticFields = gardelio.Matching.MatchDefinitionVisualizator.StaticFields;

namespace gardelio.Tests.gardelio.MatchingTabs
{
    /// <summary>
    /// The matching jobs: the "Data sources to match" tab driven as the main window drives it,
    /// and the scenario and the run as the "Match definitions" tab and its "Start matching"
    /// call them.
    /// </summary>
    [Collection("Matching")]
    public class MatchingTabsTests
    {
        private static bool Paired(ProjectInfo project, string a, string b) =>
            project.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs.Contains(a, b);

        [Fact]
        public void ThePairsTabsButtonsChooseAllNoneBetweenAndWithinPairsOfThreeSources()
        {
            using (var project = NewProject())
            using (var control = new MatchingDataSourcePairsControl())
            {
                AddSource(project, "a", CustomersCsv);
                AddSource(project, "b", LeadsCsv);
                AddSource(project, "c", LeadsCsv);
                control.OnTransform += () => Task.FromResult(ProcessExecutionResult.Executed);
                control.AssignProject(project);
                ((IActivatable)control).Activate();
                var pairs = project.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs;

                Click(control, "All");
                Assert.Equal(6, pairs.Count);
                Click(control, "None");
                Assert.Equal(0, pairs.Count);
                Click(control, "Between");
                Assert.Equal(3, pairs.Count);
                Assert.True(Paired(project, "c", "a") && !Paired(project, "a", "a"));
                Click(control, "Within");
                Assert.Equal(3, pairs.Count);
                Assert.True(Paired(project, "b", "b") && !Paired(project, "a", "b"));
            }
        }

        [Fact]
        public void APairsCellTicksAPairAndARenamedSourceKeepsItsPairs()
        {
            using (var project = NewProject())
            using (var control = new MatchingDataSourcePairsControl())
            {
                var a = AddSource(project, "a", CustomersCsv);
                AddSource(project, "b", LeadsCsv);
                control.OnTransform += () => Task.FromResult(ProcessExecutionResult.Executed);
                control.AssignProject(project);
                ((IActivatable)control).Activate();
                Click(control, "None");

                // Row 1 ("b"), column 0 ("a"): the cell below the diagonal.
                var visualizator = project.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator;
                visualizator.SetData(true, 1, 0);
                visualizator.SetData(true, 0, 5);
                Assert.Equal(new object[] { true, false, false }, new[] { visualizator.GetData(1, 0), visualizator.GetData(0, 1), visualizator.GetData(1, 2) });
                Assert.True((bool)visualizator.GetData(0, 2));

                a.Alias = "customers";
                Assert.True(Paired(project, "customers", "b") && Paired(project, "customers", "customers"));
                Assert.Equal(2, visualizator.GetActualCountOfPairs());
            }
        }

        [Fact]
        public void FieldsAreMappedAutomaticallyInOrderAndByHand()
        {
            using (var project = NewProject())
            {
                AddSource(project, "customers", CustomersCsv);
                AddSource(project, "leads", LeadsCsv);
                var builder = project.MatchDefinitionBuilder;
                builder.InitOrRefresh();
                var fields = builder.AvailableFields;
                Assert.Equal(new[] { "First,", "Last,Last", "Phone,Phone", "City,", "," },
                    Enumerable.Range(0, fields.RecordCount).Select(r => fields.GetData(r, 0) + "," + fields.GetData(r, 1)));

                builder.SequentialMapFields();
                Assert.Equal("First,FirstName", fields.GetData(0, 0) + "," + fields.GetData(0, 1));
                Assert.Equal("City,Town", fields.GetData(3, 0) + "," + fields.GetData(3, 1));

                builder.ClearMapFields();
                Assert.False(fields.IsAnythingMapped());
                // By hand: "Town" into the City row, then moved to the Phone row (it leaves the City row).
                fields.SetData("Town", 3, 1);
                fields.SetData("Town", 2, 1);
                Assert.Equal(new object[] { "", "Town" }, new[] { fields.GetData(3, 1), fields.GetData(2, 1) });
                fields.SetData("NoSuchField", 0, 1);
                Assert.Equal("", fields.GetData(0, 1));
            }
        }

        [Fact]
        public void CriteriaOptionsAGroupWithItsWeightAndLevelAndASecondDefinitionAreSet()
        {
            using (var project = KnownDuplicatesProject())
            {
                var builder = project.MatchDefinitionBuilder;
                var visualizator = builder.ActiveMatchDefinitionVisualizator;
                Assert.Equal(4, visualizator.RecordCount);
                Assert.Equal(new object[] { "First", "FirstName" }, new[] { visualizator.GetData(0, 0), visualizator.GetData(0, 1) });

                SetOption(builder, 0, StaticFields.NoCase, false);
                SetOption(builder, 1, StaticFields.WordOrderIrregularity, true);
                SetOption(builder, 0, StaticFields.GroupLevel, 70);
                SetOption(builder, 0, StaticFields.GroupWeight, 3);
                Assert.False(builder.SetDataCanceled);
                var first = visualizator.MatchCriteriaList[0];
                Assert.True(!first.NoCase && visualizator.MatchCriteriaList[1].WordOrderIrregularity && first.FirstFieldInGroup);
                Assert.Equal(0.7, first.Level, 3);
                // The group's settings show on its second criterion too.
                Assert.Equal(3, visualizator.GetData(1, builder.TablesCount + (int)StaticFields.GroupWeight));
                Assert.True(visualizator.IsAnyAdvancedOptionOn());

                SetOption(builder, 2, StaticFields.Customers, "12");
                Assert.True(builder.SetDataCanceled);
                SetOption(builder, 2, StaticFields.GroupLevel, 101);
                Assert.True(builder.SetDataCanceled);

                builder.NewMatchDefinition();
                Assert.Equal(2, builder.MultipleMatchDefinitionsManager.Count);
                Assert.False(builder.IsValid(project.DataSourceCount));
                AddCriteria(builder, "Phone");
                Assert.True(builder.IsValid(project.DataSourceCount));
                Assert.Equal(1, builder.GetDefinitionVisualizatorIndex(builder.ActiveMatchDefinitionVisualizator));

                // A field of the second table dropped on the criterion goes into it (Merge).
                builder.EditMode = MatchDefinitionBuilderCore.EditModes.Merge;
                builder.AddToActiveDefinition(new MatchDefinitionBuilderCore.DragInfo("leads", builder.AvailableFields.FindRow("leads", "Town")));
                Assert.Equal("Town", builder.ActiveMatchDefinitionVisualizator.MatchCriteriaList[0].GetMappedFieldName("leads", out _));
            }
        }

        [Fact]
        public void TheMatchOfKnownDuplicatesGivesTheirGroupsAndScores()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                // Source 0 is customers, 1 leads.
                Assert.Equal(new[] { "0:0 0:1 0:2", "0:3 0:4 1:0" }, Groups(engine));

                var table = engine.FinalScoresGroupsTable;
                var columns = Enumerable.Range(0, table.ColumnCount).Select(table.GetColumnName).ToList();
                Assert.Equal(new[] { "Group ID", "Match Result", "Master", "Data Source", "Record", "Selected", "Matching Data Source" }, columns.Take(7));
                Assert.Equal("Total Score", columns[12]);
                Assert.True(((FieldTag)table.GetTag(12)).IsTotalScore);
                // The misspelt first name scores 75 and passes through its group (first and last name, level 80).
                var jon = Enumerable.Range(0, table.RecordCount).Single(r => (int)table.GetData(r, 4) == 1 && (int)table.GetData(r, 3) == 0);
                Assert.Equal(75.0, table.GetData(jon, columns.IndexOf("First score 1")));
                Assert.Equal(87.5, table.GetData(jon, columns.IndexOf("Group 1 score 1")));
                // The swapped names match crosswise.
                var swapped = Enumerable.Range(0, table.RecordCount).Single(r => (int)table.GetData(r, 4) == 2 && (int)table.GetData(r, 3) == 0);
                Assert.Equal(100.0, table.GetData(swapped, columns.IndexOf("First score 1")));
                // The record without a phone passes on its phone (permissive first empty).
                var noPhone = Enumerable.Range(0, table.RecordCount).Single(r => (int)table.GetData(r, 4) == 3 && (int)table.GetData(r, 3) == 0);
                Assert.Equal(100.0, table.GetData(noPhone, columns.IndexOf("Phone score 1")));
                Assert.Equal("Denver", table.GetData(noPhone, columns.IndexOf("City")));
                Assert.True(engine.FinalPairsView.RecordCount >= 4);
                Assert.True(project.ResultsInSyncWithSavedDefinition);
            }
        }

        [Fact]
        public void ARecordRegroupedByHandIsUndoneAndRedone()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                var table = engine.FinalScoresGroupsTable;
                var undoable = engine.UndoableFinalScoresGroupsTable;
                // As the results grid's drop does: the dragged row takes the drop row's group (column 1).
                var dragged = Enumerable.Range(0, table.RecordCount).First(r => (int)table.GetData(r, 1) == 1);
                var drop = Enumerable.Range(0, table.RecordCount).First(r => (int)table.GetData(r, 1) == 2);
                undoable.StartNewLog();
                table.SetData((int)table.GetData(drop, 1), dragged, 1);
                Assert.Equal(2, table.GetData(dragged, 1));
                Assert.Equal(1, undoable.GetOriginalData(dragged, 1));
                Assert.Equal(1, undoable.PossibleUndoCount);

                undoable.Undo();
                Assert.Equal(1, table.GetData(dragged, 1));
                Assert.Equal(1, undoable.PossibleRedoCount);
                undoable.Redo();
                Assert.Equal(2, table.GetData(dragged, 1));
            }
        }

        [Fact]
        public void TheStatisticsTabCountsPerScoreBandAndShowsTheRecordsOfTheSelectedCells()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var form = new Form())
            using (var control = new MatchingStatsUserControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                // As the results tab sets up its groups statistics.
                control.MatchEngine = engine;
                control.StatsKind = MatchingResultsStats.Kind.Groups;
                control.SetButtonsEnabledState(true);
                Click(control, "Analyze");
                Assert.Equal(new object[] { "All", 8, 6 }, Enumerable.Range(0, 3).Select(c => control.MatchingResultsStats.GetData(0, c)));
                Field<DevExpress.XtraEditors.CheckEdit>(control, "separateDataSourcesCheckEdit").Checked = true;
                Click(control, "Analyze");
                Assert.Equal(10, control.PercentStep);
                var stats = control.MatchingResultsStats;
                Assert.Equal(new object[] { "customers", 6, 5 }, Enumerable.Range(0, 3).Select(c => stats.GetData(0, c)));

                // The customers' count under definition 1, then its 90-100 band.
                var statsGrid = Field<GridView>(control, "groupsStatsGridView");
                statsGrid.GridControl.Grid.ClearSelection();
                statsGrid.SelectCells(0, statsGrid.Columns[4], 0, statsGrid.Columns[4]);
                var bands = Field<GridView>(control, "scoreStepsGridView");
                var bandsShown = (MatchingStatsCell)((VirtualListDynamic)bands.GridControl.DataSource).Values;
                Assert.Equal("Score 1", bandsShown.GetColumnName(2));
                bands.GridControl.Grid.ClearSelection();
                bands.SelectCells(0, bands.Columns[2], 0, bands.Columns[2]);
                var records = (RecordsFilter)((VirtualListDynamic)Field<GridControl>(control, "resultsGridControl").DataSource).Values;
                Assert.Equal((int)bandsShown.GetData(0, 2), records.RecordCount);
                Assert.True(records.RecordCount > 0);
                Assert.True(Enumerable.Range(0, records.RecordCount).All(r => (double)records.GetData(r, 12) >= 90 && (int)records.GetData(r, 3) == 0));
            }
        }

        [Fact]
        public void AScenarioThatCannotRunIsRefused()
        {
            using (var project = NewProject())
            {
                AddSource(project, "customers", CustomersCsv + ",,,\n");
                AddSource(project, "empty", "Id,Note\n1,\n2,\n");
                var builder = project.MatchDefinitionBuilder;
                builder.InitOrRefresh();
                // Nothing mapped, no criterion.
                Assert.False(builder.AvailableFields.IsAnythingMapped());
                Assert.False(builder.IsValid(project.DataSourceCount));

                // Refused with its reasons, as a scheduled run is.
                Assert.False(MatchDefinitionBuilderHelper.EnsureIfMatchIsPossible(builder, out var message));
                Assert.Contains("No data source is selected for matching.", message);

                builder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.BetweenOnly, true);
                builder.AvailableFields.SetData("Note", 0, 1);
                AddCriteria(builder, "First");
                Assert.True(builder.IsValid(project.DataSourceCount));
                Assert.True(MatchDefinitionBuilderHelper.EnsureIfMatchIsPossible(builder, out message), message);
                SetOption(builder, 0, StaticFields.References, "3");
                Assert.False(MatchDefinitionBuilderHelper.EnsureIfMatchIsPossible(builder, out message));
                Assert.Equal("Cross column ID 3 in definition 1 is assigned to a single match criterion.", message);
                SetOption(builder, 0, StaticFields.References, MatchDefinitionVisualizator.EmptyValue);
                // "Note" is empty in every record: no pair can pass.
                Assert.True(new DefinitionBuilderChecker(builder).MatchResultsAreEmptyBeforehand());
                SetOption(builder, 0, StaticFields.PermissiveFirstEmpty, true);
                Assert.False(new DefinitionBuilderChecker(builder).MatchResultsAreEmptyBeforehand());
            }
        }

        [Fact]
        public void TheScenarioAndResultsAreReloadedWithTheProject()
        {
            string file;
            string[] groups;
            using (var project = KnownDuplicatesProject())
            {
                project.MatchDefinitionBuilder.MaxMatchesPerGroup = 7;
                var engine = Run(project);
                groups = Groups(engine).ToArray();
                file = Path.Combine(TestEnvironment.TempDir(), project.ProjectName + ProjectInfo.ProjectFileExtension);
                project.Save(file);
                Assert.True(project.IsSaved, project.LastError);
            }
            using (var reopened = new ProjectInfo(null, null, null))
            {
                Assert.True(reopened.Load(file, true), reopened.LastError);
                foreach (var source in reopened)
                    source.TransformedValuesTable = source.InputTable;
                var builder = reopened.MatchDefinitionBuilder;
                builder.InitOrRefresh();
                Assert.Equal(7, builder.MaxMatchesPerGroup);
                Assert.Equal(4, builder.ActiveMatchDefinitionVisualizator.MatchCriteriaList.Count);
                Assert.Equal(1, builder.ActiveMatchDefinitionVisualizator.MatchCriteriaList[1].GroupId);
                Assert.True(builder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs.Contains("leads", "customers"));
                Assert.Equal(groups, Groups(reopened.MatchEngine));
                Assert.True(((FieldTag)reopened.MatchEngine.FinalScoresGroupsTable.GetTag(12)).IsTotalScore);
                Assert.True(builder.ScenarioSameAsSaved(reopened.MatchEngine.FinalScoresGroupsTable, false));
                Assert.True(reopened.AreTheInputDataAndMatchResultConsistent);
            }
        }
    }
}
