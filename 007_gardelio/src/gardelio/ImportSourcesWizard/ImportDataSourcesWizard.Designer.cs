namespace gardelio.ImportSourcesWizard
{
    partial class ImportDataSourcesWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDataSourcesWizard));
            this.ImportSplashScreen = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(ImportWaitForm), true, true);
            this.ImportWizardControl = new DevExpress.XtraWizard.WizardControl();
            this.WizardPageSourceSelect = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.SelectSourceControl = new gardelio.ImportSourcesWizard.Controls.SelectSourceTypeControl();
            this.WizardPageAddRemoveSource = new DevExpress.XtraWizard.WizardPage();
            this.TableOrScriptTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.TablesXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SelectTablesControl = new gardelio.ImportSourcesWizard.Controls.SelectDataTablesControl();
            this.ScriptXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.CustomScriptControl = new gardelio.ImportSourcesWizard.Controls.CustomImportScriptControl();
            this.WizardPageComplete = new DevExpress.XtraWizard.CompletionWizardPage();
            this.ImportSourcesControl = new gardelio.ImportSourcesWizard.Controls.ImportDataSourcesControl();
            this.BottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.CancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ImportWizardControl)).BeginInit();
            this.ImportWizardControl.SuspendLayout();
            this.WizardPageSourceSelect.SuspendLayout();
            this.WizardPageAddRemoveSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableOrScriptTabControl)).BeginInit();
            this.TableOrScriptTabControl.SuspendLayout();
            this.TablesXtraTabPage.SuspendLayout();
            this.ScriptXtraTabPage.SuspendLayout();
            this.WizardPageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanelControl)).BeginInit();
            this.BottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImportSplashScreen
            // 
            this.ImportSplashScreen.ClosingDelay = 500;
            // 
            // ImportWizardControl
            // 
            resources.ApplyResources(this.ImportWizardControl, "ImportWizardControl");
            this.ImportWizardControl.Controls.Add(this.WizardPageSourceSelect);
            this.ImportWizardControl.Controls.Add(this.WizardPageAddRemoveSource);
            this.ImportWizardControl.Controls.Add(this.WizardPageComplete);
            this.ImportWizardControl.Image = ((System.Drawing.Image)(resources.GetObject("ImportWizardControl.Image")));
            this.ImportWizardControl.ImageWidth = 1;
            this.ImportWizardControl.Name = "ImportWizardControl";
            this.ImportWizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WizardPageSourceSelect,
            this.WizardPageAddRemoveSource,
            this.WizardPageComplete});
            this.ImportWizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.ImportWizardControl_SelectedPageChanged);
            this.ImportWizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.ImportWizardControl_SelectedPageChanging);
            this.ImportWizardControl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.ImportWizardControl_CustomizeCommandButtons);
            // 
            // WizardPageSourceSelect
            // 
            resources.ApplyResources(this.WizardPageSourceSelect, "WizardPageSourceSelect");
            this.WizardPageSourceSelect.Controls.Add(this.SelectSourceControl);
            this.WizardPageSourceSelect.Name = "WizardPageSourceSelect";
            // 
            // SelectSourceControl
            // 
            resources.ApplyResources(this.SelectSourceControl, "SelectSourceControl");
            this.SelectSourceControl.Name = "SelectSourceControl";
            // 
            // WizardPageAddRemoveSource
            // 
            resources.ApplyResources(this.WizardPageAddRemoveSource, "WizardPageAddRemoveSource");
            this.WizardPageAddRemoveSource.Controls.Add(this.TableOrScriptTabControl);
            this.WizardPageAddRemoveSource.Name = "WizardPageAddRemoveSource";
            // 
            // TableOrScriptTabControl
            // 
            resources.ApplyResources(this.TableOrScriptTabControl, "TableOrScriptTabControl");
            this.TableOrScriptTabControl.Name = "TableOrScriptTabControl";
            this.TableOrScriptTabControl.SelectedTabPage = this.TablesXtraTabPage;
            this.TableOrScriptTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TablesXtraTabPage,
            this.ScriptXtraTabPage});
            // 
            // TablesXtraTabPage
            // 
            resources.ApplyResources(this.TablesXtraTabPage, "TablesXtraTabPage");
            this.TablesXtraTabPage.Controls.Add(this.SelectTablesControl);
            this.TablesXtraTabPage.Name = "TablesXtraTabPage";
            // 
            // SelectTablesControl
            // 
            resources.ApplyResources(this.SelectTablesControl, "SelectTablesControl");
            this.SelectTablesControl.AnyTableSelected = false;
            this.SelectTablesControl.Name = "SelectTablesControl";
            this.SelectTablesControl.TableValid = false;
            // 
            // ScriptXtraTabPage
            // 
            resources.ApplyResources(this.ScriptXtraTabPage, "ScriptXtraTabPage");
            this.ScriptXtraTabPage.Controls.Add(this.CustomScriptControl);
            this.ScriptXtraTabPage.Name = "ScriptXtraTabPage";
            // 
            // CustomScriptControl
            // 
            resources.ApplyResources(this.CustomScriptControl, "CustomScriptControl");
            this.CustomScriptControl.AnyTableSelected = false;
            this.CustomScriptControl.Name = "CustomScriptControl";
            this.CustomScriptControl.TableValid = false;
            // 
            // WizardPageComplete
            // 
            resources.ApplyResources(this.WizardPageComplete, "WizardPageComplete");
            this.WizardPageComplete.Controls.Add(this.ImportSourcesControl);
            this.WizardPageComplete.Controls.Add(this.BottomPanelControl);
            this.WizardPageComplete.Name = "WizardPageComplete";
            // 
            // ImportSourcesControl
            // 
            resources.ApplyResources(this.ImportSourcesControl, "ImportSourcesControl");
            this.ImportSourcesControl.Name = "ImportSourcesControl";
            // 
            // BottomPanelControl
            // 
            resources.ApplyResources(this.BottomPanelControl, "BottomPanelControl");
            this.BottomPanelControl.Controls.Add(this.CancelSimpleButton);
            this.BottomPanelControl.Name = "BottomPanelControl";
            // 
            // CancelSimpleButton
            // 
            resources.ApplyResources(this.CancelSimpleButton, "CancelSimpleButton");
            this.CancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CancelSimpleButton.ImageOptions.Image")));
            this.CancelSimpleButton.Name = "CancelSimpleButton";
            this.CancelSimpleButton.Click += new System.EventHandler(this.CancelSimpleButton_Click);
            // 
            // ImportDataSourcesWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ImportWizardControl);
            this.Name = "ImportDataSourcesWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportDataSourcesWizard_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImportDataSourcesWizard_FormClosed);
            this.Load += new System.EventHandler(this.ImportDataSourcesWizard_Load);
            this.Resize += new System.EventHandler(this.ImportDataSourcesWizard_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ImportWizardControl)).EndInit();
            this.ImportWizardControl.ResumeLayout(false);
            this.WizardPageSourceSelect.ResumeLayout(false);
            this.WizardPageAddRemoveSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TableOrScriptTabControl)).EndInit();
            this.TableOrScriptTabControl.ResumeLayout(false);
            this.TablesXtraTabPage.ResumeLayout(false);
            this.ScriptXtraTabPage.ResumeLayout(false);
            this.WizardPageComplete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanelControl)).EndInit();
            this.BottomPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl ImportWizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage WizardPageSourceSelect;
        private DevExpress.XtraWizard.WizardPage WizardPageAddRemoveSource;
        private DevExpress.XtraWizard.CompletionWizardPage WizardPageComplete;
        private Controls.SelectSourceTypeControl SelectSourceControl;
        private Controls.SelectDataTablesControl SelectTablesControl;
        private Controls.ImportDataSourcesControl ImportSourcesControl;
        private DevExpress.XtraEditors.PanelControl BottomPanelControl;
        private DevExpress.XtraEditors.SimpleButton CancelSimpleButton;
        private DevExpress.XtraTab.XtraTabControl TableOrScriptTabControl;
        private DevExpress.XtraTab.XtraTabPage TablesXtraTabPage;
        private DevExpress.XtraTab.XtraTabPage ScriptXtraTabPage;
        private Controls.CustomImportScriptControl CustomScriptControl;
        private DevExpress.XtraSplashScreen.SplashScreenManager ImportSplashScreen;
    }
}
