using System.Collections.Generic;
using System.Linq;
using gardelio.Data;
using gardelio.Matching;
using gardelio.Matching.Project;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;
using StaticFields = gardelio.Matching.MatchDefinitionVisualizator.StaticFields;

namespace gardelio.Tests.gardelio.MatchingTabs
{
    /// <summary>The match engine's rules: normalisations, empty values, groups of criteria, the per-record cap and the grouping of records.</summary>
    [Collection("Matching")]
    public class MatchEngineRulesTests
    {
        /// <summary>Scores two records' values under criteria (in a definition's list) as the engine does.</summary>
        private static bool Score(List<MatchCriteria> criteria, string[] a, string[] b, out double[] scores, out double total)
        {
            var list = new MatchCriteriaList();
            criteria.ForEach(list.Add);
            var units = criteria.GroupBy(c => c.GroupId == -1 ? (object)c : c.GroupId).Select(g => g.ToList()).ToList();
            var valuesA = a.Select((v, k) => MatchEngine.Normalize(v, criteria[k])).ToArray();
            var valuesB = b.Select((v, k) => MatchEngine.Normalize(v, criteria[k])).ToArray();
            return MatchEngine.ScoreDefinition(criteria, units, valuesA, valuesB, out scores, out _, out total);
        }

        private static double ScoreOne(MatchCriteria criteria, string a, string b)
        {
            Score(new List<MatchCriteria> { criteria }, new[] { a }, new[] { b }, out var scores, out _);
            return scores[0];
        }

        [Fact]
        public void EachNormalisationMakesItsDifferencesVanish()
        {
            Assert.Equal(100, ScoreOne(new MatchCriteria { NoCase = true }, "John", "JOHN"));
            Assert.Equal(25, ScoreOne(new MatchCriteria { NoCase = false }, "John", "JOHN"));
            Assert.Equal(100, ScoreOne(new MatchCriteria { AlphanumericOnly = true }, "555-0101", "555 0101"));
            Assert.True(ScoreOne(new MatchCriteria(), "555-0101", "555 0101") < 100);
            Assert.Equal(100, ScoreOne(new MatchCriteria { RemoveDiacritics = true }, "José Müller", "Jose Muller"));
            Assert.Equal(100, ScoreOne(new MatchCriteria { WordOrderIrregularity = true }, "Smith  John", "John Smith"));
            Assert.True(ScoreOne(new MatchCriteria(), "Smith John", "John Smith") < 50);
            Assert.Equal(75, ScoreOne(new MatchCriteria(), "Jon", "John"));
        }

        [Fact]
        public void EmptyValuesPassOnlyByTheirRules()
        {
            Assert.False(Score(new List<MatchCriteria> { new MatchCriteria() }, new[] { "" }, new[] { "" }, out _, out _));
            Assert.True(Score(new List<MatchCriteria> { new MatchCriteria { PermissiveBothEmpty = true } }, new[] { "" }, new[] { "" }, out var both, out _));
            Assert.Equal(100, both[0]);
            Assert.False(Score(new List<MatchCriteria> { new MatchCriteria { PermissiveBothEmpty = true } }, new[] { "" }, new[] { "x" }, out _, out _));

            // First empty: only the first record's value may be the empty one.
            Assert.True(Score(new List<MatchCriteria> { new MatchCriteria { PermissiveFirstEmpty = true } }, new[] { "" }, new[] { "x" }, out _, out _));
            Assert.False(Score(new List<MatchCriteria> { new MatchCriteria { PermissiveFirstEmpty = true } }, new[] { "x" }, new[] { "" }, out _, out _));

            // Either empty, when two other criteria match on values.
            List<MatchCriteria> Three() => new List<MatchCriteria> { new MatchCriteria { Permissive5MatchingTwoFieldsNonEmpty = true }, new MatchCriteria(), new MatchCriteria() };
            Assert.True(Score(Three(), new[] { "x", "Ann", "Lee" }, new[] { "", "Ann", "Lee" }, out _, out _));
            Assert.False(Score(Three(), new[] { "x", "Ann", "" }, new[] { "", "Ann", "" }, out _, out _));
        }

