/*
 * Lets the user edit a data source name in a dialog built on OkCancelForm. The constructor puts
 * the given name into the editor. Reading DataSourceName always returns the trimmed editor text
 * and stores it in _dataSourceName. Leaving the editor with an empty or whitespace-only name shows
 * a critical error and keeps focus there. Any later edit removes the error until the next
 * validation.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Linq;
using gardelio.Forms;
using gardelio.Globalization;
using log4net;

#endregion

namespace gardelio.DataSourcesGUI
{
    public class EditDataSourceDialog : OkCancelForm
    {
        private string _dataSourceName;

        private IContainer components;
        private DevExpress.XtraEditors.GroupControl mainGroupControl;
        private DevExpress.XtraEditors.LabelControl dataSourceNameLabel;
        private DevExpress.XtraEditors.TextEdit dataSourceNameTextEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;

        #region Public Access
        
        // Constructor

        public EditDataSourceDialog(string dataSourceName)
        {
            InitializeComponent();

            DataSourceName = dataSourceName;
        }

        // Properties

        public string DataSourceName
        {
            get 
            {
                // A null Text is read as empty, and "  sales " comes back as "sales"; spaces alone
                // trim to "", which validation rejects.
                _dataSourceName = (dataSourceNameTextEdit.Text ?? String.Empty).Trim();
                return _dataSourceName;
            }

            set 
            {
                // A null name is stored and shown as an empty string.
                _dataSourceName = value ?? String.Empty;
                dataSourceNameTextEdit.Text = _dataSourceName;
            }
        }
        #endregion

        #region Events Handlers

        private void EditDataSourceDialog_Load(object sender, EventArgs e)
        {
            dataSourceNameTextEdit.Select();
        }

        private void dataSourceNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The error is cleared on any edit, even one that leaves the name empty; the next
            // Validating sets it again.
            if (ErrorProvider.HasErrors)
            {
                ErrorProvider.ClearErrors();
            }
        }

        private void dataSourceNameTextEdit_Validating(object sender, CancelEventArgs e)
        {
            string validationInfo;

            if (!IsValidDataSourceName(out validationInfo))
            {
                ErrorProvider.SetError(dataSourceNameTextEdit, validationInfo, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                // Cancelling keeps focus in the editor, so the dialog cannot move on with an empty
                // name.
                e.Cancel = true;
            }
        }

        private bool IsValidDataSourceName(out string validationInfo)
        {
            validationInfo = String.Empty;
            // This goes through the trimming getter, so whitespace-only input counts as empty.
            if (String.IsNullOrEmpty(DataSourceName))
            {
                validationInfo = "Invalid source name: empty name";
                return false;
            }

            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDataSourceDialog));
            this.mainGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.dataSourceNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.dataSourceNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainGroupControl)).BeginInit();
            this.mainGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceNameTextEdit.Properties)).BeginInit();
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
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // mainGroupControl
            // 
            this.mainGroupControl.Controls.Add(this.dataSourceNameLabel);
            this.mainGroupControl.Controls.Add(this.dataSourceNameTextEdit);
            resources.ApplyResources(this.mainGroupControl, "mainGroupControl");
            this.mainGroupControl.Name = "mainGroupControl";
            this.mainGroupControl.ShowCaption = false;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // dataSourceNameLabel
            // 
            resources.ApplyResources(this.dataSourceNameLabel, "dataSourceNameLabel");
            this.dataSourceNameLabel.Name = "dataSourceNameLabel";
            // 
            // dataSourceNameTextEdit
            // 
            resources.ApplyResources(this.dataSourceNameTextEdit, "dataSourceNameTextEdit");
            this.dataSourceNameTextEdit.Name = "dataSourceNameTextEdit";
            this.dataSourceNameTextEdit.EditValueChanged += new System.EventHandler(this.dataSourceNameTextEdit_EditValueChanged);
            this.dataSourceNameTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.dataSourceNameTextEdit_Validating);
            // 
            // EditDataSourceDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainGroupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditDataSourceDialog";
            this.Load += new System.EventHandler(this.EditDataSourceDialog_Load);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.mainGroupControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainGroupControl)).EndInit();
            this.mainGroupControl.ResumeLayout(false);
            this.mainGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
