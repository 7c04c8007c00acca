using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using gardelio.Data;
using gardelio.Forms;
using gardelio.Globalization;
using VelviNex.Data.Data.Salesforce;

namespace gardelio.ConnectorsGUI.Salesforce
{
    /// <summary>
    /// Signs in to Salesforce: a saved profile is picked from the list, or the user name, password,
    /// security token and sandbox switch are typed, and may be saved as a profile
    /// (SfProfileSaveForm). OK signs in with CurrentProfile and closes only when Salesforce
    /// accepts it.
    /// </summary>
    public partial class SfConnectorForm : OkCancelForm
    {
        private SfProfileManager _profileManager = new SfProfileManager();

        public SfConnectorForm()
        {
            InitializeComponent();
            Icon = Localizer.Icons.GetIcon(SourceDb.SALESFORCE);
            logoPictureBox.Image = Localizer.Logos.GetLogo(SourceDb.SALESFORCE);
            LoadProfiles();
        }

        /// <summary>The profile the form shows: the picked profile's name with the settings as they are now.</summary>
        public SfUserProfileInfo CurrentProfile => new SfUserProfileInfo
        {
            ProfileName = (profileComboBoxEdit.SelectedItem as SfUserProfileInfo)?.ProfileName ?? string.Empty,
            UserName = userNameTextEdit.Text,
            Password = passwordTextEdit.Text,
            SecurityToken = tokenTextEdit.Text,
            UseSandbox = sandboxCheckEdit.Checked
        };

        private void LoadProfiles()
        {
            profileComboBoxEdit.Properties.Items.Clear();
            profileComboBoxEdit.Properties.Items.AddRange(_profileManager.GetProfiles().ToArray());
        }

