using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using VelviNex.Common.UI.Forms;
using VelviNex.Common.UI.UIHelpers;
using Xunit;

namespace gardelio.Tests.CommonUI
{
    public class CommonUITests
    {
        private static bool ShowsText(Control control, string text) =>
            control.Text == text || control.Controls.Cast<Control>().Any(c => ShowsText(c, text));

        private static CommonWaitForm OpenWaitForm() =>
            Application.OpenForms.OfType<CommonWaitForm>().FirstOrDefault();

        [Fact]
        public void WaitFormAppearsOverBusyFormAfterDelayAndClosesOnDispose()
        {
            using (var busy = new Form { Size = new Size(400, 300) })
            {
                busy.Show();
                var cursor = Cursor.Current;
                using (new CustomWaitForm(busy, "Checking Input Data...", "Step 1", 100))
                {
                    Assert.Null(OpenWaitForm());
                    Assert.Equal(Cursors.WaitCursor, Cursor.Current);
                    Thread.Sleep(1500);
                    var waitForm = OpenWaitForm();
                    Assert.NotNull(waitForm);
                    Assert.True(ShowsText(waitForm, "Checking Input Data...") && ShowsText(waitForm, "Step 1"));
                }
                Thread.Sleep(300);
                Assert.Null(OpenWaitForm());
                Assert.Equal(cursor, Cursor.Current);
            }
        }

        [Fact]
        public void WaitCursorIsRestoredOnceOnDispose()
        {
            var cursor = Cursor.Current;
            var waitCursor = new VelviNex.Core.Utils.WaitCursor();
            Assert.Equal(Cursors.WaitCursor, Cursor.Current);
            waitCursor.Dispose();
            Assert.Equal(cursor, Cursor.Current);
            Cursor.Current = Cursors.Hand;
            waitCursor.Dispose();
            Assert.Equal(Cursors.Hand, Cursor.Current);
            Cursor.Current = cursor;
        }

        private static void Mouse(DataGridView grid, string method, MouseButtons buttons, Point p) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(buttons, 1, p.X, p.Y, 0) });

        private static void DragHeader(DataGridView grid, int column, Point to)
        {
            var header = grid.GetCellDisplayRectangle(column, -1, false);
            var from = new Point(header.X + 5, header.Y + header.Height / 2);
            Mouse(grid, "OnMouseDown", MouseButtons.Left, from);
            Mouse(grid, "OnMouseMove", MouseButtons.Left, new Point(from.X + 20, from.Y + 20));
            Mouse(grid, "OnMouseUp", MouseButtons.Left, to);
        }

        [Fact]
        public void ColumnHelpersStyleGridAndKeepColumnsFromBeingDroppedOut()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("City");
            for (var i = 0; i < 5; i++)
                table.Rows.Add("n" + i, "c" + i);

            using (var form = new Form { Size = new Size(500, 300) })
            {
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView { GridControl = grid };
                view.Columns.AddRange(new[]
                {
                    new GridColumn { FieldName = "Name", VisibleIndex = 0 },
                    new GridColumn { FieldName = "City", VisibleIndex = 1 }
                });
                form.Controls.Add(grid);
                grid.DataSource = table;
                form.Show();

                view.FitForProductMatch(true);
                view.DisableColumnsDropOut();
                grid.PerformLayout();

                Assert.Equal(Color.LightCyan, grid.Grid.RowsDefaultCellStyle.BackColor);
                Assert.Equal(Color.LavenderBlush, grid.Grid.AlternatingRowsDefaultCellStyle.BackColor);
                Assert.Equal(DataGridViewAutoSizeColumnsMode.None, grid.Grid.AutoSizeColumnsMode);
                Assert.Equal(ScrollBars.Both, grid.Grid.ScrollBars);

                DragHeader(grid.Grid, 0, new Point(20, grid.Grid.Height - 10));
                Assert.True(view.Columns["Name"].Visible);
                Assert.False(DataGridColumnsHelper.IsDragAndDropStarted);

                var cityHeader = grid.Grid.GetCellDisplayRectangle(1, -1, false);
                DragHeader(grid.Grid, 0, new Point(cityHeader.Right - 5, cityHeader.Y + cityHeader.Height / 2));
                Assert.Equal(new[] { "City", "Name" }, grid.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
            }
        }
    }
}
