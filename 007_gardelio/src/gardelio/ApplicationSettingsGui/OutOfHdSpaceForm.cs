using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Data;

namespace gardelio.ApplicationSettingsGui
{
    /// <summary>
    /// Tells the user that a drive is nearly full while an operation writes to it. Retry closes
    /// the form (the operation checks the drive again); Cancel also cancels the operation.
    /// </summary>
    public class OutOfHdSpaceForm : XtraForm
    {
        private readonly Label messageLabel;

        public OutOfHdSpaceForm()
        {
            Text = "Low disk space";
            ClientSize = new Size(420, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            messageLabel = new Label { Location = new Point(12, 12), Size = new Size(396, 70) };
            var retryButton = new Button { Text = "Retry", DialogResult = DialogResult.Retry, Location = new Point(232, 92), Size = new Size(85, 26) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(323, 92), Size = new Size(85, 26) };
            cancelButton.Click += (s, e) => DataEvents.TokenSource.Cancel();
            Controls.AddRange(new Control[] { messageLabel, retryButton, cancelButton });
            AcceptButton = retryButton;
            CancelButton = cancelButton;
        }

        /// <summary>Shows the directory's drive and the free space left on it.</summary>
        public void Init(string directory, ulong freeBytes, double percentFree)
        {
            messageLabel.Text = string.Format(
                "The drive of '{0}' is nearly full: {1:N1} GB ({2:N1} %) free.{3}Free some space and press Retry, or press Cancel to stop the operation.",
                Path.GetFullPath(directory), freeBytes / 1024.0 / 1024 / 1024, percentFree, Environment.NewLine);
        }
    }
}
