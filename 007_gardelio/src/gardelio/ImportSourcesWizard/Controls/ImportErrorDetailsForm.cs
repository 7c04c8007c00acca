using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace gardelio.ImportSourcesWizard.Controls
{
    /// <summary>Shows what went wrong in one stage of an import.</summary>
    public class ImportErrorDetailsForm : XtraForm
    {
        private readonly TextBox detailsTextBox;

        public ImportErrorDetailsForm()
        {
            Text = "Import issues";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            detailsTextBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom, Height = 28 };
            Controls.AddRange(new Control[] { detailsTextBox, closeButton });
            CancelButton = closeButton;
        }

        public string DetailsText
        {
            get { return detailsTextBox.Text; }
            set { detailsTextBox.Text = (value ?? string.Empty).Trim(); }
        }
    }
}
