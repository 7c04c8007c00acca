using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace gardelio.Licensing
{
    /// <summary>
    /// The registration dialog: shows the state of the trial and lets the user type a
    /// registration key. There is no licence server and no key can be made, so every key is
    /// refused and the reason is shown under the key box.
    /// </summary>
    public class RegistrationForm : XtraForm
    {
        private readonly Registration _registration;

        private Label productLabel;

        private Label trialStateLabel;

        private Label keyLabel;

        private TextBox keyTextBox;

        private Label messageLabel;

        private SimpleButton registerSimpleButton;

        private SimpleButton closeSimpleButton;

        /// <summary>Opens the dialog on the current user's licence state.</summary>
        public RegistrationForm()
            : this(Registration.GlobalRegistrationInstance)
        {
        }

        /// <summary>Opens the dialog on the given licence state.</summary>
        internal RegistrationForm(Registration registration)
        {
            _registration = registration;
            InitializeComponent();
            ShowTrialState();
        }

        /// <summary>
        /// Shows the days left and the end date of the trial, or why the program may not run
        /// (the trial has expired or the clock was set back).
        /// </summary>
        private void ShowTrialState()
        {
            DateTime demoEnds;
            string message;
            if (_registration.Check(out demoEnds, out message))
            {
                trialStateLabel.Text = "Unregistered trial: " + _registration.Remains + " of " +
                                       _registration.TrialPeriod + " days remaining. The trial ends on " +
                                       demoEnds.ToString("d", CultureInfo.CurrentCulture) + ".";
            }
            else
            {
                trialStateLabel.Text = message;
            }
        }

        private void registerSimpleButton_Click(object sender, EventArgs e)
        {
            string message;
            if (!Registration.CheckKey(keyTextBox.Text, out message))
            {
                messageLabel.Text = message;
                keyTextBox.Focus();
                keyTextBox.SelectAll();
            }
        }

        private void InitializeComponent()
        {
            productLabel = new Label();
            trialStateLabel = new Label();
            keyLabel = new Label();
            keyTextBox = new TextBox();
            messageLabel = new Label();
            registerSimpleButton = new SimpleButton();
            closeSimpleButton = new SimpleButton();
            SuspendLayout();

            productLabel.Name = "productLabel";
            productLabel.Location = new Point(12, 12);
            productLabel.Size = new Size(436, 20);
            productLabel.Font = new Font(Font, FontStyle.Bold);
            productLabel.Text = Registration.ProductNameAndVersion;

            trialStateLabel.Name = "trialStateLabel";
            trialStateLabel.Location = new Point(12, 38);
            trialStateLabel.Size = new Size(436, 36);

            keyLabel.Name = "keyLabel";
            keyLabel.Location = new Point(12, 84);
            keyLabel.Size = new Size(436, 18);
            keyLabel.Text = "Registration key:";

            keyTextBox.Name = "keyTextBox";
            keyTextBox.Location = new Point(12, 104);
            keyTextBox.Size = new Size(436, 22);
            keyTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;

            messageLabel.Name = "messageLabel";
            messageLabel.Location = new Point(12, 132);
            messageLabel.Size = new Size(436, 36);
            messageLabel.ForeColor = Color.Firebrick;

            registerSimpleButton.Name = "registerSimpleButton";
            registerSimpleButton.Location = new Point(292, 176);
            registerSimpleButton.Size = new Size(75, 26);
            registerSimpleButton.Text = "Register";
            registerSimpleButton.Click += registerSimpleButton_Click;

            closeSimpleButton.Name = "closeSimpleButton";
            closeSimpleButton.Location = new Point(373, 176);
            closeSimpleButton.Size = new Size(75, 26);
            closeSimpleButton.Text = "Close";
            closeSimpleButton.DialogResult = DialogResult.Cancel;

            AcceptButton = registerSimpleButton;
            CancelButton = closeSimpleButton;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(460, 214);
            Controls.Add(productLabel);
            Controls.Add(trialStateLabel);
            Controls.Add(keyLabel);
            Controls.Add(keyTextBox);
            Controls.Add(messageLabel);
            Controls.Add(registerSimpleButton);
            Controls.Add(closeSimpleButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "RegistrationForm";
            Text = "Registration";
            ResumeLayout(false);
        }
    }
}
