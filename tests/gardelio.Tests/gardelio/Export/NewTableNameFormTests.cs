using System.Windows.Forms;
using gardelio.Export;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Export
{
    /// <summary>The dialog the export opens for another table name when its table does not fit.</summary>
    [Collection("Data")]
    public class NewTableNameFormTests
    {
        [Fact]
        public void OkWithTheClashingNameKeepsTheDialogOpenUntilAnotherNameIsGiven()
        {
            var result = DialogResult.None;
            string name = null;
            // As the export's save dialog opens it for a table that exists.
            using (var form = new NewTableNameForm { TableName = "customers" })
            {
                Run(() => { result = form.ShowDialog(); name = form.NewTableName; },
                    On<NewTableNameForm>(dialog =>
                    {
                        dialog.NewTableName = "customers";
                        Click(dialog, "OK");
                    }),
                    On<NewTableNameForm>(dialog =>
                    {
                        dialog.NewTableName = "customers_2";
                        Click(dialog, "OK");
                    }));
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("customers_2", name);
        }
    }
}
