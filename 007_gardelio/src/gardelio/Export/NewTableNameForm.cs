using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Forms;

namespace gardelio.Export
{
    /// <summary>
    /// Asks for another table name when the export's table exists with columns the exported
    /// fields do not fit. OK needs a name other than the one that clashed.
    /// </summary>
    public class NewTableNameForm : OkCancelForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl messageLabelControl;
        private LabelControl newTableNameLabelControl;
        private TextEdit newTableNameTextEdit;
        private string tableName;

        public NewTableNameForm()
        {
            InitializeComponent();
        }

        /// <summary>The table that clashed; the new name starts as it with "_1" added.</summary>
        public string TableName
        {
            get { return tableName; }
            set
            {
                tableName = value;
                messageLabelControl.Text = string.Format(messageFormat, value);
                newTableNameTextEdit.Text = value + "_1";
            }
        }

        public string NewTableName
        {
            get { return newTableNameTextEdit.Text.Trim(); }
            set { newTableNameTextEdit.Text = value; }
        }

        private string messageFormat;

        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            // None keeps the dialog open until a new name is given.
            if (NewTableName == "" || string.Equals(NewTableName, tableName, StringComparison.OrdinalIgnoreCase))
            {
                DialogResult = DialogResult.None;
                newTableNameTextEdit.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTableNameForm));
            this.messageLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.newTableNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.newTableNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // messageLabelControl
            // 
            this.messageLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.messageLabelControl, "messageLabelControl");
            this.messageLabelControl.Name = "messageLabelControl";
            this.messageFormat = this.messageLabelControl.Text;
            // 
            // newTableNameLabelControl
            // 
            resources.ApplyResources(this.newTableNameLabelControl, "newTableNameLabelControl");
            this.newTableNameLabelControl.Name = "newTableNameLabelControl";
            // 
            // newTableNameTextEdit
            // 
            resources.ApplyResources(this.newTableNameTextEdit, "newTableNameTextEdit");
            this.newTableNameTextEdit.Name = "newTableNameTextEdit";
            // 
            // NewTableNameForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newTableNameTextEdit);
            this.Controls.Add(this.newTableNameLabelControl);
            this.Controls.Add(this.messageLabelControl);
            this.Name = "NewTableNameForm";
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
