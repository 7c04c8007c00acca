using System.Collections.Generic;
using gardelio.Data.DataTransformation;
using gardelio.Data.DataTransformation.WordSmith;
using VelviNex.Transformation.ProperCase;
using Xunit;
using static gardelio.Tests.TestEnvironment;

namespace gardelio.Tests.gardelio.Standardization
{
    /// <summary>The rules of proper case and of the WordSmith dictionary, as the transformation applies them.</summary>
    public class StandardizationRulesTests
    {
        private static string Proper(string text, ProperCaseSettings settings, ProperCaseOptions options = null) =>
            ProperCaseConverter.Convert(text, settings, options);

        [Fact]
        public void ProperCaseKeepsNameParticlesLowerInsideANameAndAbbreviationsWhenAsked()
        {
            var settings = new ProperCaseSettings { UseProperCase = true, LeaveAbbreviations = true };
            Assert.Equal("Maria de la Cruz", Proper("MARIA DE LA CRUZ", settings));
            Assert.Equal("De la Cruz", Proper("de la cruz", settings));
            Assert.Equal("Works At IBM", Proper("works at IBM", settings));
            // A text all in capitals has no abbreviation to tell apart.
            Assert.Equal("Works At Ibm", Proper("WORKS AT IBM", settings));
            Assert.Equal("Smith-Jones", Proper("SMITH-JONES", settings));
            settings.ToUpperDeLa = true;
            Assert.Equal("Maria De La Cruz", Proper("maria de la cruz", settings));
        }

        [Fact]
        public void ProperCaseCapitalisesAfterMcAndOOnlyWhenAskedAndNotWhenOff()
        {
            var settings = new ProperCaseSettings { UseProperCase = true };
            Assert.Equal("Mcdonald O'brien", Proper("MCDONALD O'BRIEN", settings));
            settings.ToUpperAfterMc = true;
            settings.ToUpperAfterO = true;
            Assert.Equal("McDonald O'Brien", Proper("MCDONALD O'BRIEN", settings));
            Assert.Equal("Mc", Proper("mc", settings));
            Assert.Equal("MCDONALD", Proper("MCDONALD", new ProperCaseSettings()));
        }

        [Fact]
        public void ProperCaseExceptionsAreWrittenAsTheOptionsSay()
        {
            var settings = new ProperCaseSettings { UseProperCase = true };
            var options = new ProperCaseOptions(System.IO.Path.Combine(TempDir(), "propercase.xml"));
            options.Exceptions.Add("usa");
            options.IgnoreCaseOnExceptions = true;
            options.ActionOnException = ActionOnException.ConvertToUpperCase;
            Assert.Equal("Made In USA", Proper("made in usa", settings, options));
            options.ActionOnException = ActionOnException.LeaveAsItIs;
            Assert.Equal("Made In uSa", Proper("made in uSa", settings, options));
            options.IgnoreCaseOnExceptions = false;
            Assert.Equal("Made In Usa", Proper("made in uSa", settings, options));
        }

        private static WordSmithVisualizator Dictionary(params ReplacingStep[] steps)
        {
            var smith = new WordSmithVisualizator(TempDir());
            foreach (var step in steps)
            {
                if (!string.IsNullOrEmpty(step.Replacement) || step.ToDelete)
                    smith.WordsToReplaceDictionary[step.Words.ToLower()] = step;
                if (!string.IsNullOrEmpty(step.NewColumnName))
                    smith.NewColumnsDictionary[step.Words.ToLower()] = step;
            }
            return smith;
        }

        [Fact]
        public void WordSmithAppliesEntriesByPriorityThenLongerPhrasesFirst()
        {
            var smith = Dictionary(
                new ReplacingStep { Words = "st", Replacement = "Saint", Priority = 5 },
                new ReplacingStep { Words = "main st", Replacement = "Main Street", Priority = 5 },
                new ReplacingStep { Words = "high st", Replacement = "High Street", Priority = 9 });
            Assert.Equal("12 Main Street", smith.Apply("12 Main St.", null, null));
            // "st" comes before the lower priority (higher number) "high st".
            Assert.Equal("4 High Saint", smith.Apply("4 High St.", null, null));
            smith.WordsToReplaceDictionary["high st"].Priority = 1;
            Assert.Equal("4 High Street", smith.Apply("4 High St.", null, null));
        }

        [Fact]
        public void WordSmithDeletesMarkedWordsFillsNewColumnsAndOnlyFlagsWhenSetTo()
        {
            var smith = Dictionary(
                new ReplacingStep { Words = "apt", ToDelete = true, Priority = 5 },
                new ReplacingStep { Words = "park", NewColumnName = "Kind", Priority = 5 });
            var found = new List<string>();
            var newColumns = new Dictionary<string, string>();
            Assert.Equal("9 Park 4", smith.Apply("9 Park apt 4", found, newColumns));
            Assert.Equal(new[] { "apt" }, found);
            Assert.Equal("Park", newColumns["Kind"]);

            smith.ReplacementType = ReplacementType.FLAG;
            found.Clear();
            Assert.Equal("9 Park apt 4", smith.Apply("9 Park apt 4", found, null));
            Assert.Equal(new[] { "apt" }, found);
        }
    }
}
