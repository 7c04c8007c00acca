namespace VelviNex.Connectors {
    using System;
    using System.Data.Common;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using gardelio.Connectors;
    using gardelio.Data;
    using gardelio.Forms;
    using gardelio.Globalization;
    using MySqlConnector;

    /// <summary>
    /// The MySQL/MariaDB connection dialog: server, port, user, password and a database picked
    /// from the server's list. OK tests the connection first and remembers it among the saved
    /// connections, which the list at the top offers again. TeradataConnectionForm reuses it with
    /// its own connection string, test and database list, and keeps its own saved connections.
    /// </summary>
    public class MySqlConnectorForm : OkCancelForm {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MySqlConnectorForm));

        private System.ComponentModel.IContainer components;
        private LabelControl savedConnectionsLabelControl;
        private ComboBoxEdit savedConnectionsComboBoxEdit;
        private LabelControl serverLabelControl;
        private TextEdit serverTextEdit;
        private LabelControl portLabelControl;
        private TextEdit portTextEdit;
        private LabelControl userNameLabelControl;
        private TextEdit userNameTextEdit;
        private LabelControl passwordLabelControl;
        private TextEdit passwordTextEdit;
        private LabelControl databaseLabelControl;
        protected ComboBoxEdit databaseComboBoxEdit;
        private SimpleButton testConnectionSimpleButton;
        private ConnectionHistory connectionHistory;

        public MySqlConnectorForm() {
            this.InitializeComponent();
            this.Load += (sender, e) => this.showSavedConnections();
        }

        public string ServerName {
            get { return this.serverTextEdit.Text.Trim(); }
        }

        /// <summary>The port typed; UInt32.MaxValue when none (or no number) is, so the default port applies.</summary>
        public uint Port {
            get {
                uint port;
                return uint.TryParse(this.portTextEdit.Text.Trim(), out port) ? port : UInt32.MaxValue;
            }
        }

        public string UserName {
            get { return this.userNameTextEdit.Text; }
        }

        public string Password {
            get { return this.passwordTextEdit.Text; }
        }

        /// <summary>The database typed or picked from the list; empty for none.</summary>
        public string DatabaseName {
            get { return (this.databaseComboBoxEdit.Text ?? "").Trim(); }
        }

        public virtual string ConnectionString {
            get {
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                builder.Server = this.ServerName;
                if (this.Port != UInt32.MaxValue)
                    builder.Port = this.Port;
                builder.UserID = this.UserName;
                builder.Password = this.Password;
                builder.Database = this.DatabaseName;
                return builder.ConnectionString;
            }
        }

        /// <summary>The saved connections this dialog offers: TeradataConnectionForm, the dialog built on this one, keeps its own.</summary>
        private SourceDb historySource {
            get { return this.GetType() == typeof(MySqlConnectorForm) ? SourceDb.MYSQL : SourceDb.TERADATA; }
        }

        protected bool checkServer() {
            bool passed = true;
            if (this.ServerName == "") {
                passed = false;
                XtraMessageBox.Show(Localizer.PopUps.ServerNotSelected.Text);
            }
            return passed;
        }

        /// <summary>Opens and closes a connection; a failure is shown with the server's reason.</summary>
        protected virtual bool testConnection() {
            bool successful = false;
            if (this.checkServer()) {
                try {
                    using (MySqlConnection connection = new MySqlConnection(this.ConnectionString)) {
                        connection.Open();
                    }
                    successful = true;
                } catch (Exception e) {
                    Log.Error("MySQL connection test failed.", e);
                    XtraMessageBox.Show(Localizer.PopUps.UnableEstablishConnection.Text + "\n\n" + e.Message,
                        Localizer.PopUps.UnableEstablishConnection.Caption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            return successful;
        }

        /// <summary>Fills the database list with the databases the user sees on the server, after a successful test.</summary>
        protected virtual void populateDatabases() {
            if (this.testConnection()) {
                try {
                    using (MySqlConnection connection = new MySqlConnection(this.ConnectionString)) {
                        connection.Open();
                        using (MySqlCommand command = new MySqlCommand("SHOW DATABASES", connection))
                        using (DbDataReader reader = command.ExecuteReader()) {
                            this.databaseComboBoxEdit.Properties.Items.Clear();
                            while (reader.Read()) {
                                this.databaseComboBoxEdit.Properties.Items.Add(reader.GetString(0));
                            }
                        }
                    }
                    this.databaseComboBoxEdit.ShowPopup();
                } catch (Exception e) {
                    XtraMessageBox.Show(Localizer.PopUps.Problem.Text + ":\n\n" + e.Message);
                }
            }
        }

        private void showSavedConnections() {
            this.connectionHistory = ConnectionHistory.Create(this.historySource);
            this.connectionHistory.Init();
            this.savedConnectionsComboBoxEdit.Properties.Items.Clear();
            foreach (ConnectionDescription description in this.connectionHistory.GetConnectionDescriptionList()) {
                this.savedConnectionsComboBoxEdit.Properties.Items.Add(description.ConnectionName);
            }
        }

        /// <summary>Fills the fields from the saved connection picked; the keys of both dialogs' connection strings are read.</summary>
        private void savedConnectionsComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e) {
            ConnectionDescription description = this.connectionHistory.GetConnectionDescriptionList()
                .FirstOrDefault(d => d.ConnectionName == this.savedConnectionsComboBoxEdit.Text);
            if (description == null)
                return;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = description.ConnectionString };
            this.serverTextEdit.Text = value(builder, "Server", "Data Source");
            this.portTextEdit.Text = value(builder, "Port", "Port Number");
            this.userNameTextEdit.Text = value(builder, "User ID");
            this.passwordTextEdit.Text = value(builder, "Password");
            this.databaseComboBoxEdit.Text = value(builder, "Database");
        }

        private static string value(DbConnectionStringBuilder builder, params string[] keys) {
            foreach (string key in keys) {
                object found;
                if (builder.TryGetValue(key, out found))
                    return Convert.ToString(found);
            }
            return "";
        }

        /// <summary>Saves the connection under "user@server:port/database", replacing one saved under that name.</summary>
        private void rememberConnection() {
            string name = this.UserName + "@" + this.ServerName + (this.Port != UInt32.MaxValue ? ":" + this.Port : "")
                          + (this.DatabaseName != "" ? "/" + this.DatabaseName : "");
            foreach (ConnectionDescription old in this.connectionHistory.GetConnectionDescriptionList().Where(d => d.ConnectionName == name)) {
                this.connectionHistory.Remove(old);
            }
            ConnectionDescription description = this.connectionHistory.CreateNewConnectionDescription();
            description.ConnectionName = name;
            description.ConnectionString = this.ConnectionString;
            this.connectionHistory.Add(description);
            this.connectionHistory.Save();
        }

        private void testConnectionSimpleButton_Click(object sender, EventArgs e) {
            if (this.testConnection()) {
                XtraMessageBox.Show(Localizer.PopUps.TestSuccessful.Text,
                    Localizer.PopUps.TestSuccessful.Caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void okSimpleButton_Click(object sender, EventArgs e) {
            // None keeps the dialog open when the server is missing or cannot be reached.
            this.DialogResult = DialogResult.None;
            if (this.checkServer() && this.testConnection()) {
                this.rememberConnection();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void databaseComboBoxEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            this.populateDatabases();
        }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MySqlConnectorForm));
            this.savedConnectionsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.savedConnectionsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.serverLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.serverTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.databaseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.testConnectionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // savedConnectionsLabelControl
            // 
            resources.ApplyResources(this.savedConnectionsLabelControl, "savedConnectionsLabelControl");
            this.savedConnectionsLabelControl.Name = "savedConnectionsLabelControl";
            // 
            // savedConnectionsComboBoxEdit
            // 
            resources.ApplyResources(this.savedConnectionsComboBoxEdit, "savedConnectionsComboBoxEdit");
            this.savedConnectionsComboBoxEdit.Name = "savedConnectionsComboBoxEdit";
            this.savedConnectionsComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.savedConnectionsComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.savedConnectionsComboBoxEdit_SelectedIndexChanged);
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
            // portLabelControl
            // 
            resources.ApplyResources(this.portLabelControl, "portLabelControl");
            this.portLabelControl.Name = "portLabelControl";
            // 
            // portTextEdit
            // 
            resources.ApplyResources(this.portTextEdit, "portTextEdit");
            this.portTextEdit.Name = "portTextEdit";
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
            // databaseLabelControl
            // 
            resources.ApplyResources(this.databaseLabelControl, "databaseLabelControl");
            this.databaseLabelControl.Name = "databaseLabelControl";
            // 
            // databaseComboBoxEdit
            // 
            resources.ApplyResources(this.databaseComboBoxEdit, "databaseComboBoxEdit");
            this.databaseComboBoxEdit.Name = "databaseComboBoxEdit";
            this.databaseComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.databaseComboBoxEdit_ButtonPressed);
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
            this.Controls.Add(this.databaseComboBoxEdit);
            this.Controls.Add(this.databaseLabelControl);
            this.Controls.Add(this.passwordTextEdit);
            this.Controls.Add(this.passwordLabelControl);
            this.Controls.Add(this.userNameTextEdit);
            this.Controls.Add(this.userNameLabelControl);
            this.Controls.Add(this.portTextEdit);
            this.Controls.Add(this.portLabelControl);
            this.Controls.Add(this.serverTextEdit);
            this.Controls.Add(this.serverLabelControl);
            this.Controls.Add(this.savedConnectionsComboBoxEdit);
            this.Controls.Add(this.savedConnectionsLabelControl);
            this.Name = "MySqlConnectorForm";
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
