namespace gardelio.Matching.Controls
{
    partial class SurvivorshipControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurvivorshipControl));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.resultsOverwritterGridControl = new DevExpress.XtraGrid.GridControl();
            this.resultsOverwritterGridView = new gardelio.XtraComponents.GridViewFilteredExport();
            this.overwriteGridSelectionControl = new gardelio.XtraGridHelper.GridSelectionControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.masterRecordGridControl = new DevExpress.XtraGrid.GridControl();
            this.masterRecordGridView = new gardelio.XtraComponents.GridViewFilteredExport();
            this.masterRecordGridSelectionControl = new gardelio.XtraGridHelper.GridSelectionControl();
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SurvivorshipWaitForm), true, true, typeof(System.Windows.Forms.UserControl));
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.moveRowDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveRowUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.overwriteSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.masterSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.masterRecordTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.overwriteRecordsTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masterRecordGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterRecordGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
            this.mainXtraTabControl.SuspendLayout();
            this.masterRecordTabPage.SuspendLayout();
            this.overwriteRecordsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.resultsOverwritterGridControl);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.overwriteGridSelectionControl);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 31;
            // 
            // resultsOverwritterGridControl
            // 
            resources.ApplyResources(this.resultsOverwritterGridControl, "resultsOverwritterGridControl");
            this.resultsOverwritterGridControl.MainView = this.resultsOverwritterGridView;
            this.resultsOverwritterGridControl.Name = "resultsOverwritterGridControl";
            this.resultsOverwritterGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.resultsOverwritterGridView,
            this.gridView1});
            // 
            // resultsOverwritterGridView
            // 
            this.resultsOverwritterGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.resultsOverwritterGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.resultsOverwritterGridView.ColumnPanelRowHeight = 32;
            this.resultsOverwritterGridView.GridControl = this.resultsOverwritterGridControl;
            this.resultsOverwritterGridView.GridSelectionControl = this.overwriteGridSelectionControl;
            this.resultsOverwritterGridView.Name = "resultsOverwritterGridView";
            this.resultsOverwritterGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.resultsOverwritterGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.resultsOverwritterGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.resultsOverwritterGridView.OptionsCustomization.AllowFilter = false;
            this.resultsOverwritterGridView.OptionsCustomization.AllowGroup = false;
            this.resultsOverwritterGridView.OptionsCustomization.AllowSort = false;
            this.resultsOverwritterGridView.OptionsView.ColumnAutoWidth = false;
            this.resultsOverwritterGridView.OptionsView.ShowGroupPanel = false;
            // 
            // overwriteGridSelectionControl
            // 
            this.overwriteGridSelectionControl.ColumnsMapper = ((System.Collections.Generic.List<int>)(resources.GetObject("overwriteGridSelectionControl.ColumnsMapper")));
            resources.ApplyResources(this.overwriteGridSelectionControl, "overwriteGridSelectionControl");
            this.overwriteGridSelectionControl.GridView = this.resultsOverwritterGridView;
            this.overwriteGridSelectionControl.Name = "overwriteGridSelectionControl";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.resultsOverwritterGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // splitContainerControl2
            // 
            resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.masterRecordGridControl);
            resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
            this.splitContainerControl2.Panel2.Controls.Add(this.masterRecordGridSelectionControl);
            resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
            this.splitContainerControl2.SplitterPosition = 31;
            // 
            // masterRecordGridControl
            // 
            resources.ApplyResources(this.masterRecordGridControl, "masterRecordGridControl");
            this.masterRecordGridControl.MainView = this.masterRecordGridView;
            this.masterRecordGridControl.Name = "masterRecordGridControl";
            this.masterRecordGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.masterRecordGridView});
            // 
            // masterRecordGridView
            // 
            this.masterRecordGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.masterRecordGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.masterRecordGridView.ColumnPanelRowHeight = 32;
            this.masterRecordGridView.GridControl = this.masterRecordGridControl;
            this.masterRecordGridView.GridSelectionControl = this.masterRecordGridSelectionControl;
            this.masterRecordGridView.Name = "masterRecordGridView";
            this.masterRecordGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.masterRecordGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.masterRecordGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.masterRecordGridView.OptionsCustomization.AllowFilter = false;
            this.masterRecordGridView.OptionsCustomization.AllowGroup = false;
            this.masterRecordGridView.OptionsCustomization.AllowSort = false;
            this.masterRecordGridView.OptionsView.ColumnAutoWidth = false;
            this.masterRecordGridView.OptionsView.ShowGroupPanel = false;
            // 
            // masterRecordGridSelectionControl
            // 
            this.masterRecordGridSelectionControl.ColumnsMapper = ((System.Collections.Generic.List<int>)(resources.GetObject("masterRecordGridSelectionControl.ColumnsMapper")));
            resources.ApplyResources(this.masterRecordGridSelectionControl, "masterRecordGridSelectionControl");
            this.masterRecordGridSelectionControl.GridView = this.masterRecordGridView;
            this.masterRecordGridSelectionControl.Name = "masterRecordGridSelectionControl";
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.moveRowDownSimpleButton);
            this.mainPanel.Controls.Add(this.moveRowUpSimpleButton);
            this.mainPanel.Controls.Add(this.overwriteSimpleButton);
            this.mainPanel.Controls.Add(this.masterSimpleButton);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // moveRowDownSimpleButton
            // 
            this.moveRowDownSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.moveRowDownSimpleButton, "moveRowDownSimpleButton");
            this.moveRowDownSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moveRowDownSimpleButton.ImageOptions.Image")));
            this.moveRowDownSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveRowDownSimpleButton.Name = "moveRowDownSimpleButton";
            this.moveRowDownSimpleButton.Click += new System.EventHandler(this.moveRowDownSimpleButton_Click);
            // 
            // moveRowUpSimpleButton
            // 
            this.moveRowUpSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.moveRowUpSimpleButton, "moveRowUpSimpleButton");
            this.moveRowUpSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moveRowUpSimpleButton.ImageOptions.Image")));
            this.moveRowUpSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveRowUpSimpleButton.Name = "moveRowUpSimpleButton";
            this.moveRowUpSimpleButton.Click += new System.EventHandler(this.moveRowUpSimpleButton_Click);
            // 
            // overwriteSimpleButton
            // 
            this.overwriteSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.overwriteSimpleButton, "overwriteSimpleButton");
            this.overwriteSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("overwriteSimpleButton.ImageOptions.Image")));
            this.overwriteSimpleButton.Name = "overwriteSimpleButton";
            this.overwriteSimpleButton.Click += new System.EventHandler(this.overwriteSimpleButton_Click);
            // 
            // masterSimpleButton
            // 
            this.masterSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.masterSimpleButton, "masterSimpleButton");
            this.masterSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("masterSimpleButton.ImageOptions.Image")));
            this.masterSimpleButton.Name = "masterSimpleButton";
            this.masterSimpleButton.Click += new System.EventHandler(this.masterSimpleButton_Click);
            // 
            // mainXtraTabControl
            // 
            resources.ApplyResources(this.mainXtraTabControl, "mainXtraTabControl");
            this.mainXtraTabControl.Name = "mainXtraTabControl";
            this.mainXtraTabControl.SelectedTabPage = this.masterRecordTabPage;
            this.mainXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.masterRecordTabPage,
            this.overwriteRecordsTabPage});
            this.mainXtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.mainXtraTabControl_SelectedPageChanged);
            // 
            // masterRecordTabPage
            // 
            this.masterRecordTabPage.Controls.Add(this.splitContainerControl2);
            this.masterRecordTabPage.Name = "masterRecordTabPage";
            resources.ApplyResources(this.masterRecordTabPage, "masterRecordTabPage");
            // 
            // overwriteRecordsTabPage
            // 
            this.overwriteRecordsTabPage.Controls.Add(this.splitContainerControl1);
            this.overwriteRecordsTabPage.Name = "overwriteRecordsTabPage";
            resources.ApplyResources(this.overwriteRecordsTabPage, "overwriteRecordsTabPage");
            // 
            // SurvivorshipControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainXtraTabControl);
            this.Controls.Add(this.mainPanel);
            this.Name = "SurvivorshipControl";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.masterRecordGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterRecordGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.masterRecordTabPage.ResumeLayout(false);
            this.overwriteRecordsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.SimpleButton moveRowDownSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveRowUpSimpleButton;
        private DevExpress.XtraEditors.SimpleButton masterSimpleButton;
        private DevExpress.XtraGrid.GridControl resultsOverwritterGridControl;
        private gardelio.XtraComponents.GridViewFilteredExport resultsOverwritterGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private gardelio.XtraGridHelper.GridSelectionControl overwriteGridSelectionControl;
        private DevExpress.XtraTab.XtraTabControl mainXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage masterRecordTabPage;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraTab.XtraTabPage overwriteRecordsTabPage;
        private DevExpress.XtraGrid.GridControl masterRecordGridControl;
        private gardelio.XtraComponents.GridViewFilteredExport masterRecordGridView;
        private gardelio.XtraGridHelper.GridSelectionControl masterRecordGridSelectionControl;
        private DevExpress.XtraEditors.SimpleButton overwriteSimpleButton;
    }
}
