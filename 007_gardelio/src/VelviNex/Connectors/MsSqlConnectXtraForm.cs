/*
 * Shows a dialog in which the user picks a SQL Server instance, a database and an authentication
 * mode, then builds and checks a connection string from those choices. The server list is
 * enumerated once and cached in a static field shared by every instance of the form. The database
 * list is filled by querying the chosen server, but only after a test connection succeeds. The OK
 * button closes the dialog only when server and database are both set and a live connection opens.
 */
namespace VelviNex.Connectors {
    using System;
    using System.Data.SqlClient;
    using System.Data.Common;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using gardelio.ErrorHandler;
    using gardelio.Globalization;
    using gardelio.SqlLib;
    using gardelio.Forms;
    public class MsSqlConnectXtraForm : OkCancelForm {
        /// <summary>
        /// Cache of enumerated server names, filled on the first enumeration and reused by every
        /// later instance instead of being queried again.
        /// </summary>
        private static string[] servers;
        private System.ComponentModel.IContainer components;
        private ComboBoxEdit serversComboBoxEdit;
        private LabelControl labelControl1;
        private RadioGroup authenticationRadioGroup;
        private PanelControl userPanelControl;
        private TextEdit passwordTextEdit;
        private TextEdit userNameTextEdit;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private SimpleButton testConnectionSmpleButton;
        /// <summary>
        /// Shows the status of server enumeration: in progress, completed or failed.
        /// </summary>
        private LabelControl enumarateProgressLabelControl;
        private ComboBoxEdit databaseComboBoxEdit;
        private LabelControl labelControl2;

        public MsSqlConnectXtraForm() {
            this.InitializeComponent();
            this.serversComboBoxEdit.Focus();
        }