        private void profileComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(profileComboBoxEdit.SelectedItem is SfUserProfileInfo profile))
                return;
            userNameTextEdit.Text = profile.UserName;
            passwordTextEdit.Text = profile.Password;
            tokenTextEdit.Text = profile.SecurityToken;
            sandboxCheckEdit.Checked = profile.UseSandbox;
        }

        private void saveProfileSimpleButton_Click(object sender, EventArgs e)
        {
            using (var profileSaveForm = new SfProfileSaveForm())
            {
                profileSaveForm.PopulateTextEditFields(userNameTextEdit.Text, passwordTextEdit.Text, tokenTextEdit.Text, sandboxCheckEdit.Checked);
                profileSaveForm.ShowDialog(this);
            }
            _profileManager = new SfProfileManager();
            LoadProfiles();
        }

        /// <summary>OK closes the form only when Salesforce accepts the profile; otherwise the form stays open with the message.</summary>
        private void SfConnectorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            string error;
            Cursor = Cursors.WaitCursor;
            try
            {
                using (var sfHelper = new SfHelper(CurrentProfile))
                    sfHelper.Connect(out error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (string.IsNullOrEmpty(error))
                return;
            e.Cancel = true;
            DialogResult = DialogResult.None;
            XtraMessageBox.Show(Localizer.PopUps.UnableEstablishConnection.Text + Environment.NewLine + Environment.NewLine + error,
                Localizer.PopUps.UnableEstablishConnection.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SfConnectorForm));
            logoPictureBox = new PictureBox();
            profileLabelControl = new LabelControl();
            profileComboBoxEdit = new ComboBoxEdit();
            userNameLabelControl = new LabelControl();
            userNameTextEdit = new TextEdit();
            passwordLabelControl = new LabelControl();
            passwordTextEdit = new TextEdit();
            tokenLabelControl = new LabelControl();
            tokenTextEdit = new TextEdit();
            sandboxCheckEdit = new CheckEdit();
            saveProfileSimpleButton = new SimpleButton();
            ((ISupportInitialize)okCancelPanelControl).BeginInit();
            okCancelPanelControl.SuspendLayout();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            ((ISupportInitialize)profileComboBoxEdit.Properties).BeginInit();
            ((ISupportInitialize)userNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)passwordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)tokenTextEdit.Properties).BeginInit();
            ((ISupportInitialize)sandboxCheckEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            resources.ApplyResources(ok_SimpleButton, "ok_SimpleButton");
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(logoPictureBox, "logoPictureBox");
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            logoPictureBox.TabStop = false;
            // 
            // profileLabelControl
            // 
            resources.ApplyResources(profileLabelControl, "profileLabelControl");
            profileLabelControl.Name = "profileLabelControl";
            // 
            // profileComboBoxEdit
            // 
            resources.ApplyResources(profileComboBoxEdit, "profileComboBoxEdit");
            profileComboBoxEdit.Name = "profileComboBoxEdit";
            profileComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            profileComboBoxEdit.SelectedIndexChanged += profileComboBoxEdit_SelectedIndexChanged;
            // 
            // userNameLabelControl
            // 
            resources.ApplyResources(userNameLabelControl, "userNameLabelControl");
            userNameLabelControl.Name = "userNameLabelControl";
            // 
            // userNameTextEdit
            // 
            resources.ApplyResources(userNameTextEdit, "userNameTextEdit");
            userNameTextEdit.Name = "userNameTextEdit";
            // 
            // passwordLabelControl
            // 
            resources.ApplyResources(passwordLabelControl, "passwordLabelControl");
            passwordLabelControl.Name = "passwordLabelControl";
            // 
            // passwordTextEdit
            // 
            resources.ApplyResources(passwordTextEdit, "passwordTextEdit");
            passwordTextEdit.Name = "passwordTextEdit";
            passwordTextEdit.Properties.PasswordChar = '●';
            // 
            // tokenLabelControl
            // 
            resources.ApplyResources(tokenLabelControl, "tokenLabelControl");
            tokenLabelControl.Name = "tokenLabelControl";
            // 
            // tokenTextEdit
            // 
            resources.ApplyResources(tokenTextEdit, "tokenTextEdit");
            tokenTextEdit.Name = "tokenTextEdit";
            tokenTextEdit.Properties.PasswordChar = '●';
            // 
            // sandboxCheckEdit
            // 
            resources.ApplyResources(sandboxCheckEdit, "sandboxCheckEdit");
            sandboxCheckEdit.Name = "sandboxCheckEdit";
            sandboxCheckEdit.Properties.Caption = resources.GetString("sandboxCheckEdit.Properties.Caption");
            // 
            // saveProfileSimpleButton
            // 
            resources.ApplyResources(saveProfileSimpleButton, "saveProfileSimpleButton");
            saveProfileSimpleButton.Name = "saveProfileSimpleButton";
            saveProfileSimpleButton.Click += saveProfileSimpleButton_Click;
            // 
            // SfConnectorForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(saveProfileSimpleButton);
            Controls.Add(sandboxCheckEdit);
            Controls.Add(tokenTextEdit);
            Controls.Add(tokenLabelControl);
            Controls.Add(passwordTextEdit);
            Controls.Add(passwordLabelControl);
            Controls.Add(userNameTextEdit);
            Controls.Add(userNameLabelControl);
            Controls.Add(profileComboBoxEdit);
            Controls.Add(profileLabelControl);
            Controls.Add(logoPictureBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SfConnectorForm";
            FormClosing += SfConnectorForm_FormClosing;
            ((ISupportInitialize)okCancelPanelControl).EndInit();
            okCancelPanelControl.ResumeLayout(false);
            ((ISupportInitialize)logoPictureBox).EndInit();
            ((ISupportInitialize)profileComboBoxEdit.Properties).EndInit();
            ((ISupportInitialize)userNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)passwordTextEdit.Properties).EndInit();
            ((ISupportInitialize)tokenTextEdit.Properties).EndInit();
            ((ISupportInitialize)sandboxCheckEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private PictureBox logoPictureBox;
        private LabelControl profileLabelControl;
        private ComboBoxEdit profileComboBoxEdit;
        private LabelControl userNameLabelControl;
        private TextEdit userNameTextEdit;
        private LabelControl passwordLabelControl;
        private TextEdit passwordTextEdit;
        private LabelControl tokenLabelControl;
        private TextEdit tokenTextEdit;
        private CheckEdit sandboxCheckEdit;
        private SimpleButton saveProfileSimpleButton;
    }
}
