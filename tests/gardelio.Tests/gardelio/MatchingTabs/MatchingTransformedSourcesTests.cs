using System.Linq;
using gardelio.Tests.gardelio.Standardization;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;

namespace gardelio.Tests.gardelio.MatchingTabs
{
    /// <summary>The match reads the tables the Standardization tab's transformation makes.</summary>
    [Collection("Engine jobs")]
    public class MatchingTransformedSourcesTests
    {
        [Fact]
        public void SourcesTransformedByTheStandardizationTabAreMatched()
        {
            using (var project = KnownDuplicatesProject(true, p =>
                   {
                       using (StandardizationTabTests.Tab(p))
                           p.RunTransformation();
                   }))
            using (var engine = Run(project))
            {
                Assert.True(project.All(s => s.IsProcessed() && s.TransformedValuesTable != s.InputTable));
                Assert.Equal(new[] { "0:0 0:1 0:2", "0:3 0:4 1:0" }, Groups(engine));
            }
        }
    }
}
