using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Licensing;

namespace gardelio.Forms
{
    /// <summary>The product, its version and the state of its licence.</summary>
    public class AboutForm : XtraForm
    {
        public AboutForm()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 130);
            var licence = Registration.Registered
                ? "Registered"
                : string.Format("Trial: {0} of {1} days left", Registration.GlobalRegistrationInstance.Remains, Registration.GlobalRegistrationInstance.TrialPeriod);
            Controls.Add(new Label { Text = Registration.ProductNameAndVersion, Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = licence, Location = new Point(12, 45), AutoSize = true });
            var okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(270, 90) };
            Controls.Add(okButton);
            AcceptButton = CancelButton = okButton;
        }
    }
}
