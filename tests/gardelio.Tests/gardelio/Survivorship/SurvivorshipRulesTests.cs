using System;
using System.IO;
using System.Linq;
using gardelio.Data;
using gardelio.Engine;
using gardelio.Matching;
using gardelio.Matching.Project;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;
using static gardelio.Tests.gardelio.Survivorship.SurvivorshipTabTests;

namespace gardelio.Tests.gardelio.Survivorship
{
    /// <summary>
    /// The rules of the survivorship runs on the known duplicates' groups (customers 0-2 and
    /// customers 3, 4 with leads 0): each operation, each condition, the order of the rules, a
    /// cancelled run, and the rules kept in the project file.
    /// </summary>
    [Collection("Matching")]
    public class SurvivorshipRulesTests
    {
        /// <summary>The records of the second group (customers 3, 4, leads 0).</summary>
        private static readonly int[][] Marys = { new[] { 0, 3 }, new[] { 0, 4 }, new[] { 1, 0 } };

        private static object[] MarysValues(MatchEngine engine, string field) => Marys.Select(m => Value(engine, m[0], m[1], field)).ToArray();

        /// <summary>An overwrite of one field by the operation with the conditions given, as the Overwrite button runs it.</summary>
        private static void Overwrite(ProjectInfo project, MatchEngine engine, string field, string operation, string overwriteIf = ResultsOverwritter.NoCondition,
            string doNotOverwriteIf = ResultsOverwritter.NoCondition, bool withEmptyValues = false)
        {
            var overwritter = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
            var rule = overwritter.OverwriteFieldRulesList.Single(r => r.FieldName == field);
            rule.Operation = operation;
            rule.OverwriteIf = overwriteIf;
            rule.DoNotOverwriteIf = doNotOverwriteIf;
            rule.OverwriteWithEmptyValues = withEmptyValues;
            engine.UndoableFinalScoresGroupsTable.StartNewLog();
            overwritter.OverwriteData();
        }

