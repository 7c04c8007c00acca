using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Data.DataTransformation;
using Xunit;
using static gardelio.Tests.UiScript;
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

        [Fact]
        public void ProperCaseSetWithTheButtonOfItsCellIsKeptWhenTheRowIsLeft()
        {
            using (var project = NewProject())
            {
                var source = Import(project, "people", PeopleCsv);
                using (var window = new Form())
                {
                    var control = Tab(project);
                    window.Controls.Add(control);
                    window.Show();
                    var view = ColumnsView(control);
                    Focus(control, "Name");
                    view.FocusedColumn = view.Columns[6];
                    view.ShowEditor();
                    var button = All(control).OfType<ButtonEdit>().Where(e => e.Visible).SelectMany(e => All(e).OfType<Button>()).First();
                    Run(() => button.PerformClick(), On<ProperCaseSettingsForm>(form =>
                    {
                        All(form).OfType<CheckEdit>().Single(c => c.Text == "Use proper case").Checked = true;
                        Click(form, "OK");
                    }));
                    Focus(control, "City");

                    Assert.True(source.ColumnTransformationList.Find("Name").ProperCaseSettings.UseProperCase);
                }
            }
        }
    }
}
