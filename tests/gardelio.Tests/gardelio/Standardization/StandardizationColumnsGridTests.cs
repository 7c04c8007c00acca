using Xunit;
using static gardelio.Tests.gardelio.DataProfile.DataProfileTabTests;
using static gardelio.Tests.gardelio.DataSources.DataImportTabTests;
using static gardelio.Tests.gardelio.Standardization.StandardizationTabTests;

namespace gardelio.Tests.gardelio.Standardization
{
    /// <summary>The Standardization tab's columns grid, its check boxes clicked as a user clicks them.</summary>
    [Collection("Engine jobs")]
    public class StandardizationColumnsGridTests
    {
        [Fact]
        public void UpperCaseTickedInTheColumnsGridIsTakenByTheTransformation()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var control = Tab(project))
                {
                    var view = ColumnsView(control);
                    Focus(control, "City");
                    ClickCheckBox(view, view.FocusedRowHandle, view.Columns[3]);

                    project.RunTransformation();
                    Assert.Equal(new[] { "OSLO", "ROME", "OSLO" }, Values(source, "City"));
                }
            }
        }
    }
}
