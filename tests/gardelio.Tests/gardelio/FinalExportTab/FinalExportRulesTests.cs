using System;
using System.Linq;
using gardelio.Data;
using gardelio.EngineGUI.ResultControls.Final_Export;
using gardelio.Engine;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.ProcessingEngine.Tasks;
using gardelio.XtraGridHelper;
using Xunit;
using static gardelio.Tests.gardelio.DataProfile.DataProfileTabTests;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;

namespace gardelio.Tests.gardelio.FinalExportTab
{
    /// <summary>
    /// The rules of the final table: survivorship's master and values, the system columns, the
    /// settings of a project whose sources changed, a cancelled run, the engine's preview task.
    /// </summary>
    [Collection("Matching")]
    public class FinalExportRulesTests
    {
        private static string[] Rows(IContainer2CoordsMapper table, params string[] columns)
        {
            var indexes = columns.Select(c => Enumerable.Range(0, table.ColumnCount).Single(i => table.GetColumnName(i) == c)).ToArray();
            return Enumerable.Range(0, table.RecordCount).Select(r => string.Join(",", indexes.Select(i => table.GetData(r, i)))).ToArray();
        }

        private static void RunFinalExport(ProjectInfo project, MatchEngine engine)
        {
            using (var finalExport = new global::gardelio.Matching.FinalExport(project, engine, project.FinalExportSettings, project.SavedResultsMatchDefinitionBuilder))
                finalExport.Run();
        }

        [Fact]
        public void TheFinalTableTakesTheMasterAndTheValuesSurvivorshipLeft()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                var master = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                master.OverwriteFieldRulesList.Single(r => r.FieldName == "City").Operation = ResultsOverwritter.Longest;
                master.DetermineMasterRecord();
                var overwritter = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                overwritter.OverwriteFieldRulesList.Single(r => r.FieldName == "Phone").Operation = ResultsOverwritter.MostPopular;
                overwritter.OverwriteData();
                RunFinalExport(project, engine);

                // "Denver." is the longest city: the lead is the Marys' master.
                Assert.Equal(new[] { "1,customers,0,555-0101", "2,leads,0,555-0199", "0,customers,5,555-0300", "0,leads,1,555-0999" },
                    Rows(engine.FinalExportTable, "Group ID", "Data source name", "Record", "Phone"));
            }
        }

        [Fact]
        public void TheSystemColumnsAreTheFirstAndTheDataFieldsAreNot()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                RunFinalExport(project, engine);
                var table = engine.FinalExportTable;
                var names = Enumerable.Range(0, table.ColumnCount).Select(table.GetColumnName).ToList();
                Assert.Equal(names.Select((n, i) => i < 8), names.Select(FinalExportHelper.IsSystemColumn));
                Assert.Equal(new object[] { 2, 0, "customers", 3, true, true, false, "1" }, Enumerable.Range(0, 8).Select(c => table.GetData(1, c)));
            }
        }

        [Fact]
        public void SettingsWithFewerFlagsThanSourcesIncludeTheOthers()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                project.FinalExportSettings.DataSetsToInclude = new[] { false };
                RunFinalExport(project, engine);
                Assert.Equal(new[] { "leads,0", "leads,1" }, Rows(engine.FinalExportTable, "Data source name", "Record"));
            }
        }

        [Fact]
        public void ACancelledRunLeavesNoFinalTable()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                RunFinalExport(project, engine);
                Assert.NotNull(engine.FinalExportTable);
                var cancelled = 0;
                var executed = 0;
                using (var finalExport = new global::gardelio.Matching.FinalExport(project, engine, project.FinalExportSettings, project.SavedResultsMatchDefinitionBuilder))
                {
                    finalExport.CreatePreviewProgress += (o, e) => e.Cancelled = true;
                    finalExport.PreviewCancelled += (o, e) => cancelled++;
                    finalExport.FinalExportExecuted += (o, e) => executed++;
                    finalExport.Run();
                }
                Assert.Null(engine.FinalExportTable);
                Assert.Equal(1, cancelled);
                Assert.Equal(1, executed);
            }
        }

        [Fact]
        public void WithoutResultsThereIsNoFinalTable()
        {
            using (var project = KnownDuplicatesProject())
            {
                var engine = project.CreateMatchEngine();
                RunFinalExport(project, engine);
                Assert.Null(engine.FinalExportTable);
            }
        }

        [Fact]
        public void TheEnginesPreviewTaskRunsTheFinalExportAndTellsItsStages()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                var stages = new System.Collections.Generic.List<string>();
                var finalExport = new global::gardelio.Matching.FinalExport(project, engine, project.FinalExportSettings, project.SavedResultsMatchDefinitionBuilder);
                finalExport.GroupsProcessing += (o, e) => stages.Add(e.StageName + " " + e.StepCount);
                finalExport.PreviewCreating += (o, e) => stages.Add(e.StageName + " " + e.StepCount);
                var created = false;
                EventHandler onCreated = (o, e) => created = true;
                DMController.PreviewCreated += onCreated;
                try
                {
                    DMController.RunPreview(finalExport);
                    WaitFor(() => created);
                }
                finally
                {
                    DMController.PreviewCreated -= onCreated;
                }
                Assert.Equal(4, engine.FinalExportTable.RecordCount);
                Assert.Equal(new[] { "Processing the groups 2", "Creating the final table 4" }, stages);
            }
        }
    }
}