        public string ServerName {
            get {
                // Returns an empty string when nothing is entered, so callers compare against ""
                // rather than null.
                String v = "";
                if (this.serversComboBoxEdit.EditValue != null)
                    v = ((String)this.serversComboBoxEdit.EditValue).Trim();
                return v;
            }
        }
        public string DatabaseName {
            get {
                String v = "";
                // Returns an empty string unless an item in the list is selected.
                if (this.databaseComboBoxEdit.SelectedItem != null)
                    v = ((String)this.databaseComboBoxEdit.EditValue).Trim();
                return v;
            }
        }
        public string UserName {
            get { return this.userNameTextEdit.Text; }
        }
        public string Password {
            get { return this.passwordTextEdit.Text; }
        }
        public bool WindowsAuthentication {
            // Index 0 of the radio group means integrated security; any other index means SQL
            // login with the user name and password fields.
            get { return this.authenticationRadioGroup.SelectedIndex == 0; }
        }
        public string ConnectionString {
            get {
                // For server "srv", database "db" and Windows mode, the builder produces "Data
                // Source=srv;Initial Catalog=db;Integrated Security=True".
                SqlConnectionStringBuilder sqlcsb = new SqlConnectionStringBuilder();
                sqlcsb.DataSource = this.ServerName;
                sqlcsb.InitialCatalog = this.DatabaseName;
                if (this.WindowsAuthentication) {
                    sqlcsb.IntegratedSecurity = true;
                } else {
                    // Persist Security Info keeps the password readable from the opened
                    // connection's string; User ID and Password are added only in this branch.
                    sqlcsb.PersistSecurityInfo = true;
                    sqlcsb.UserID = this.UserName;
                    sqlcsb.Password = this.Password;
                }
                return sqlcsb.ToString();
            }
        }
        private bool checkServer() {
            bool passed = true;
            if (this.ServerName == "") {
                passed = false;
                XtraMessageBox.Show(Localizer.PopUps.ServerNotSelected.Text);
            }
            return passed;
        }
        private bool checkDatabase() {
            bool passed = true;
            if (this.DatabaseName == "") {
                passed = false;
                XtraMessageBox.Show(Localizer.PopUps.DatabaseNotSelected.Text);
            }
            return passed;
        }
        private void testConnectionSmpleButton_Click(object sender, EventArgs e) {
            // test connection
            if (this.testConnection()) {
                XtraMessageBox.Show(Localizer.PopUps.TestSuccessful.Text, 
                    Localizer.PopUps.TestSuccessful.Caption, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information);
            }
        }
        private void okSimpleButton_Click(object sender, EventArgs e) {
            // Resetting to None first keeps the modal dialog open unless every check below passes.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            // Short-circuit order matters: each failing check shows its own message and stops the
            // rest, so the user sees one message at a time.
            if (this.checkServer() && this.checkDatabase() && this.testConnection()) {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        private void authenticationRadioGroup_SelectedIndexChanged(object sender, EventArgs e) {
            // Disables the user name and password fields while integrated security is chosen.
            this.userPanelControl.Enabled = !this.WindowsAuthentication;
        }
        private void databaseComboBoxEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            this.populateDatabases();
        }
        private void serversComboBoxEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            this.populateServers();
        }
        private void serversComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e) {
            this.populateDatabases();
        }
        private void serversComboBoxEdit_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.populateDatabases();
            }
        }
        private bool testConnection() {
            bool successful = false;
            // When no server is entered, checkServer has already shown a message, and no
            // connection is attempted.
            if (this.checkServer()) {
                SqlConnection sqlc = new SqlConnection(this.ConnectionString);
                try {
                    // Opening and closing at once only proves the server and credentials are
                    // reachable; any exception counts as failure.
                    sqlc.Open();
                    sqlc.Close();
                    successful = true;
                } catch (Exception e) {
                    // The caught exception is handed to ErrorHandlerForm before the user sees a
                    // generic error box.
                    ErrorHandlerForm.Exception = e;
                    DevExpress.XtraEditors.XtraMessageBox.Show(Localizer.PopUps.UnableEstablishConnection.Text, 
                        Localizer.PopUps.UnableEstablishConnection.Caption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            return successful;
        }
        private void populateServers() {
            // Enumeration runs only while the list is empty, so later button presses just open the
            // existing list.
            if (this.serversComboBoxEdit.Properties.Items.Count == 0) {
                try {
                    this.enumarateProgressLabelControl.Text = Localizer.SqlConnectorForm.ServerEnumStatuses.InProgress;
                    // Lets the label repaint with the in-progress text before enumeration blocks
                    // the UI thread.
                    Application.DoEvents();
                    this.enumerateSqlServers();
                    this.serversComboBoxEdit.ShowPopup();
                    this.enumarateProgressLabelControl.Text = Localizer.SqlConnectorForm.ServerEnumStatuses.Completed;
                } catch {
                    this.enumarateProgressLabelControl.Text = Localizer.SqlConnectorForm.ServerEnumStatuses.Failed;
                }
            }
        }
        private void populateDatabases() {
            // A failed test has already shown its own error box, so nothing more is shown here in
            // that case.
            if (this.testConnection()) {
                try {
                    using (SqlConnection conn = new SqlConnection(this.ConnectionString)) {
                        conn.Open();
                        // Lists every database on the server in name order, replacing any earlier
                        // list for a previously chosen server.
                        SqlCommand cmd = new SqlCommand("select name from sys.databases order by name", conn);
                        DbDataReader rdr = cmd.ExecuteReader();
                        this.databaseComboBoxEdit.Properties.Items.Clear();
                        while (rdr.Read()) {
                            this.databaseComboBoxEdit.Properties.Items.Add(rdr[0]);
                        }
                        this.databaseComboBoxEdit.ShowPopup();
                    }
                } catch (Exception e) {
                    XtraMessageBox.Show(Localizer.PopUps.Problem.Text + ":\n\n" + e.Message);
                }
            }
        }
        private void enumerateSqlServers() {
            // Calls SqlLocator.GetServers only on the first call in the process; later calls
            // rebuild the combo box items from the cache.
            if (servers == null)
                servers = SqlLocator.GetServers();

            this.serversComboBoxEdit.Properties.Items.Clear();
            foreach (string s in servers) {
                this.serversComboBoxEdit.Properties.Items.Add(s);
            }
        }
        /// Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            // Releases the designer component container only on explicit disposal, not from a
            // finalizer.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the child controls, applies localized resources and wires the OK, test, radio
        /// group and combo box button events to the handlers above.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsSqlConnectXtraForm));
            this.serversComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.authenticationRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.userPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionSmpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.enumarateProgressLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serversComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPanelControl)).BeginInit();
            this.userPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBoxEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // serversComboBoxEdit
            // 
            resources.ApplyResources(this.serversComboBoxEdit, "serversComboBoxEdit");
            this.serversComboBoxEdit.Name = "serversComboBoxEdit";
            this.serversComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("serversComboBoxEdit.Properties.Buttons"))))});
            this.serversComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serversComboBoxEdit_ButtonPressed);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // authenticationRadioGroup
            // 
            resources.ApplyResources(this.authenticationRadioGroup, "authenticationRadioGroup");
            this.authenticationRadioGroup.Name = "authenticationRadioGroup";
            this.authenticationRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("authenticationRadioGroup.Properties.Items"))), resources.GetString("authenticationRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("authenticationRadioGroup.Properties.Items2"))), resources.GetString("authenticationRadioGroup.Properties.Items3"))});
            this.authenticationRadioGroup.SelectedIndexChanged += new System.EventHandler(this.authenticationRadioGroup_SelectedIndexChanged);
            // 
            // userPanelControl
            // 
            this.userPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.userPanelControl.Controls.Add(this.passwordTextEdit);
            this.userPanelControl.Controls.Add(this.userNameTextEdit);
            this.userPanelControl.Controls.Add(this.labelControl4);
            this.userPanelControl.Controls.Add(this.labelControl3);
            resources.ApplyResources(this.userPanelControl, "userPanelControl");
            this.userPanelControl.Name = "userPanelControl";
            // 
            // passwordTextEdit
            // 
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.PasswordChar = '*';
            // 
            // userNameTextEdit
            // 
            resources.ApplyResources(this.userNameTextEdit, "userNameTextEdit");
            this.userNameTextEdit.Name = "userNameTextEdit";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // testConnectionSmpleButton
            // 
            this.testConnectionSmpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.testConnectionSmpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("testConnectionSmpleButton.ImageOptions.Image")));
            this.testConnectionSmpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.testConnectionSmpleButton, "testConnectionSmpleButton");
            this.testConnectionSmpleButton.Name = "testConnectionSmpleButton";
            this.testConnectionSmpleButton.Click += new System.EventHandler(this.testConnectionSmpleButton_Click);
            // 
            // enumarateProgressLabelControl
            // 
            resources.ApplyResources(this.enumarateProgressLabelControl, "enumarateProgressLabelControl");
            this.enumarateProgressLabelControl.Name = "enumarateProgressLabelControl";
            // 
            // databaseComboBoxEdit
            // 
            resources.ApplyResources(this.databaseComboBoxEdit, "databaseComboBoxEdit");
            this.databaseComboBoxEdit.Name = "databaseComboBoxEdit";
            this.databaseComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("databaseComboBoxEdit.Properties.Buttons"))))});
            this.databaseComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.databaseComboBoxEdit_ButtonPressed);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.databaseComboBoxEdit);
            this.Controls.Add(this.enumarateProgressLabelControl);
            this.Controls.Add(this.testConnectionSmpleButton);
            this.Controls.Add(this.userPanelControl);
            this.Controls.Add(this.authenticationRadioGroup);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.serversComboBoxEdit);
            this.Name = "MsSqlConnectXtraForm";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.serversComboBoxEdit, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.authenticationRadioGroup, 0);
            this.Controls.SetChildIndex(this.userPanelControl, 0);
            this.Controls.SetChildIndex(this.testConnectionSmpleButton, 0);
            this.Controls.SetChildIndex(this.enumarateProgressLabelControl, 0);
            this.Controls.SetChildIndex(this.databaseComboBoxEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serversComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPanelControl)).EndInit();
            this.userPanelControl.ResumeLayout(false);
            this.userPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBoxEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