        [Fact]
        public void AGroupPassesOnItsMeanScoreWithItsWeightLevelAndEmptyShare()
        {
            List<MatchCriteria> Group(double level, int weight, int maxEmptyWeight, bool emptyToMinScore)
            {
                var first = new MatchCriteria { GroupId = 1, Level = level, GroupWeight = weight, MaxEmptyWeight = maxEmptyWeight, EmptyToMinScore = emptyToMinScore };
                return new List<MatchCriteria> { first, new MatchCriteria { GroupId = 1, PermissiveBothEmpty = true }, new MatchCriteria() };
            }

            // Group (75 + 100) / 2 = 87.5 passes 0.8; the lone criterion "Boston" scores 100.
            Assert.True(Score(Group(0.8, 3, 100, false), new[] { "Jon", "", "Boston" }, new[] { "John", "", "Boston" }, out var scores, out var total));
            Assert.Equal(new[] { 75.0, 100, 100 }, scores);
            Assert.Equal((87.5 * 3 + 100) / 4, total, 2);
            Assert.False(Score(Group(0.9, 1, 100, false), new[] { "Jon", "", "Boston" }, new[] { "John", "", "Boston" }, out _, out _));
            // Half the group passes only by an empty value: more than 40 % allowed.
            Assert.False(Score(Group(0.8, 1, 40, false), new[] { "John", "", "Boston" }, new[] { "John", "", "Boston" }, out _, out _));
            // The empty value scores the group's level.
            Score(Group(0.8, 1, 100, true), new[] { "John", "", "Boston" }, new[] { "John", "", "Boston" }, out scores, out _);
            Assert.Equal(80, scores[1]);
        }

        [Fact]
        public void CrossColumnCriteriaMatchSwappedFields()
        {
            List<MatchCriteria> Names(bool nonMatch) => new List<MatchCriteria>
            {
                new MatchCriteria { GroupId = 1, CrossColumnGroupId = 1, CrossColumnNonMatch = nonMatch },
                new MatchCriteria { GroupId = 1, CrossColumnGroupId = 1, CrossColumnNonMatch = nonMatch }
            };
            Assert.True(Score(Names(false), new[] { "John", "Smith" }, new[] { "Smith", "John" }, out var scores, out _));
            Assert.Equal(new[] { 100.0, 100 }, scores);
            var plain = new List<MatchCriteria> { new MatchCriteria { GroupId = 1 }, new MatchCriteria { GroupId = 1 } };
            Assert.False(Score(plain, new[] { "John", "Smith" }, new[] { "Smith", "John" }, out _, out _));
            // With "non match" the crossed value counts only where the straight one fails its level:
            // "Johns" against "John" (80) passes 0.8, so the crossed "Johns" (100) is not taken.
            Score(Names(true), new[] { "Johns", "X" }, new[] { "John", "Johns" }, out scores, out _);
            Assert.Equal(80, scores[0]);
            Score(Names(false), new[] { "Johns", "X" }, new[] { "John", "Johns" }, out scores, out _);
            Assert.Equal(100, scores[0]);
            Score(Names(true), new[] { "Jonn", "X" }, new[] { "John", "Jonn" }, out scores, out _);
            Assert.Equal(100, scores[0]);
        }

        private static ProjectInfo SameNames(int count, params string[] extra)
        {
            var csv = "Name\n" + string.Concat(Enumerable.Repeat("Ann Lee\n", count)) + string.Concat(extra.Select(e => e + "\n"));
            var project = NewProject();
            AddSource(project, "people", csv);
            var builder = project.MatchDefinitionBuilder;
            builder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.WithinOnly, true);
            builder.InitOrRefresh();
            AddCriteria(builder, "Name");
            return project;
        }

        [Fact]
        public void ARecordKeepsAtMostItsMaximumOfMatches()
        {
            using (var project = SameNames(5))
            {
                project.MatchDefinitionBuilder.MaxMatchesForOneRow = 2;
                using (var engine = Run(project))
                {
                    var pairs = engine.PairsScoresTable;
                    var perRecord = Enumerable.Range(0, pairs.RecordCount).SelectMany(r => new[] { (int)pairs.GetData(r, 1), (int)pairs.GetData(r, 3) })
                        .GroupBy(r => r).Select(g => g.Count()).ToList();
                    Assert.True(perRecord.All(c => c <= 2));
                    // The best first (all score 100, then in record order): 0-1, 0-2, 1-2, 3-4.
                    Assert.Equal(4, pairs.RecordCount);
                }
            }
        }

        [Fact]
        public void AllRecordsOfAGroupMustBeSimilarWhenAskedCompleteLinkage()
        {
            // "Ann Lee" ~ "Ann Leex" (87.5) and "Ann Leex" ~ "Ann Leexx" (88.89, joined first), but the
            // two ends are 2 edits apart (77.78, below the level 80).
            foreach (var complete in new[] { false, true })
            {
                using (var project = SameNames(1, "Ann Leex", "Ann Leexx"))
                {
                    project.MatchDefinitionBuilder.AllRecordsInGoupMustBeSimilar = complete;
                    using (var engine = Run(project))
                        Assert.Equal(complete ? new[] { "0:1 0:2" } : new[] { "0:0 0:1 0:2" }, Groups(engine));
                }
            }
        }

