namespace VelviNex.Connectors {
    using System;
    using System.Data.Common;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using gardelio.Forms;
    using gardelio.Globalization;
    using IBM.Data.DB2;

    /// <summary>
    /// The DB2 connection dialog: server (host:port), database, user and password. OK needs a
    /// server and a database and tests the connection first.
    /// </summary>
    public class Db2ConnectorForm : OkCancelForm {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(Db2ConnectorForm));

        private System.ComponentModel.IContainer components;
        private LabelControl serverLabelControl;
        private TextEdit serverTextEdit;
        private LabelControl databaseLabelControl;
        private TextEdit databaseTextEdit;
        private LabelControl userNameLabelControl;
        private TextEdit userNameTextEdit;
        private LabelControl passwordLabelControl;
        private TextEdit passwordTextEdit;
        private SimpleButton testConnectionSimpleButton;

        public Db2ConnectorForm() {
            this.InitializeComponent();
        }

        /// <summary>host:port of the server, as typed.</summary>
        public string ServerName {
            get { return this.serverTextEdit.Text.Trim(); }
        }

        public string DatabaseName {
            get { return this.databaseTextEdit.Text.Trim(); }
        }

        public string UserName {
            get { return this.userNameTextEdit.Text; }
        }

        public string Password {
            get { return this.passwordTextEdit.Text; }
        }

        public string ConnectionString {
            get {
                DB2ConnectionStringBuilder builder = new DB2ConnectionStringBuilder();
                builder.Server = this.ServerName;
                builder.Database = this.DatabaseName;
                builder.UserID = this.UserName;
                builder.Password = this.Password;
                return builder.ConnectionString;
            }
        }

        private bool checkServer() {
            if (this.ServerName == "") {
                XtraMessageBox.Show(Localizer.PopUps.ServerNotSelected.Text);
                return false;
            }
            return true;
        }

        private bool checkDatabase() {
            if (this.DatabaseName == "") {
                XtraMessageBox.Show(Localizer.PopUps.DatabaseNotSelected.Text);
                return false;
            }
            return true;
        }

        /// <summary>Opens and closes a connection; a failure is shown with the client's reason.</summary>
        private bool testConnection() {
            bool successful = false;
            if (this.checkServer()) {
                try {
                    using (DbConnection connection = new DB2Connection(this.ConnectionString)) {
                        connection.Open();
                    }
                    successful = true;
                } catch (Exception e) {
                    Log.Error("DB2 connection test failed.", e);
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
            if (this.checkServer() && this.checkDatabase() && this.testConnection()) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Db2ConnectorForm));
            this.serverLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.serverTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.databaseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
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
            // serverLabelControl
            // 
            resources.ApplyResources(this.serverLabelControl, "serverLabelControl");
            this.serverLabelControl.Name = "serverLabelControl";
            // 
            // serverTextEdit
            // 
            resources.ApplyResources(this.serverTextEdit, "serverTextEdit");
            this.serverTextEdit.Name = "serverTextEdit";
            // 
            // databaseLabelControl
            // 
            resources.ApplyResources(this.databaseLabelControl, "databaseLabelControl");
            this.databaseLabelControl.Name = "databaseLabelControl";
            // 
            // databaseTextEdit
            // 
            resources.ApplyResources(this.databaseTextEdit, "databaseTextEdit");
            this.databaseTextEdit.Name = "databaseTextEdit";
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
            this.Controls.Add(this.databaseTextEdit);
            this.Controls.Add(this.databaseLabelControl);
            this.Controls.Add(this.serverTextEdit);
            this.Controls.Add(this.serverLabelControl);
            this.Name = "Db2ConnectorForm";
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
