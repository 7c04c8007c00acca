using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Dialogs;
using gardelio.Utils;
using log4net;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.App
{
    /// <summary>The window of the errors the program logged.</summary>
    [Collection("Data")]
    public class ExceptionsFormTests
    {
        [Fact]
        public void ExceptionsWindowShowsTheLoggedErrorAndClearsIt()
        {
            ExceptionsMonitor.Current.ClearState();
            LogManager.GetLogger("gardelio.Import").Error("Import failed", new IOException("disk full"));

            Run(() =>
                {
                    // As the main window's error indicator opens it.
                    using (var form = new ExceptionsForm())
                        form.ShowDialog();
                },
                On<ExceptionsForm>(form =>
                {
                    var view = Field<GridView>(form, "MainView");
                    Assert.Equal(1, view.RowCount);
                    Assert.Equal("gardelio.Import", view.GetRowCellValue(0, "Location"));
                    view.FocusedRowHandle = 0;
                    Assert.Equal("Import failed", Field<MemoEdit>(form, "DetailsMemo").Text);
                    Click(form, "Clear and close");
                }));

            Assert.Empty(ExceptionsMonitor.Current.GetEvents());
            Assert.Equal(ExceptionMonitorStates.Paused, ExceptionsMonitor.Current.State);
        }
    }
}