        [Fact]
        public void AGroupHoldsAtMostItsMaximumOfRecords()
        {
            using (var project = SameNames(4))
            {
                project.MatchDefinitionBuilder.MaxMatchesPerGroup = 2;
                using (var engine = Run(project))
                {
                    Assert.Equal(new[] { "0:0 0:1", "0:2 0:3" }, Groups(engine));
                    // All six pairs match; the pairs view keeps the two within a group.
                    Assert.Equal(6, engine.PairsScoresTable.RecordCount);
                    Assert.Equal(2, engine.FinalPairsView.RecordCount);
                }
            }
        }

        [Fact]
        public void OnlyRecordsSharingATrigramAreCompared()
        {
            using (var project = SameNames(2, "Bob Stone", "Bob Stone"))
            using (var engine = Run(project))
            {
                // Four records give six possible pairs; only the two pairs of namesakes share a trigram.
                Assert.Equal(6, engine.GetTotalNumberOfRecordPairsToMatch());
                var log = engine.MatchingStats.LogTable;
                Assert.StartsWith("2 pairs compared", (string)log.GetData(1, 1));
                Assert.Equal(new[] { "0:0 0:1", "0:2 0:3" }, Groups(engine));
            }
        }

        [Fact]
        public void ACancelledRunStopsAndKeepsNoResults()
        {
            using (var project = SameNames(3))
            {
                var engine = project.CreateMatchEngine();
                DataEvents.CreateNewCancelationToken();
                DataEvents.TokenSource.Cancel();
                try
                {
                    Assert.Throws<System.OperationCanceledException>(() => engine.DoIndex());
                    Assert.Throws<System.OperationCanceledException>(() => engine.DoMatch(10, true, 0));
                    Assert.Null(engine.FinalScoresGroupsTable);
                }
                finally
                {
                    DataEvents.CreateNewCancelationToken();
                }
            }
        }

        [Fact]
        public void ARunWithNoMatchesGivesEmptyResults()
        {
            using (var project = SameNames(1, "Bob Stone"))
            using (var engine = Run(project))
            {
                Assert.Equal(0, engine.FinalScoresGroupsTable.RecordCount);
                Assert.Equal(0, engine.FinalPairsView.RecordCount);
                Assert.True(engine.FinalScoresGroupsTable.ColumnCount > 12);
            }
        }

        [Fact]
        public void TheStatisticsCountTheMatchedRecordsByScoreBandAndFilterTheRecordsOfACell()
        {
            using (var project = KnownDuplicatesProject())
            using (var engine = Run(project))
            {
                var stats = engine.AnalyzeResultStats(MatchingResultsStats.Kind.Groups, 10, false);
                // A row per source: customers 5 of 6 records in groups, leads 1 of 2.
                Assert.Equal(new object[] { "customers", 6, 5, 83.33 }, Enumerable.Range(0, 4).Select(c => stats.GetData(0, c)));
                Assert.Equal(new object[] { "leads", 2, 1, 50.0 }, Enumerable.Range(0, 4).Select(c => stats.GetData(1, c)));

                var cell = stats.GetMatchingStatsCell(0, 4, out var definition);
                Assert.Equal(0, definition);
                cell.AddSelectedMatchDefinitionIndex(definition);
                var union = new MatchingStatsCell((ResultTableTags)stats.ResultsToAnalyze.Tag, stats.ScoresStep, new List<MatchingStatsCell> { cell });
                Assert.Equal("Score 1", union.GetColumnName(2));
                // The 90-100 band.
                Assert.Equal(100.0, union.GetData(0, 1));
                var inTopBand = (int)union.GetData(0, 2);
                using (union)
                {
                    var filter = new RecordsFilter(new List<global::gardelio.XtraGridHelper.IContainer2CoordsMapper> { union.GetFilterRows(0, 2) }, stats.ResultsToAnalyze);
                    Assert.Equal(inTopBand, filter.RecordCount);
                    Assert.True(Enumerable.Range(0, filter.RecordCount).All(r => (double)filter.GetData(r, 12) >= 90 && (int)filter.GetData(r, 3) == 0));
                    Assert.Equal(5, Enumerable.Range(0, union.RecordCount).Sum(r => (int)union.GetData(r, 2)));
                }
            }
        }
    }
}
