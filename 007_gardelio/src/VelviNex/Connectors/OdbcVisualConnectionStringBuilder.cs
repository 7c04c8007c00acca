namespace VelviNex.Connectors {
    using System;
    using System.Data.Common;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using gardelio.Forms;
    using gardelio.Globalization;
    using System.Data.Odbc;
    using Microsoft.Win32;

    /// <summary>
    /// The ODBC connection dialog: a data source name (the list offers those the system's ODBC
    /// settings name), or the driver's own settings typed as a connection string
    /// ("Driver={…};Server=…"), with user and password. OK needs one of the two and tests the
    /// connection first.
    /// </summary>
    [Obsolete("The ODBC connection dialog, kept for ODBC sources.")]
    public class OdbcVisualConnectionStringBuilder : OkCancelForm {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(OdbcVisualConnectionStringBuilder));

        private System.ComponentModel.IContainer components;
        private LabelControl dataSourceLabelControl;
        private ComboBoxEdit dataSourceComboBoxEdit;
        private LabelControl settingsLabelControl;
        private TextEdit settingsTextEdit;
        private LabelControl userNameLabelControl;
        private TextEdit userNameTextEdit;
        private LabelControl passwordLabelControl;
        private TextEdit passwordTextEdit;
        private SimpleButton testConnectionSimpleButton;

        public OdbcVisualConnectionStringBuilder() {
            this.InitializeComponent();
            this.populateDataSources();
        }

        /// <summary>The data source name picked or typed.</summary>
        public string DataSourceName {
            get { return (this.dataSourceComboBoxEdit.Text ?? "").Trim(); }
        }

        /// <summary>The driver's settings typed as a connection string; empty for none.</summary>
        public string DriverSettings {
            get { return this.settingsTextEdit.Text.Trim(); }
        }

        public string UserName {
            get { return this.userNameTextEdit.Text; }
        }

        public string Password {
            get { return this.passwordTextEdit.Text; }
        }

        /// <summary>The driver's settings, with the data source name, user and password that are given.</summary>
        public string ConnectionString {
            get {
                OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder(this.DriverSettings);
                if (this.DataSourceName != "")
                    builder.Dsn = this.DataSourceName;
                if (this.UserName != "")
                    builder["UID"] = this.UserName;
                if (this.Password != "")
                    builder["PWD"] = this.Password;
                return builder.ConnectionString;
            }
        }

        /// <summary>A data source name or the driver's settings must be given; the settings must read as a connection string.</summary>
        private bool checkServer() {
            if (this.DataSourceName == "" && this.DriverSettings == "") {
                XtraMessageBox.Show(Localizer.PopUps.ServerNotSelected.Text);
                return false;
            }
            try {
                new OdbcConnectionStringBuilder(this.DriverSettings);
            } catch (ArgumentException e) {
                XtraMessageBox.Show(Localizer.PopUps.Problem.Text + ":\n\n" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>Lists the data source names of the user's and the machine's ODBC settings.</summary>
        private void populateDataSources() {
            this.dataSourceComboBoxEdit.Properties.Items.Clear();
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine }) {
                using (RegistryKey sources = root.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources")) {
                    if (sources == null)
                        continue;
                    foreach (string name in sources.GetValueNames()) {
                        if (!this.dataSourceComboBoxEdit.Properties.Items.Contains(name))
                            this.dataSourceComboBoxEdit.Properties.Items.Add(name);
                    }
                }
            }
        }

        /// <summary>Opens and closes a connection; a failure is shown with the client's reason.</summary>
        private bool testConnection() {
            bool successful = false;
            if (this.checkServer()) {
                try {
                    using (DbConnection connection = new OdbcConnection(this.ConnectionString)) {
                        connection.Open();
                    }
                    successful = true;
                } catch (Exception e) {
                    Log.Error("ODBC connection test failed.", e);
                    XtraMessageBox.Show(Localizer.PopUps.UnableEstablishConnection.Text + "\n\n" + e.Message,
                        Localizer.PopUps.UnableEstablishConnection.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return successful;
        }

        private void testConnectionSimpleButton_Click(object sender, EventArgs e) {
            if (this.testConnection()) {
                XtraMessageBox.Show(Localizer.PopUps.TestSuccessful.Text, Localizer.PopUps.TestSuccessful.Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void okSimpleButton_Click(object sender, EventArgs e) {
            // None keeps the dialog open when a check fails; the first failing check alone is shown.
            this.DialogResult = DialogResult.None;
            if (this.checkServer() && this.testConnection()) {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OdbcVisualConnectionStringBuilder));
            this.dataSourceLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.dataSourceComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.settingsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.settingsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.testConnectionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // dataSourceLabelControl
            // 
            resources.ApplyResources(this.dataSourceLabelControl, "dataSourceLabelControl");
            this.dataSourceLabelControl.Name = "dataSourceLabelControl";
            // 
            // dataSourceComboBoxEdit
            // 
            resources.ApplyResources(this.dataSourceComboBoxEdit, "dataSourceComboBoxEdit");
            this.dataSourceComboBoxEdit.Name = "dataSourceComboBoxEdit";
            // 
            // settingsLabelControl
            // 
            resources.ApplyResources(this.settingsLabelControl, "settingsLabelControl");
            this.settingsLabelControl.Name = "settingsLabelControl";
            // 
            // settingsTextEdit
            // 
            resources.ApplyResources(this.settingsTextEdit, "settingsTextEdit");
            this.settingsTextEdit.Name = "settingsTextEdit";
            // 
            // userNameLabelControl
            // 
            resources.ApplyResources(this.userNameLabelControl, "userNameLabelControl");
            this.userNameLabelControl.Name = "userNameLabelControl";
            // 
            // userNameTextEdit
            // 
            resources.ApplyResources(this.userNameTextEdit, "userNameTextEdit");
            this.userNameTextEdit.Name = "userNameTextEdit";
            // 
            // passwordLabelControl
            // 
            resources.ApplyResources(this.passwordLabelControl, "passwordLabelControl");
            this.passwordLabelControl.Name = "passwordLabelControl";
            // 
            // passwordTextEdit
            // 
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.PasswordChar = '*';
            // 
            // testConnectionSimpleButton
            // 
            this.testConnectionSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.testConnectionSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("testConnectionSimpleButton.ImageOptions.Image")));
            this.testConnectionSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.testConnectionSimpleButton, "testConnectionSimpleButton");
            this.testConnectionSimpleButton.Name = "testConnectionSimpleButton";
            this.testConnectionSimpleButton.Click += new System.EventHandler(this.testConnectionSimpleButton_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.testConnectionSimpleButton);
            this.Controls.Add(this.passwordTextEdit);
            this.Controls.Add(this.passwordLabelControl);
            this.Controls.Add(this.userNameTextEdit);
            this.Controls.Add(this.userNameLabelControl);
            this.Controls.Add(this.settingsTextEdit);
            this.Controls.Add(this.settingsLabelControl);
            this.Controls.Add(this.dataSourceComboBoxEdit);
            this.Controls.Add(this.dataSourceLabelControl);
            this.Name = "OdbcVisualConnectionStringBuilder";
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
