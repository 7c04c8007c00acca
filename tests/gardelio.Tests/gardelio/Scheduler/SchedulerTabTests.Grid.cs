using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static gardelio.Tests.gardelio.DataSources.DataImportTabTests;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Scheduler
{
    /// <summary>The Scheduler tab's tasks grid, its check boxes clicked as a user clicks them.</summary>
    public partial class SchedulerTabTests
    {
        [Fact]
        public void ExportMatchedTickedInTheTasksGridIsKeptInTheTasksFile()
        {
            using (var project = SavedProject())
                WithTab(project, tab =>
                {
                    Click(tab, "Add task");
                    ExportTo(tab, 0);
                    var view = Field<GridView>(tab, "tasksGridView");
                    ClickCheckBox(view, 0, Field<GridColumn>(tab, "exportMatchedDataGridColumn"));
                    Assert.True(view.UpdateCurrentRow());

                    Assert.True(TasksFileTests.Load(tab.TasksFileName)[0].Jobs.ExportMatchedData);
                });
        }
    }
}
