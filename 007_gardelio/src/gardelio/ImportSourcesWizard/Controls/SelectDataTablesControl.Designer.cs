namespace gardelio.ImportSourcesWizard.Controls
{
    partial class SelectDataTablesControl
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDataTablesControl));
            this.TableDetailsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ColumnsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FieldsSelectionControl = new gardelio.DataGUI.FieldsChooserRenamer.FieldsChooseRenameControl();
            this.PreviewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.PreviewGridControl = new DevExpress.XtraGrid.GridControl();
            this.PreviewGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IssuesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.IssuesMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.HorizontalSplitterControl = new DevExpress.XtraEditors.SplitterControl();
            this.TablesGridControl = new DevExpress.XtraGrid.GridControl();
            this.TablesGridView = new gardelio.GridModified.XtraGridModified();
            this.GridSelectionControl = new gardelio.XtraGridHelper.GridSelectionControl();
            this.TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.TableDetailsTabControl)).BeginInit();
            this.TableDetailsTabControl.SuspendLayout();
            this.ColumnsTabPage.SuspendLayout();
            this.PreviewTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewGridView)).BeginInit();
            this.IssuesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IssuesMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TablesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TablesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).BeginInit();
            this.TopPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableDetailsTabControl
            // 
            resources.ApplyResources(this.TableDetailsTabControl, "TableDetailsTabControl");
            this.TableDetailsTabControl.Name = "TableDetailsTabControl";
            this.TableDetailsTabControl.SelectedTabPage = this.ColumnsTabPage;
            this.TableDetailsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ColumnsTabPage,
            this.PreviewTabPage,
            this.IssuesTabPage});
            // 
            // ColumnsTabPage
            // 
            resources.ApplyResources(this.ColumnsTabPage, "ColumnsTabPage");
            this.ColumnsTabPage.Controls.Add(this.FieldsSelectionControl);
            this.ColumnsTabPage.Image = ((System.Drawing.Image)(resources.GetObject("ColumnsTabPage.Image")));
            this.ColumnsTabPage.Name = "ColumnsTabPage";
            // 
            // FieldsSelectionControl
            // 
            resources.ApplyResources(this.FieldsSelectionControl, "FieldsSelectionControl");
            this.FieldsSelectionControl.Fields = null;
            this.FieldsSelectionControl.FieldsValid = true;
            this.FieldsSelectionControl.Name = "FieldsSelectionControl";
            // 
            // PreviewTabPage
            // 
            resources.ApplyResources(this.PreviewTabPage, "PreviewTabPage");
            this.PreviewTabPage.Controls.Add(this.PreviewGridControl);
            this.PreviewTabPage.Image = ((System.Drawing.Image)(resources.GetObject("PreviewTabPage.Image")));
            this.PreviewTabPage.Name = "PreviewTabPage";
            // 
            // PreviewGridControl
            // 
            resources.ApplyResources(this.PreviewGridControl, "PreviewGridControl");
            this.PreviewGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("PreviewGridControl.EmbeddedNavigator.AccessibleDescription");
            this.PreviewGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("PreviewGridControl.EmbeddedNavigator.AccessibleName");
            this.PreviewGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.PreviewGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.Anchor")));
            this.PreviewGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.BackgroundImage")));
            this.PreviewGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.PreviewGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.ImeMode")));
            this.PreviewGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.MaximumSize")));
            this.PreviewGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.TextLocation")));
            this.PreviewGridControl.EmbeddedNavigator.ToolTip = resources.GetString("PreviewGridControl.EmbeddedNavigator.ToolTip");
            this.PreviewGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("PreviewGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.PreviewGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("PreviewGridControl.EmbeddedNavigator.ToolTipTitle");
            this.PreviewGridControl.MainView = this.PreviewGridView;
            this.PreviewGridControl.Name = "PreviewGridControl";
            this.PreviewGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PreviewGridView});
            // 
            // PreviewGridView
            // 
            resources.ApplyResources(this.PreviewGridView, "PreviewGridView");
            this.PreviewGridView.GridControl = this.PreviewGridControl;
            this.PreviewGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.PreviewGridView.Name = "PreviewGridView";
            this.PreviewGridView.OptionsBehavior.Editable = false;
            this.PreviewGridView.OptionsBehavior.ReadOnly = true;
            this.PreviewGridView.OptionsView.ColumnAutoWidth = false;
            this.PreviewGridView.OptionsView.ShowGroupPanel = false;
            // 
            // IssuesTabPage
            // 
            resources.ApplyResources(this.IssuesTabPage, "IssuesTabPage");
            this.IssuesTabPage.Controls.Add(this.IssuesMemoEdit);
            this.IssuesTabPage.Image = ((System.Drawing.Image)(resources.GetObject("IssuesTabPage.Image")));
            this.IssuesTabPage.Name = "IssuesTabPage";
            // 
            // IssuesMemoEdit
            // 
            resources.ApplyResources(this.IssuesMemoEdit, "IssuesMemoEdit");
            this.IssuesMemoEdit.Name = "IssuesMemoEdit";
            this.IssuesMemoEdit.Properties.AccessibleDescription = resources.GetString("IssuesMemoEdit.Properties.AccessibleDescription");
            this.IssuesMemoEdit.Properties.AccessibleName = resources.GetString("IssuesMemoEdit.Properties.AccessibleName");
            this.IssuesMemoEdit.Properties.NullValuePrompt = resources.GetString("IssuesMemoEdit.Properties.NullValuePrompt");
            this.IssuesMemoEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("IssuesMemoEdit.Properties.NullValuePromptShowForEmptyValue")));
            this.IssuesMemoEdit.Properties.ReadOnly = true;
            // 
            // HorizontalSplitterControl
            // 
            resources.ApplyResources(this.HorizontalSplitterControl, "HorizontalSplitterControl");
            this.HorizontalSplitterControl.Name = "HorizontalSplitterControl";
            this.HorizontalSplitterControl.TabStop = false;
            // 
            // TablesGridControl
            // 
            resources.ApplyResources(this.TablesGridControl, "TablesGridControl");
            this.TablesGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("TablesGridControl.EmbeddedNavigator.AccessibleDescription");
            this.TablesGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("TablesGridControl.EmbeddedNavigator.AccessibleName");
            this.TablesGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("TablesGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.TablesGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TablesGridControl.EmbeddedNavigator.Anchor")));
            this.TablesGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TablesGridControl.EmbeddedNavigator.BackgroundImage")));
            this.TablesGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("TablesGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.TablesGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TablesGridControl.EmbeddedNavigator.ImeMode")));
            this.TablesGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("TablesGridControl.EmbeddedNavigator.MaximumSize")));
            this.TablesGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("TablesGridControl.EmbeddedNavigator.TextLocation")));
            this.TablesGridControl.EmbeddedNavigator.ToolTip = resources.GetString("TablesGridControl.EmbeddedNavigator.ToolTip");
            this.TablesGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("TablesGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.TablesGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("TablesGridControl.EmbeddedNavigator.ToolTipTitle");
            this.TablesGridControl.MainView = this.TablesGridView;
            this.TablesGridControl.Name = "TablesGridControl";
            this.TablesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.TablesGridView});
            // 
            // TablesGridView
            // 
            resources.ApplyResources(this.TablesGridView, "TablesGridView");
            this.TablesGridView.GridControl = this.TablesGridControl;
            this.TablesGridView.GridSelectionControl = null;
            this.TablesGridView.Name = "TablesGridView";
            this.TablesGridView.OptionsView.ShowGroupPanel = false;
            this.TablesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.TablesGridView_FocusedRowChanged);
            this.TablesGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.TablesGridView_CellValueChanged);
            this.TablesGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.TablesGridView_CellValueChanging);
            this.TablesGridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.TablesGridView_InvalidRowException);
            this.TablesGridView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.TablesGridView_BeforeLeaveRow);
            this.TablesGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.TablesGridView_ValidateRow);
            // 
            // GridSelectionControl
            // 
            resources.ApplyResources(this.GridSelectionControl, "GridSelectionControl");
            this.GridSelectionControl.ColumnsMapper = null;
            this.GridSelectionControl.GridView = null;
            this.GridSelectionControl.Name = "GridSelectionControl";
            // 
            // TopPanelControl
            // 
            resources.ApplyResources(this.TopPanelControl, "TopPanelControl");
            this.TopPanelControl.Controls.Add(this.TablesGridControl);
            this.TopPanelControl.Controls.Add(this.GridSelectionControl);
            this.TopPanelControl.Name = "TopPanelControl";
            // 
            // SelectDataTablesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableDetailsTabControl);
            this.Controls.Add(this.HorizontalSplitterControl);
            this.Controls.Add(this.TopPanelControl);
            this.Name = "SelectDataTablesControl";
            ((System.ComponentModel.ISupportInitialize)(this.TableDetailsTabControl)).EndInit();
            this.TableDetailsTabControl.ResumeLayout(false);
            this.ColumnsTabPage.ResumeLayout(false);
            this.PreviewTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewGridView)).EndInit();
            this.IssuesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IssuesMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TablesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TablesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).EndInit();
            this.TopPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraTab.XtraTabControl TableDetailsTabControl;
        private DevExpress.XtraTab.XtraTabPage ColumnsTabPage;
        private DataGUI.FieldsChooserRenamer.FieldsChooseRenameControl FieldsSelectionControl;
        private DevExpress.XtraTab.XtraTabPage PreviewTabPage;
        private DevExpress.XtraGrid.GridControl PreviewGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView PreviewGridView;
        private DevExpress.XtraTab.XtraTabPage IssuesTabPage;
        private DevExpress.XtraEditors.MemoEdit IssuesMemoEdit;
        private DevExpress.XtraEditors.SplitterControl HorizontalSplitterControl;
        private DevExpress.XtraGrid.GridControl TablesGridControl;
        private XtraGridHelper.GridSelectionControl GridSelectionControl;
        private GridModified.XtraGridModified TablesGridView;
        private DevExpress.XtraEditors.PanelControl TopPanelControl;
    }
}
