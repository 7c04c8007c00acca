namespace gardelio.DataSourcesGUI
{
    partial class DataSourcePropertiesForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourcePropertiesForm));
            this.sourceDetailsPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.inputInfoPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.propertiesXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.dataSourceDetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.inputTableInfoTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.importErrorsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.importIssuesMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.closeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.bottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.sourceDetailsPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputInfoPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesXtraTabControl)).BeginInit();
            this.propertiesXtraTabControl.SuspendLayout();
            this.dataSourceDetailsTabPage.SuspendLayout();
            this.inputTableInfoTabPage.SuspendLayout();
            this.importErrorsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.importIssuesMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelControl)).BeginInit();
            this.bottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // sourceDetailsPropertyGridControl
            // 
            resources.ApplyResources(this.sourceDetailsPropertyGridControl, "sourceDetailsPropertyGridControl");
            this.sourceDetailsPropertyGridControl.Name = "sourceDetailsPropertyGridControl";
            // 
            // inputInfoPropertyGridControl
            // 
            resources.ApplyResources(this.inputInfoPropertyGridControl, "inputInfoPropertyGridControl");
            this.inputInfoPropertyGridControl.Name = "inputInfoPropertyGridControl";
            this.inputInfoPropertyGridControl.OptionsBehavior.Editable = false;
            // 
            // propertiesXtraTabControl
            // 
            resources.ApplyResources(this.propertiesXtraTabControl, "propertiesXtraTabControl");
            this.propertiesXtraTabControl.Name = "propertiesXtraTabControl";
            this.propertiesXtraTabControl.SelectedTabPage = this.dataSourceDetailsTabPage;
            this.propertiesXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.dataSourceDetailsTabPage,
            this.inputTableInfoTabPage,
            this.importErrorsTabPage});
            // 
            // dataSourceDetailsTabPage
            // 
            this.dataSourceDetailsTabPage.Controls.Add(this.sourceDetailsPropertyGridControl);
            this.dataSourceDetailsTabPage.Image = ((System.Drawing.Image)(resources.GetObject("dataSourceDetailsTabPage.Image")));
            this.dataSourceDetailsTabPage.Name = "dataSourceDetailsTabPage";
            resources.ApplyResources(this.dataSourceDetailsTabPage, "dataSourceDetailsTabPage");
            // 
            // inputTableInfoTabPage
            // 
            this.inputTableInfoTabPage.Controls.Add(this.inputInfoPropertyGridControl);
            this.inputTableInfoTabPage.Image = ((System.Drawing.Image)(resources.GetObject("inputTableInfoTabPage.Image")));
            this.inputTableInfoTabPage.Name = "inputTableInfoTabPage";
            resources.ApplyResources(this.inputTableInfoTabPage, "inputTableInfoTabPage");
            // 
            // importErrorsTabPage
            // 
            this.importErrorsTabPage.Controls.Add(this.importIssuesMemoEdit);
            this.importErrorsTabPage.Image = ((System.Drawing.Image)(resources.GetObject("importErrorsTabPage.Image")));
            this.importErrorsTabPage.Name = "importErrorsTabPage";
            resources.ApplyResources(this.importErrorsTabPage, "importErrorsTabPage");
            // 
            // importIssuesMemoEdit
            // 
            resources.ApplyResources(this.importIssuesMemoEdit, "importIssuesMemoEdit");
            this.importIssuesMemoEdit.Name = "importIssuesMemoEdit";
            this.importIssuesMemoEdit.Properties.ReadOnly = true;
            // 
            // closeSimpleButton
            // 
            resources.ApplyResources(this.closeSimpleButton, "closeSimpleButton");
            this.closeSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.closeSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("closeSimpleButton.ImageOptions.Image")));
            this.closeSimpleButton.Name = "closeSimpleButton";
            // 
            // bottomPanelControl
            // 
            this.bottomPanelControl.Controls.Add(this.closeSimpleButton);
            resources.ApplyResources(this.bottomPanelControl, "bottomPanelControl");
            this.bottomPanelControl.Name = "bottomPanelControl";
            // 
            // DataSourcePropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertiesXtraTabControl);
            this.Controls.Add(this.bottomPanelControl);
            this.Name = "DataSourcePropertiesForm";
            this.Load += new System.EventHandler(this.DataSourcePropertiesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sourceDetailsPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputInfoPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesXtraTabControl)).EndInit();
            this.propertiesXtraTabControl.ResumeLayout(false);
            this.dataSourceDetailsTabPage.ResumeLayout(false);
            this.inputTableInfoTabPage.ResumeLayout(false);
            this.importErrorsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.importIssuesMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelControl)).EndInit();
            this.bottomPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraVerticalGrid.PropertyGridControl sourceDetailsPropertyGridControl;
        private DevExpress.XtraVerticalGrid.PropertyGridControl inputInfoPropertyGridControl;
        private DevExpress.XtraTab.XtraTabControl propertiesXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage dataSourceDetailsTabPage;
        private DevExpress.XtraTab.XtraTabPage inputTableInfoTabPage;
        private DevExpress.XtraEditors.SimpleButton closeSimpleButton;
        private DevExpress.XtraTab.XtraTabPage importErrorsTabPage;
        private DevExpress.XtraEditors.MemoEdit importIssuesMemoEdit;
        private DevExpress.XtraEditors.PanelControl bottomPanelControl;
    }
}