        [Theory]
        [InlineData(ResultsOverwritter.Longest, "First", "Smith", "Mary")]
        [InlineData(ResultsOverwritter.Shortest, "First", "Jon", "Mary")]
        [InlineData(ResultsOverwritter.Max, "City", "Boston", "Denver.")]
        [InlineData(ResultsOverwritter.Min, "City", "Boston", "Denver")]
        [InlineData(ResultsOverwritter.MostPopular, "Last", "Smith", "Jones")]
        [InlineData(ResultsOverwritter.MergeAllValuesInOne, "City", "Boston", "Denver, Denver.")]
        public void EachAggregateOperationWritesItsValueIntoTheWholeGroup(string operation, string field, string first, string second)
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                Overwrite(project, engine, field, operation);
                Assert.Equal(new object[] { first, first, first }, new[] { 0, 1, 2 }.Select(r => Value(engine, 0, r, field)));
                Assert.Equal(new object[] { second, second, second }, MarysValues(engine, field));
                // The record outside any group is not in the groups table.
                Assert.DoesNotContain(Enumerable.Range(0, engine.FinalScoresGroupsTable.RecordCount), r => (int)engine.FinalScoresGroupsTable.GetData(r, 4) == 5 && (int)engine.FinalScoresGroupsTable.GetData(r, 3) == 0);
            }
        }

        [Fact]
        public void MaxAndMinCompareNumbersAsNumbers()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                Set(engine, 0, 3, "Phone", "9");
                Set(engine, 0, 4, "Phone", "10");
                Set(engine, 1, 0, "Phone", "8.5");
                Overwrite(project, engine, "Phone", ResultsOverwritter.Max);
                Assert.Equal(new object[] { "10", "10", "10" }, MarysValues(engine, "Phone"));

                Set(engine, 0, 3, "Phone", "9");
                Set(engine, 1, 0, "Phone", "8.5");
                Overwrite(project, engine, "Phone", ResultsOverwritter.Min);
                Assert.Equal(new object[] { "8.5", "8.5", "8.5" }, MarysValues(engine, "Phone"));
            }
        }

        [Fact]
        public void FromMasterAndFromTheBestRecordTakeThatRecordsValue()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                // The master of the Marys is the lead; the best scored record is customers 4.
                Set(engine, 0, 3, MatchEngine.MasterFieldName, false);
                Set(engine, 1, 0, MatchEngine.MasterFieldName, true);
                Overwrite(project, engine, "City", ResultsOverwritter.FromMaster);
                Assert.Equal(new object[] { "Denver.", "Denver.", "Denver." }, MarysValues(engine, "City"));

                Set(engine, 0, 4, "City", "Aurora");
                Set(engine, 0, 4, MatchEngine.SimilarityFieldName, 99.0);
                Set(engine, 0, 3, MatchEngine.SimilarityFieldName, 50.0);
                Set(engine, 1, 0, MatchEngine.SimilarityFieldName, 60.0);
                Overwrite(project, engine, "City", ResultsOverwritter.FromTheBestRecord);
                Assert.Equal(new object[] { "Aurora", "Aurora", "Aurora" }, MarysValues(engine, "City"));
            }
        }

        [Fact]
        public void FromMasterWritesNothingInAGroupWithoutAMaster()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                Set(engine, 0, 3, MatchEngine.MasterFieldName, false);
                Overwrite(project, engine, "City", ResultsOverwritter.FromMaster);
                Assert.Equal(new object[] { "Denver", "Denver", "Denver." }, MarysValues(engine, "City"));
            }
        }

        [Fact]
        public void TheConditionsChooseTheRecordsThatAreOverwritten()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                // Only the master (customers 3).
                Overwrite(project, engine, "City", ResultsOverwritter.Longest, ResultsOverwritter.RecordIsFlaggedAsMaster);
                Assert.Equal(new object[] { "Denver.", "Denver", "Denver." }, MarysValues(engine, "City"));

                // Only the selected ones (customers 4 is not).
                Set(engine, 0, 4, "Last", "Jonas");
                Set(engine, 0, 4, MatchEngine.SelectedFieldName, false);
                Overwrite(project, engine, "Last", ResultsOverwritter.MergeAllValuesInOne, ResultsOverwritter.RecordIsSelected);
                Assert.Equal(new object[] { "Jones, Jonas", "Jonas", "Jones, Jonas" }, MarysValues(engine, "Last"));

                // All but the one flagged as not a duplicate.
                Set(engine, 1, 0, MatchEngine.NotDuplicateFieldName, true);
                Set(engine, 0, 3, "First", "Maryann");
                Overwrite(project, engine, "First", ResultsOverwritter.Longest, doNotOverwriteIf: ResultsOverwritter.RecordIsFlaggedAsNotDuplicate);
                Assert.Equal(new object[] { "Maryann", "Maryann", "Mary" }, MarysValues(engine, "First"));
            }
        }

        [Fact]
        public void AnEmptyValueIsWrittenOnlyWhenTheRuleAllowsItAndTheSourceIsNotEmpty()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                // The master (customers 3) has no phone.
                Overwrite(project, engine, "Phone", ResultsOverwritter.FromMaster);
                Assert.Equal(new object[] { "", "555-0199", "555-0199" }, MarysValues(engine, "Phone").Select(v => v ?? ""));

                Overwrite(project, engine, "Phone", ResultsOverwritter.FromMaster, doNotOverwriteIf: ResultsOverwritter.FieldToOverwriteFromIsEmpty, withEmptyValues: true);
                Assert.Equal(new object[] { "", "555-0199", "555-0199" }, MarysValues(engine, "Phone").Select(v => v ?? ""));

                Overwrite(project, engine, "Phone", ResultsOverwritter.FromMaster, withEmptyValues: true);
                Assert.Equal(new object[] { "", "", "" }, MarysValues(engine, "Phone").Select(v => v ?? ""));
            }
        }

        [Fact]
        public void RulesApplyInTheirOrderAndOnlyThoseWithAnOperation()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                var overwritter = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                var rules = overwritter.OverwriteFieldRulesList;
                overwritter.OverwriteData();
                Assert.Equal(0, engine.UndoableFinalScoresGroupsTable.PossibleUndoCount);

                // A rule moves within the list, its place following it.
                rules.Single(r => r.FieldName == "First").Operation = ResultsOverwritter.Longest;
                var row = rules.FindIndex(r => r.FieldName == "First");
                overwritter.MoveDown(ref row);
                Assert.Equal(1, row);
                overwritter.MoveUp(ref row);
                overwritter.MoveUp(ref row);
                Assert.Equal(0, row);
                overwritter.OverwriteData();
                Assert.Equal("Smith", Value(engine, 0, 0, "First"));
            }
        }

        [Fact]
        public void ACancelledRunStopsAndStillTellsItEnded()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var control = new global::gardelio.Matching.Controls.SurvivorshipControl())
            {
                project.ResultsOverwriter = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                control.MatchEngine = engine;
                control.ResultsOverwritter = project.ResultsOverwriter;
                project.ResultsOverwriter.OverwriteFieldRulesList[0].Operation = ResultsOverwritter.Longest;
                var ended = 0;
                control.AfterOverwrite = () => ended++;
                DataEvents.TokenSource.Cancel();
                try
                {
                    control.OverwriteData();
                }
                finally
                {
                    DataEvents.CreateNewCancelationToken();
                }
                Assert.Equal(1, ended);
                Assert.Equal("John", Value(engine, 0, 0, "First"));
            }
        }

        [Fact]
        public void ARunThatFailsIsReportedAndItsProgressClosed()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            using (var control = new global::gardelio.Matching.Controls.SurvivorshipControl())
            {
                control.MatchEngine = engine;
                var started = 0;
                var finished = 0;
                var determined = 0;
                control.ProgressStarting = () => started++;
                control.ProgressFinished = () => finished++;
                control.AfterDetermineMaster = () => determined++;
                // No master record rules were given to the tab.
                Assert.Throws<NullReferenceException>(() => control.DetermineMasterRecords());
                Assert.Equal(new[] { 1, 1, 0 }, new[] { started, finished, determined });
            }
        }

        [Fact]
        public void TheRulesAreKeptInTheProjectFileAndFollowTheFieldsOfTheResults()
        {
            string file;
            using (var project = KnownDuplicatesProject())
            {
                var engine = Run(project);
                project.MasterRecordDeterminant = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                project.ResultsOverwriter = ResultOverwritterHelper.CreateOverwritter(project, engine.FinalScoresGroupsTable);
                var row = 2;
                project.MasterRecordDeterminant.MoveUp(ref row);
                project.MasterRecordDeterminant.OverwriteFieldRulesList[1].Operation = ResultsOverwritter.Shortest;
                var phone = project.ResultsOverwriter.OverwriteFieldRulesList[2];
                phone.Operation = ResultsOverwritter.FromMaster;
                phone.DoNotOverwriteIf = ResultsOverwritter.RecordIsSelected;
                phone.OverwriteWithEmptyValues = true;
                file = Path.Combine(TestEnvironment.TempDir(), project.ProjectName + ProjectInfo.ProjectFileExtension);
                project.Save(file);
                Assert.True(project.IsSaved, project.LastError);
            }
            using (var reopened = new ProjectInfo(null, null, null))
            {
                Assert.True(reopened.Load(file, true), reopened.LastError);
                var master = reopened.MasterRecordDeterminant.OverwriteFieldRulesList;
                Assert.Equal(new[] { "First", "Phone", "Last", "City" }, master.Select(r => r.FieldName));
                Assert.Equal(ResultsOverwritter.Shortest, master[1].Operation);
                var phone = reopened.ResultsOverwriter.OverwriteFieldRulesList.Single(r => r.FieldName == "Phone");
                Assert.Equal(new object[] { ResultsOverwritter.FromMaster, ResultsOverwritter.NoCondition, ResultsOverwritter.RecordIsSelected, true },
                    new object[] { phone.Operation, phone.OverwriteIf, phone.DoNotOverwriteIf, phone.OverwriteWithEmptyValues });

                // Rules of fields the results no longer have are dropped; new fields get a rule.
                var spec = new VelviNex.Project.Descriptors.OverwriteRulesSpec();
                spec.Rules.Add(new VelviNex.Project.Descriptors.OverwriteRuleSpec { FieldName = "Gone", Operation = ResultsOverwritter.Max });
                spec.Rules.Add(new VelviNex.Project.Descriptors.OverwriteRuleSpec { FieldName = "City", Operation = ResultsOverwritter.Max });
                var rules = VelviNex.Api.Specifications.Helpers.SpecificationHelper.BuildOverwriteRulesList(spec, reopened.MatchEngine.FinalScoresGroupsTable);
                Assert.Equal(new[] { "City", "First", "Last", "Phone" }, rules.Select(r => r.FieldName));
                Assert.Equal(new[] { ResultsOverwritter.Max, "", "", "" }, rules.Select(r => r.Operation));
            }
        }
    }
}
