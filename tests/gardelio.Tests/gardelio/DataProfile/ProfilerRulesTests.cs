using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gardelio.Data;
using gardelio.Data.QualityII;
using gardelio.DataProfile;
using gardelio.DataProfile.MapChart;
using gardelio.Matching.Project;
using gardelio.Profiler;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.DataProfile
{
    /// <summary>
    /// The rules a profile rests on: how a column gets its type, what counts as empty, what a
    /// short profile leaves out, the counts per state and province behind the maps, and the
    /// project's pattern options kept in its file.
    /// </summary>
    [Collection("Engine jobs")]
    public class ProfilerRulesTests
    {
        /// <summary>A table in memory with one column of these values.</summary>
        private static OnDriveTable Table(params object[] values)
        {
            var table = new OnDriveTable(null, "t" + Guid.NewGuid().ToString("N"), FileAccess.ReadWrite, FileShare.ReadWrite, true, false,
                OperationModes.Memory, true, OnDriveTable.PrioritiesForMemory.PreferRam, 0);
            table.AddField("Value", typeof(object));
            foreach (var value in values)
                table.AddRecord(new[] { value });
            return table;
        }

        /// <summary>The profile of a one-column table, made as the scheduled runs make it: with the predefined patterns and dictionaries.</summary>
        private static ColumnProfile Profile(bool full, params object[] values)
        {
            var profiler = new Profiler.Profiler(Table(values), TempDir(), "t", true);
            profiler.Analyze(new List<int> { 0 }, full);
            return profiler[0];
        }

        private static ProfTypes TypeOf(params object[] values) => Profile(true, values).Type.Type;

        [Fact]
        public void PatternsGiveTheTypeOnlyWhenTheyMatchNineInTenValues()
        {
            var nine = Enumerable.Range(1, 9).Select(i => (object)("u" + i + "@example.org")).Concat(new object[] { "nobody" }).ToArray();
            var eight = Enumerable.Range(1, 8).Select(i => (object)("u" + i + "@example.org")).Concat(new object[] { "nobody", "none" }).ToArray();

            var email = Profile(true, nine);
            Assert.Equal(ProfTypes.Email, email.Type.Type);
            Assert.Equal(9, email.ValidCount);
            Assert.Equal(ProfTypes.String, TypeOf(eight));
        }

        [Fact]
        public void WithoutAPatternTheCharactersOfTheValuesGiveTheType()
        {
            Assert.Equal(ProfTypes.Digit, TypeOf("1", "22", "333"));
            Assert.Equal(ProfTypes.Numeric, TypeOf("1", "2.5", "-3"));
            Assert.Equal(ProfTypes.Numeric, TypeOf(1, 2.5, 3m));
            Assert.Equal(ProfTypes.Char, TypeOf("Ann", "Bob"));
            Assert.Equal(ProfTypes.Alphanumeric, TypeOf("Ann", "A1"));
            Assert.Equal(ProfTypes.String, TypeOf("Ann Lee", "Bob"));
            Assert.Equal(ProfTypes.Punct, TypeOf("--", "*"));
            Assert.Equal(ProfTypes.Mixed, TypeOf("12 34", "Ann"));
        }

        [Fact]
        public void ACustomPatternIsCountedButGivesNoType()
        {
            var profiler = new Profiler.Profiler(Table("A-1", "B-2"), TempDir(), "t")
            {
                Patterns = new List<PatternOptionItem> { new PatternOptionItem(true, @"^[A-Z]-\d$", "Code", RegexTypeGuesser.Types.Custom) }
            };
            profiler.Analyze(new List<int> { 0 }, true);

            Assert.Equal(ProfTypes.String, profiler[0].Type.Type);
            Assert.Equal(new[] { 2 }, profiler[0].PatternMatchCounts);
            Assert.Equal("Pattern: Code", profiler.GetColumnName(profiler.ColumnCount - 1));
            Assert.Equal(2, profiler.GetData(0, profiler.ColumnCount - 1));
        }

        [Fact]
        public void NullDbNullAndWhiteSpaceAreEmptyAndLeftOutOfTheStatistics()
        {
            var column = Profile(true, null, DBNull.Value, "  ", "Ann", "Bob Lee ");

            Assert.Equal(5, column.RecordCount);
            Assert.Equal(3, column.EmptyCount);
            Assert.Equal(2, column.UniqueCount);
            Assert.Equal(3, column.MinLength);
            Assert.Equal(8, column.MaxLength);
            Assert.Equal("Ann", column.Min);
            Assert.Equal(new[] { "Ann", "Bob Lee " }, Enumerable.Range(0, column.Frequencies.RecordCount).Select(r => column.Frequencies.GetData(r, 0)));
        }

        [Fact]
        public void AColumnOfOnlyEmptyValuesIsEmptyOrNullWithoutExtremesOrValues()
        {
            var column = Profile(true, "", null, " ");

            Assert.Equal(ProfTypes.EmptyOrNull, column.Type.Type);
            Assert.Equal(3, column.EmptyCount);
            Assert.Equal(0, column.UniqueCount);
            Assert.Null(column.Min);
            Assert.Null(column.MaxLength);
            Assert.Equal(0, column.Frequencies.RecordCount);
            Assert.Null(column.RegionCounts);
        }

        [Fact]
        public void AShortProfileGivesTypesAndCountsButNoValuesOrDictionaries()
        {
            var column = Profile(false, "NY", "TX", "");

            Assert.Equal(ProfTypes.Char, column.Type.Type);
            Assert.Equal(1, column.EmptyCount);
            Assert.Equal(-1, column.UniqueCount);
            Assert.Null(column.Frequencies);
            Assert.Null(column.RegionCounts);
            Assert.Empty(column.DictionaryMatchCounts);
        }

        [Fact]
        public void StatesAndProvincesAreCountedByCodeWhetherNamedByCodeOrName()
        {
            var column = Profile(true, "NY", "new york", " ny", "Ontario", "QC", "Texas", "Atlantis");

            var counts = Enumerable.Range(0, column.RegionCounts.RecordCount)
                .ToDictionary(r => (string)column.RegionCounts.GetData(r, 0), r => (int)column.RegionCounts.GetData(r, 1));
            Assert.Equal(new Dictionary<string, int> { { "NY", 3 }, { "ON", 1 }, { "QC", 1 }, { "TX", 1 } }, counts);
            Assert.Equal("NY", column.RegionCounts.GetData(0, 0));
            // The dictionaries know the same states and provinces.
            Assert.Equal(new[] { 4, 2, 0, 0 }, column.DictionaryMatchCounts);
        }

        [Fact]
        public void AColumnCountsByStateOnlyWhenAtLeastHalfItsValuesNameOne()
        {
            Assert.Null(Profile(true, "Ann", "Bob", "Maine").RegionCounts);
            Assert.NotNull(Profile(true, "Ann", "Maine", "Ohio").RegionCounts);
        }

        [Fact]
        public void EachStateIsShownOnTheUsMapAndOnItsOwnAndProvincesOnTheCanadaMap()
        {
            var column = Profile(true, "AK", "AK", "HI", "CA", "BC");
            var us = new UsProfilerMapHelper();
            var canada = new CanadaProfilerMapHelper();

            var usStats = us.GetAreaStats(column.RegionCounts).Result;
            var canadaStats = canada.GetAreaStats(column.RegionCounts).Result;

            Assert.Equal(new[] { "Alaska", "California", "Hawaii" }, usStats["US"].Select(s => s.Value).OrderBy(v => v));
            Assert.Equal(2, usStats["AK"].Single().Measure);
            Assert.Equal(new[] { "US", "AK", "HI" }, us.AreasWithVolume);
            Assert.Equal("British Columbia", canadaStats["CAN"].Single().Value);
            Assert.Equal(new[] { "CAN" }, canada.AreasWithVolume);
        }

        [Fact]
        public void ProjectFileKeepsThePatternOptionsAndAFileWithoutThemGetsTheDefaults()
        {
            var project = DataProfileTabTests.NewProject();
            project.ProfilerPatternOptions.Items[0].Selected = false;
            project.ProfilerPatternOptions.AddItem(new PatternOptionItem(true, @"^\d{5}$", "Zip", RegexTypeGuesser.Types.Custom));
            project.ProfilerDictionaryOptions[1].Selected = false;
            var file = Path.Combine(TempDir(), project.ProjectName + ProjectInfo.ProjectFileExtension);
            project.Save(file);

            var loaded = new ProjectInfo(null, null, null);
            Assert.True(loaded.Load(file, false), loaded.LastError);
            Assert.Equal(project.ProfilerPatternOptions.Items.Select(p => (p.Selected, p.Name, p.Pattern, p.Type)),
                loaded.ProfilerPatternOptions.Items.Select(p => (p.Selected, p.Name, p.Pattern, p.Type)));
            Assert.Equal(new[] { true, false, true, true }, loaded.ProfilerDictionaryOptions.Select(d => d.Selected));

            File.WriteAllText(file, File.ReadAllText(file).Replace("<ProfilerOptions>", "<Other>").Replace("</ProfilerOptions>", "</Other>"));
            var old = new ProjectInfo(null, null, null);
            Assert.True(old.Load(file, false), old.LastError);
            Assert.Equal(RegexTypeGuesser.PredefinedPatterns.Select(p => p.Name), old.ProfilerPatternOptions.Items.Select(p => p.Name));
            Assert.All(old.ProfilerDictionaryOptions, d => Assert.True(d.Selected));
        }
    }
}
