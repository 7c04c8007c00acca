namespace gardelio.ApplicationSettingsGui
{
    partial class AccuZipSearchForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccuZipSearchForm));
            this.logPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.logGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.logMemoEdit = new DevExpress.XtraRichEdit.RichEditControl();
            this.geoDataGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.geoDataListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
            this.addressDataGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.addressDataListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.stopButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.logPanelControl)).BeginInit();
            this.logPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logGroupControl)).BeginInit();
            this.logGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoDataGroupControl)).BeginInit();
            this.geoDataGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoDataListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressDataGroupControl)).BeginInit();
            this.addressDataGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressDataListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPanelControl)).BeginInit();
            this.progressPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // logPanelControl
            // 
            this.logPanelControl.Controls.Add(this.logGroupControl);
            this.logPanelControl.Controls.Add(this.geoDataGroupControl);
            this.logPanelControl.Controls.Add(this.addressDataGroupControl);
            this.logPanelControl.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.logPanelControl, "logPanelControl");
            this.logPanelControl.Name = "logPanelControl";
            // 
            // logGroupControl
            // 
            this.logGroupControl.Controls.Add(this.logMemoEdit);
            resources.ApplyResources(this.logGroupControl, "logGroupControl");
            this.logGroupControl.Name = "logGroupControl";
            // 
            // logMemoEdit
            // 
            resources.ApplyResources(this.logMemoEdit, "logMemoEdit");
            this.logMemoEdit.Name = "logMemoEdit";
            // 
            // geoDataGroupControl
            // 
            this.geoDataGroupControl.Controls.Add(this.geoDataListBoxControl);
            resources.ApplyResources(this.geoDataGroupControl, "geoDataGroupControl");
            this.geoDataGroupControl.Name = "geoDataGroupControl";
            // 
            // geoDataListBoxControl
            // 
            this.geoDataListBoxControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.geoDataListBoxControl, "geoDataListBoxControl");
            this.geoDataListBoxControl.Name = "geoDataListBoxControl";
            // 
            // addressDataGroupControl
            // 
            this.addressDataGroupControl.Controls.Add(this.addressDataListBoxControl);
            resources.ApplyResources(this.addressDataGroupControl, "addressDataGroupControl");
            this.addressDataGroupControl.Name = "addressDataGroupControl";
            // 
            // addressDataListBoxControl
            // 
            this.addressDataListBoxControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.addressDataListBoxControl, "addressDataListBoxControl");
            this.addressDataListBoxControl.Name = "addressDataListBoxControl";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.cancelSimpleButton);
            this.panelControl1.Controls.Add(this.okSimpleButton);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            // 
            // okSimpleButton
            // 
            resources.ApplyResources(this.okSimpleButton, "okSimpleButton");
            this.okSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.okSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("okSimpleButton.ImageOptions.Image")));
            this.okSimpleButton.Name = "okSimpleButton";
            // 
            // progressPanelControl
            // 
            this.progressPanelControl.Controls.Add(this.stopButton);
            this.progressPanelControl.Controls.Add(this.progressBarControl);
            resources.ApplyResources(this.progressPanelControl, "progressPanelControl");
            this.progressPanelControl.Name = "progressPanelControl";
            // 
            // stopButton
            // 
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.stopButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("stopButton.ImageOptions.Image")));
            this.stopButton.Name = "stopButton";
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // progressBarControl
            // 
            resources.ApplyResources(this.progressBarControl, "progressBarControl");
            this.progressBarControl.Name = "progressBarControl";
            // 
            // AccuZipSearchForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.logPanelControl);
            this.Controls.Add(this.progressPanelControl);
            this.Name = "AccuZipSearchForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccuZipSearchForm_FormClosing);
            this.Load += new System.EventHandler(this.AccuZipSearchForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logPanelControl)).EndInit();
            this.logPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logGroupControl)).EndInit();
            this.logGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoDataGroupControl)).EndInit();
            this.geoDataGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoDataListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressDataGroupControl)).EndInit();
            this.addressDataGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addressDataListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressPanelControl)).EndInit();
            this.progressPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl logPanelControl;
        private DevExpress.XtraEditors.PanelControl progressPanelControl;
        private DevExpress.XtraEditors.SimpleButton stopButton;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraRichEdit.RichEditControl logMemoEdit;
        private DevExpress.XtraEditors.GroupControl logGroupControl;
        private DevExpress.XtraEditors.GroupControl geoDataGroupControl;
        private DevExpress.XtraEditors.ListBoxControl geoDataListBoxControl;
        private DevExpress.XtraEditors.GroupControl addressDataGroupControl;
        private DevExpress.XtraEditors.ListBoxControl addressDataListBoxControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private DevExpress.XtraEditors.SimpleButton okSimpleButton;
    }
}
