namespace gardelio.Engine.Stats
{
  partial class MatchingStatsUserControl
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchingStatsUserControl));
      this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
      this.statsSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.groupsStatsGridControl = new DevExpress.XtraGrid.GridControl();
      this.groupsStatsGridView = new gardelio.XtraComponents.GridViewFilteredExport();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.scoreStepsGridControl = new DevExpress.XtraGrid.GridControl();
      this.scoreStepsGridView = new gardelio.XtraComponents.GridViewFilteredExport();
      this.resultsGridControl = new DevExpress.XtraGrid.GridControl();
      this.resultsGridView = new gardelio.XtraComponents.GridViewFilteredExport();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.profileSimpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.exportGroupsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.separateDataSourcesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.analyzeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.percentStepSpinEdit = new DevExpress.XtraEditors.SpinEdit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
      this.splitContainerControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.statsSplitContainerControl)).BeginInit();
      this.statsSplitContainerControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupsStatsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupsStatsGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scoreStepsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.scoreStepsGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultsGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.separateDataSourcesCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.percentStepSpinEdit.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainerControl2
      // 
      resources.ApplyResources(this.splitContainerControl2, "splitContainerControl2");
      this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
      this.splitContainerControl2.Horizontal = false;
      this.splitContainerControl2.Name = "splitContainerControl2";
      this.splitContainerControl2.Panel1.Controls.Add(this.statsSplitContainerControl);
      resources.ApplyResources(this.splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
      this.splitContainerControl2.Panel2.Controls.Add(this.resultsGridControl);
      this.splitContainerControl2.Panel2.Controls.Add(this.panelControl2);
      resources.ApplyResources(this.splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
      this.splitContainerControl2.SplitterPosition = 241;
      // 
      // statsSplitContainerControl
      // 
      resources.ApplyResources(this.statsSplitContainerControl, "statsSplitContainerControl");
      this.statsSplitContainerControl.Name = "statsSplitContainerControl";
      this.statsSplitContainerControl.Panel1.Controls.Add(this.groupControl1);
      resources.ApplyResources(this.statsSplitContainerControl.Panel1, "statsSplitContainerControl.Panel1");
      this.statsSplitContainerControl.Panel2.Controls.Add(this.groupControl2);
      resources.ApplyResources(this.statsSplitContainerControl.Panel2, "statsSplitContainerControl.Panel2");
      this.statsSplitContainerControl.SplitterPosition = 728;
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.groupsStatsGridControl);
      resources.ApplyResources(this.groupControl1, "groupControl1");
      this.groupControl1.Name = "groupControl1";
      // 
      // groupsStatsGridControl
      // 
      this.groupsStatsGridControl.AllowDrop = true;
      resources.ApplyResources(this.groupsStatsGridControl, "groupsStatsGridControl");
      this.groupsStatsGridControl.MainView = this.groupsStatsGridView;
      this.groupsStatsGridControl.Name = "groupsStatsGridControl";
      this.groupsStatsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupsStatsGridView});
      // 
      // groupsStatsGridView
      // 
      this.groupsStatsGridView.Appearance.FocusedCell.Options.UseBackColor = true;
      this.groupsStatsGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.groupsStatsGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.groupsStatsGridView.ColumnPanelRowHeight = 48;
      this.groupsStatsGridView.GridControl = this.groupsStatsGridControl;
      this.groupsStatsGridView.GridSelectionControl = null;
      this.groupsStatsGridView.Name = "groupsStatsGridView";
      this.groupsStatsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.groupsStatsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.groupsStatsGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
      this.groupsStatsGridView.OptionsCustomization.AllowColumnMoving = false;
      this.groupsStatsGridView.OptionsCustomization.AllowFilter = false;
      this.groupsStatsGridView.OptionsCustomization.AllowGroup = false;
      this.groupsStatsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.groupsStatsGridView.OptionsCustomization.AllowSort = false;
      this.groupsStatsGridView.OptionsSelection.MultiSelect = true;
      this.groupsStatsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
      this.groupsStatsGridView.OptionsView.ColumnAutoWidth = false;
      this.groupsStatsGridView.OptionsView.ShowGroupPanel = false;
      this.groupsStatsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.groupsStatsGridView_CustomDrawCell);
      this.groupsStatsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.groupsStatsGridView_SelectionChanged);
      // 
      // groupControl2
      // 
      this.groupControl2.Controls.Add(this.scoreStepsGridControl);
      resources.ApplyResources(this.groupControl2, "groupControl2");
      this.groupControl2.Name = "groupControl2";
      // 
      // scoreStepsGridControl
      // 
      this.scoreStepsGridControl.AllowDrop = true;
      resources.ApplyResources(this.scoreStepsGridControl, "scoreStepsGridControl");
      this.scoreStepsGridControl.MainView = this.scoreStepsGridView;
      this.scoreStepsGridControl.Name = "scoreStepsGridControl";
      this.scoreStepsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.scoreStepsGridView});
      // 
      // scoreStepsGridView
      // 
      this.scoreStepsGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.scoreStepsGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.scoreStepsGridView.ColumnPanelRowHeight = 48;
      this.scoreStepsGridView.GridControl = this.scoreStepsGridControl;
      this.scoreStepsGridView.GridSelectionControl = null;
      this.scoreStepsGridView.Name = "scoreStepsGridView";
      this.scoreStepsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.scoreStepsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.scoreStepsGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
      this.scoreStepsGridView.OptionsBehavior.ReadOnly = true;
      this.scoreStepsGridView.OptionsCustomization.AllowColumnMoving = false;
      this.scoreStepsGridView.OptionsCustomization.AllowFilter = false;
      this.scoreStepsGridView.OptionsCustomization.AllowGroup = false;
      this.scoreStepsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.scoreStepsGridView.OptionsCustomization.AllowSort = false;
      this.scoreStepsGridView.OptionsSelection.CheckBoxSelectorColumnWidth = 50;
      this.scoreStepsGridView.OptionsSelection.MultiSelect = true;
      this.scoreStepsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
      this.scoreStepsGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
      this.scoreStepsGridView.OptionsView.ColumnAutoWidth = false;
      this.scoreStepsGridView.OptionsView.ShowGroupPanel = false;
      this.scoreStepsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.scoreStepsGridView_CustomDrawCell);
      this.scoreStepsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.scoreStepsGridView_SelectionChanged);
      // 
      // resultsGridControl
      // 
      this.resultsGridControl.AllowDrop = true;
      resources.ApplyResources(this.resultsGridControl, "resultsGridControl");
      this.resultsGridControl.MainView = this.resultsGridView;
      this.resultsGridControl.Name = "resultsGridControl";
      this.resultsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.resultsGridView});
      // 
      // resultsGridView
      // 
      this.resultsGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.resultsGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.resultsGridView.ColumnPanelRowHeight = 48;
      this.resultsGridView.GridControl = this.resultsGridControl;
      this.resultsGridView.GridSelectionControl = null;
      this.resultsGridView.Name = "resultsGridView";
      this.resultsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.resultsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.resultsGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
      this.resultsGridView.OptionsBehavior.Editable = false;
      this.resultsGridView.OptionsBehavior.ReadOnly = true;
      this.resultsGridView.OptionsView.ColumnAutoWidth = false;
      this.resultsGridView.OptionsView.ShowGroupPanel = false;
      this.resultsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.resultsGridView_CustomDrawCell);
      // 
      // panelControl2
      // 
      this.panelControl2.Controls.Add(this.profileSimpleButton);
      this.panelControl2.Controls.Add(this.exportGroupsSimpleButton);
      resources.ApplyResources(this.panelControl2, "panelControl2");
      this.panelControl2.Name = "panelControl2";
      // 
      // profileSimpleButton
      // 
      this.profileSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
      resources.ApplyResources(this.profileSimpleButton, "profileSimpleButton");
      this.profileSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("profileSimpleButton.ImageOptions.Image")));
      this.profileSimpleButton.Name = "profileSimpleButton";
      this.profileSimpleButton.Click += new System.EventHandler(this.profileSimpleButton_Click);
      // 
      // exportGroupsSimpleButton
      // 
      this.exportGroupsSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
      resources.ApplyResources(this.exportGroupsSimpleButton, "exportGroupsSimpleButton");
      this.exportGroupsSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("exportGroupsSimpleButton.ImageOptions.Image")));
      this.exportGroupsSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
      this.exportGroupsSimpleButton.Name = "exportGroupsSimpleButton";
      this.exportGroupsSimpleButton.Click += new System.EventHandler(this.exportGroupsSimpleButton_Click);
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.separateDataSourcesCheckEdit);
      this.panelControl1.Controls.Add(this.analyzeSimpleButton);
      this.panelControl1.Controls.Add(this.labelControl1);
      this.panelControl1.Controls.Add(this.percentStepSpinEdit);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      // 
      // separateDataSourcesCheckEdit
      // 
      resources.ApplyResources(this.separateDataSourcesCheckEdit, "separateDataSourcesCheckEdit");
      this.separateDataSourcesCheckEdit.Name = "separateDataSourcesCheckEdit";
      this.separateDataSourcesCheckEdit.Properties.Caption = resources.GetString("separateDataSourcesCheckEdit.Properties.Caption");
      // 
      // analyzeSimpleButton
      // 
      this.analyzeSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
      resources.ApplyResources(this.analyzeSimpleButton, "analyzeSimpleButton");
      this.analyzeSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("analyzeSimpleButton.ImageOptions.Image")));
      this.analyzeSimpleButton.Name = "analyzeSimpleButton";
      this.analyzeSimpleButton.Click += new System.EventHandler(this.analyzeSimpleButton_Click);
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      // 
      // percentStepSpinEdit
      // 
      resources.ApplyResources(this.percentStepSpinEdit, "percentStepSpinEdit");
      this.percentStepSpinEdit.Name = "percentStepSpinEdit";
      this.percentStepSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("percentStepSpinEdit.Properties.Buttons"))))});
      this.percentStepSpinEdit.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
      this.percentStepSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // MatchingStatsUserControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainerControl2);
      this.Controls.Add(this.panelControl1);
      this.Name = "MatchingStatsUserControl";
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
      this.splitContainerControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.statsSplitContainerControl)).EndInit();
      this.statsSplitContainerControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupsStatsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupsStatsGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.scoreStepsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.scoreStepsGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultsGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.separateDataSourcesCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.percentStepSpinEdit.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraGrid.GridControl groupsStatsGridControl;
    private gardelio.XtraComponents.GridViewFilteredExport groupsStatsGridView;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraGrid.GridControl scoreStepsGridControl;
    private gardelio.XtraComponents.GridViewFilteredExport scoreStepsGridView;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.SpinEdit percentStepSpinEdit;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
    private DevExpress.XtraGrid.GridControl resultsGridControl;
    private gardelio.XtraComponents.GridViewFilteredExport resultsGridView;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.SimpleButton exportGroupsSimpleButton;
    private DevExpress.XtraEditors.SplitContainerControl statsSplitContainerControl;
    private DevExpress.XtraEditors.SimpleButton analyzeSimpleButton;
    private DevExpress.XtraEditors.SimpleButton profileSimpleButton;
    private DevExpress.XtraEditors.CheckEdit separateDataSourcesCheckEdit;
  }
}
