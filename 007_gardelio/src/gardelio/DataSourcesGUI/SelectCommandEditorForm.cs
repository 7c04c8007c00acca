using System.Drawing;
using System.Windows.Forms;
using gardelio.Forms;

namespace gardelio.DataSourcesGUI
{
    /// <summary>Edits the SQL select command of a data source.</summary>
    public class SelectCommandEditorForm : OkCancelForm
    {
        private readonly TextBox commandTextBox;

        public SelectCommandEditorForm()
        {
            Text = "Select command";
            ClientSize = new Size(560, 320);
            commandTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, WordWrap = false, Dock = DockStyle.Fill };
            Controls.Add(commandTextBox);
            commandTextBox.BringToFront();
        }

        public void SetText(string text)
        {
            commandTextBox.Text = text;
        }

        public string GetText()
        {
            return commandTextBox.Text.Trim();
        }
    }
}
