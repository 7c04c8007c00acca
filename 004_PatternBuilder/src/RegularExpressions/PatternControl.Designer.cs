namespace PatternBuilder.RegularExpressions
{
    partial class PatternControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatternControl));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.SplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.CategoriesGrid = new DevExpress.XtraGrid.GridControl();
            this.GridViewCategory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GridColCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridColPatternsCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PatternsGrid = new DevExpress.XtraGrid.GridControl();
            this.PatternsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PatternsGrid_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PatternsGrid_colMinimumSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PatternsGrid_colOwnedAuthenticationProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProjectImageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.PatternsGrid_colIsSystem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsSystemImageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.PatternsGrid_colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.PatternsToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.RegexpButton = new DevExpress.XtraBars.BarButtonItem();
            this.RegexpSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.PatternsBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.PatternsBar = new DevExpress.XtraBars.Bar();
            this.PatternsSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.CreatePatternButton = new DevExpress.XtraBars.BarButtonItem();
            this.CreateSimplePatternButton = new DevExpress.XtraBars.BarButtonItem();
            this.EditPatternButton = new DevExpress.XtraBars.BarButtonItem();
            this.RemovePatternButton = new DevExpress.XtraBars.BarButtonItem();
            this.FirstButton = new DevExpress.XtraBars.BarButtonItem();
            this.PrevButton = new DevExpress.XtraBars.BarButtonItem();
            this.PagingEditor = new DevExpress.XtraBars.BarEditItem();
            this.PagingRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.TotalPages = new DevExpress.XtraBars.BarEditItem();
            this.TotalPagesRepositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NextButton = new DevExpress.XtraBars.BarButtonItem();
            this.LastButton = new DevExpress.XtraBars.BarButtonItem();
            this.EditWithRelationsButton = new DevExpress.XtraBars.BarButtonItem();
            this.CreateFromExistingButton = new DevExpress.XtraBars.BarButtonItem();
            this.MarkSystemButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.PatternsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.PatternsGrid_colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
            this.SplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CategoriesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectImageEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsSystemImageEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PagingRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalPagesRepositoryTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitContainer
            // 
            resources.ApplyResources(this.SplitContainer, "SplitContainer");
            this.SplitContainer.Name = "SplitContainer";
            this.SplitContainer.Panel1.Controls.Add(this.CategoriesGrid);
            resources.ApplyResources(this.SplitContainer.Panel1, "SplitContainer.Panel1");
            this.SplitContainer.Panel2.Controls.Add(this.PatternsGrid);
            resources.ApplyResources(this.SplitContainer.Panel2, "SplitContainer.Panel2");
            this.SplitContainer.SplitterPosition = 187;
            // 
            // CategoriesGrid
            // 
            this.CategoriesGrid.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.CategoriesGrid, "CategoriesGrid");
            this.CategoriesGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("CategoriesGrid.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.CategoriesGrid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CategoriesGrid.EmbeddedNavigator.Anchor")));
            this.CategoriesGrid.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("CategoriesGrid.EmbeddedNavigator.BackgroundImageLayout")));
            this.CategoriesGrid.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CategoriesGrid.EmbeddedNavigator.ImeMode")));
            this.CategoriesGrid.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("CategoriesGrid.EmbeddedNavigator.TextLocation")));
            this.CategoriesGrid.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("CategoriesGrid.EmbeddedNavigator.ToolTipIconType")));
            this.CategoriesGrid.MainView = this.GridViewCategory;
            this.CategoriesGrid.Name = "CategoriesGrid";
            this.CategoriesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewCategory});
            // 
            // GridViewCategory
            // 
            this.GridViewCategory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridColCategory,
            this.GridColPatternsCount});
            this.GridViewCategory.GridControl = this.CategoriesGrid;
            this.GridViewCategory.Name = "GridViewCategory";
            this.GridViewCategory.OptionsView.ShowGroupPanel = false;
            this.GridViewCategory.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GridColCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.GridViewCategory.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewCategory_FocusedRowChanged);
            // 
            // GridColCategory
            // 
            resources.ApplyResources(this.GridColCategory, "GridColCategory");
            this.GridColCategory.FieldName = "CategoryName";
            this.GridColCategory.Name = "GridColCategory";
            this.GridColCategory.OptionsColumn.AllowFocus = false;
            // 
            // GridColPatternsCount
            // 
            resources.ApplyResources(this.GridColPatternsCount, "GridColPatternsCount");
            this.GridColPatternsCount.FieldName = "PatternsCount";
            this.GridColPatternsCount.Name = "GridColPatternsCount";
            this.GridColPatternsCount.OptionsColumn.AllowFocus = false;
            this.GridColPatternsCount.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // PatternsGrid
            // 
            this.PatternsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.PatternsGrid, "PatternsGrid");
            this.PatternsGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("PatternsGrid.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.PatternsGrid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PatternsGrid.EmbeddedNavigator.Anchor")));
            this.PatternsGrid.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("PatternsGrid.EmbeddedNavigator.BackgroundImageLayout")));
            this.PatternsGrid.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PatternsGrid.EmbeddedNavigator.ImeMode")));
            this.PatternsGrid.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("PatternsGrid.EmbeddedNavigator.TextLocation")));
            this.PatternsGrid.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("PatternsGrid.EmbeddedNavigator.ToolTipIconType")));
            this.PatternsGrid.MainView = this.PatternsGridView;
            this.PatternsGrid.Name = "PatternsGrid";
            this.PatternsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.IsSystemImageEdit,
            this.ProjectImageEdit,
            this.RepositoryCheckEdit});
            this.PatternsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PatternsGridView});
            this.PatternsGrid.MouseLeave += new System.EventHandler(this.PatternsGridView_MouseLeave);
            this.PatternsGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PatternsGridView_MouseMove);
            // 
            // PatternsGridView
            // 
            this.PatternsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PatternsGrid_colName,
            this.PatternsGrid_colMinimumSize,
            this.PatternsGrid_colCategory,
            this.PatternsGrid_colOwnedAuthenticationProject,
            this.PatternsGrid_colIsSystem,
            this.PatternsGrid_colDescription});
            this.PatternsGridView.GridControl = this.PatternsGrid;
            this.PatternsGridView.Name = "PatternsGridView";
            this.PatternsGridView.OptionsSelection.MultiSelect = true;
            this.PatternsGridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.PatternsGridView.OptionsView.ShowAutoFilterRow = true;
            this.PatternsGridView.OptionsView.ShowGroupPanel = false;
            this.PatternsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.PatternsGrid_colName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.PatternsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PatternsGridView_CustomDrawCell);
            this.PatternsGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.PatternsGridView_CustomRowCellEdit);
            this.PatternsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.PatternsGridView_SelectionChanged);
            this.PatternsGridView.StartSorting += new System.EventHandler(this.ColumnView_StartSorting);
            this.PatternsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.PatternsGridView_FocusedRowChanged);
            this.PatternsGridView.ColumnFilterChanged += new System.EventHandler(this.PatternsGridView_ColumnFilterChanged);
            this.PatternsGridView.DoubleClick += new System.EventHandler(this.PatternsGridView_DoubleClick);
            // 
            // PatternsGrid_colName
            // 
            resources.ApplyResources(this.PatternsGrid_colName, "PatternsGrid_colName");
            this.PatternsGrid_colName.FieldName = "Name";
            this.PatternsGrid_colName.Name = "PatternsGrid_colName";
            this.PatternsGrid_colName.OptionsColumn.AllowFocus = false;
            // 
            // PatternsGrid_colMinimumSize
            // 
            resources.ApplyResources(this.PatternsGrid_colMinimumSize, "PatternsGrid_colMinimumSize");
            this.PatternsGrid_colMinimumSize.FieldName = "MinimumSize";
            this.PatternsGrid_colMinimumSize.Name = "PatternsGrid_colMinimumSize";
            this.PatternsGrid_colMinimumSize.OptionsColumn.AllowEdit = false;
            this.PatternsGrid_colMinimumSize.OptionsColumn.ReadOnly = true;
            // 
            // PatternsGrid_colOwnedAuthenticationProject
            // 
            resources.ApplyResources(this.PatternsGrid_colOwnedAuthenticationProject, "PatternsGrid_colOwnedAuthenticationProject");
            this.PatternsGrid_colOwnedAuthenticationProject.ColumnEdit = this.ProjectImageEdit;
            this.PatternsGrid_colOwnedAuthenticationProject.FieldName = "ProjectId";
            this.PatternsGrid_colOwnedAuthenticationProject.Name = "PatternsGrid_colOwnedAuthenticationProject";
            this.PatternsGrid_colOwnedAuthenticationProject.OptionsColumn.AllowEdit = false;
            this.PatternsGrid_colOwnedAuthenticationProject.OptionsColumn.ReadOnly = true;
            this.PatternsGrid_colOwnedAuthenticationProject.OptionsEditForm.VisibleIndex = 1;
            this.PatternsGrid_colOwnedAuthenticationProject.OptionsFilter.AllowAutoFilter = false;
            this.PatternsGrid_colOwnedAuthenticationProject.OptionsFilter.AllowFilter = false;
            // 
            // ProjectImageEdit
            // 
            this.ProjectImageEdit.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ProjectImageEdit.Appearance.Image")));
            this.ProjectImageEdit.Appearance.Options.UseImage = true;
            this.ProjectImageEdit.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("ProjectImageEdit.AppearanceReadOnly.Image")));
            this.ProjectImageEdit.AppearanceReadOnly.Options.UseBackColor = true;
            this.ProjectImageEdit.AppearanceReadOnly.Options.UseImage = true;
            resources.ApplyResources(this.ProjectImageEdit, "ProjectImageEdit");
            editorButtonImageOptions1.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions1.Image")));
            this.ProjectImageEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(editorButtonImageOptions1, ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ProjectImageEdit.Buttons"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ProjectImageEdit.Buttons1"))))});
            this.ProjectImageEdit.Name = "ProjectImageEdit";
            this.ProjectImageEdit.ReadOnly = true;
            this.ProjectImageEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.ProjectImageEdit.ShowMenu = false;
            this.ProjectImageEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // PatternsGrid_colIsSystem
            // 
            resources.ApplyResources(this.PatternsGrid_colIsSystem, "PatternsGrid_colIsSystem");
            this.PatternsGrid_colIsSystem.ColumnEdit = this.IsSystemImageEdit;
            this.PatternsGrid_colIsSystem.FieldName = "IsSystem";
            this.PatternsGrid_colIsSystem.Name = "PatternsGrid_colIsSystem";
            this.PatternsGrid_colIsSystem.OptionsColumn.AllowEdit = false;
            this.PatternsGrid_colIsSystem.OptionsColumn.ReadOnly = true;
            this.PatternsGrid_colIsSystem.OptionsFilter.AllowAutoFilter = false;
            this.PatternsGrid_colIsSystem.OptionsFilter.AllowFilter = false;
            // 
            // IsSystemImageEdit
            // 
            this.IsSystemImageEdit.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("IsSystemImageEdit.Appearance.Image")));
            this.IsSystemImageEdit.Appearance.Options.UseImage = true;
            this.IsSystemImageEdit.AppearanceReadOnly.BackColor = ((System.Drawing.Color)(resources.GetObject("IsSystemImageEdit.AppearanceReadOnly.BackColor")));
            this.IsSystemImageEdit.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("IsSystemImageEdit.AppearanceReadOnly.Image")));
            this.IsSystemImageEdit.AppearanceReadOnly.Options.UseBackColor = true;
            this.IsSystemImageEdit.AppearanceReadOnly.Options.UseImage = true;
            resources.ApplyResources(this.IsSystemImageEdit, "IsSystemImageEdit");
            editorButtonImageOptions2.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions2.Image")));
            this.IsSystemImageEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(editorButtonImageOptions2, ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("IsSystemImageEdit.Buttons"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("IsSystemImageEdit.Buttons1"))))});
            this.IsSystemImageEdit.Name = "IsSystemImageEdit";
            this.IsSystemImageEdit.ReadOnly = true;
            this.IsSystemImageEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.IsSystemImageEdit.ShowMenu = false;
            this.IsSystemImageEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // PatternsGrid_colDescription
            // 
            resources.ApplyResources(this.PatternsGrid_colDescription, "PatternsGrid_colDescription");
            this.PatternsGrid_colDescription.FieldName = "Description";
            this.PatternsGrid_colDescription.Name = "PatternsGrid_colDescription";
            // 
            // RepositoryCheckEdit
            // 
            resources.ApplyResources(this.RepositoryCheckEdit, "RepositoryCheckEdit");
            this.RepositoryCheckEdit.Name = "RepositoryCheckEdit";
            // 
            // PatternsToolTipController
            // 
            this.PatternsToolTipController.AutoPopDelay = 50000;
            this.PatternsToolTipController.InitialDelay = 100;
            this.PatternsToolTipController.ShowBeak = true;
            this.PatternsToolTipController.ShowShadow = false;
            this.PatternsToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // RegexpButton
            // 
            resources.ApplyResources(this.RegexpButton, "RegexpButton");
            this.RegexpButton.Id = 11;
            this.RegexpButton.ImageOptions.Image = global::PatternBuilder.Properties.Resources.Regexp;
            this.RegexpButton.Name = "RegexpButton";
            // 
            // RegexpSubItem
            // 
            resources.ApplyResources(this.RegexpSubItem, "RegexpSubItem");
            this.RegexpSubItem.Id = 8;
            this.RegexpSubItem.ImageOptions.Image = global::PatternBuilder.Properties.Resources.Regexp;
            this.RegexpSubItem.Name = "RegexpSubItem";
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.PatternsBarManager;
            // 
            // PatternsBarManager
            // 
            this.PatternsBarManager.AllowMoveBarOnToolbar = false;
            this.PatternsBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.PatternsBar});
            this.PatternsBarManager.DockControls.Add(this.barDockControlTop);
            this.PatternsBarManager.DockControls.Add(this.barDockControlBottom);
            this.PatternsBarManager.DockControls.Add(this.barDockControlLeft);
            this.PatternsBarManager.DockControls.Add(this.barDockControlRight);
            this.PatternsBarManager.Form = this;
            this.PatternsBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.RemovePatternButton,
            this.PatternsSubMenu,
            this.CreatePatternButton,
            this.CreateSimplePatternButton,
            this.RegexpSubItem,
            this.EditWithRelationsButton,
            this.EditPatternButton,
            this.RegexpButton,
            this.MarkSystemButton,
            this.CreateFromExistingButton,
            this.FirstButton,
            this.PrevButton,
            this.PagingEditor,
            this.TotalPages,
            this.NextButton,
            this.LastButton});
            this.PatternsBarManager.MaxItemId = 23;
            this.PatternsBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.PagingRepositoryTextEdit,
            this.TotalPagesRepositoryTextEdit});
            // 
            // PatternsBar
            // 
            this.PatternsBar.BarName = "PatternsBar";
            this.PatternsBar.DockCol = 0;
            this.PatternsBar.DockRow = 0;
            this.PatternsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.PatternsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.PatternsSubMenu, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.EditPatternButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.RemovePatternButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.FirstButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrevButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PagingEditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.TotalPages),
            new DevExpress.XtraBars.LinkPersistInfo(this.NextButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.LastButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.EditWithRelationsButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.CreateFromExistingButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.MarkSystemButton)});
            this.PatternsBar.OptionsBar.AllowQuickCustomization = false;
            this.PatternsBar.OptionsBar.DisableClose = true;
            this.PatternsBar.OptionsBar.DisableCustomization = true;
            this.PatternsBar.OptionsBar.DrawDragBorder = false;
            this.PatternsBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.PatternsBar, "PatternsBar");
            // 
            // PatternsSubMenu
            // 
            resources.ApplyResources(this.PatternsSubMenu, "PatternsSubMenu");
            this.PatternsSubMenu.Id = 5;
            this.PatternsSubMenu.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("PatternsSubMenu.ImageOptions.Image")));
            this.PatternsSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CreatePatternButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.CreateSimplePatternButton)});
            this.PatternsSubMenu.Name = "PatternsSubMenu";
            // 
            // CreatePatternButton
            // 
            resources.ApplyResources(this.CreatePatternButton, "CreatePatternButton");
            this.CreatePatternButton.Id = 6;
            this.CreatePatternButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CreatePatternButton.ImageOptions.Image")));
            this.CreatePatternButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("CreatePatternButton.ImageOptions.LargeImage")));
            this.CreatePatternButton.Name = "CreatePatternButton";
            this.CreatePatternButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.innerAddButton_ItemClick);
            // 
            // CreateSimplePatternButton
            // 
            resources.ApplyResources(this.CreateSimplePatternButton, "CreateSimplePatternButton");
            this.CreateSimplePatternButton.Id = 7;
            this.CreateSimplePatternButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CreateSimplePatternButton.ImageOptions.Image")));
            this.CreateSimplePatternButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("CreateSimplePatternButton.ImageOptions.LargeImage")));
            this.CreateSimplePatternButton.Name = "CreateSimplePatternButton";
            this.CreateSimplePatternButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.innerBtnAddSimpleFinish_ItemClick);
            // 
            // EditPatternButton
            // 
            resources.ApplyResources(this.EditPatternButton, "EditPatternButton");
            this.EditPatternButton.Enabled = false;
            this.EditPatternButton.Id = 10;
            this.EditPatternButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("EditPatternButton.ImageOptions.Image")));
            this.EditPatternButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("EditPatternButton.ImageOptions.LargeImage")));
            this.EditPatternButton.Name = "EditPatternButton";
            this.EditPatternButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.innerBtnEditSimple_ItemClick);
            // 
            // RemovePatternButton
            // 
            resources.ApplyResources(this.RemovePatternButton, "RemovePatternButton");
            this.RemovePatternButton.Enabled = false;
            this.RemovePatternButton.Id = 2;
            this.RemovePatternButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RemovePatternButton.ImageOptions.Image")));
            this.RemovePatternButton.Name = "RemovePatternButton";
            this.RemovePatternButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.innerBtnRemove_ItemClick);
            // 
            // FirstButton
            // 
            resources.ApplyResources(this.FirstButton, "FirstButton");
            this.FirstButton.Id = 17;
            this.FirstButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FirstButton.ImageOptions.Image")));
            this.FirstButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("FirstButton.ImageOptions.LargeImage")));
            this.FirstButton.Name = "FirstButton";
            this.FirstButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FirstButton_ItemClick);
            // 
            // PrevButton
            // 
            resources.ApplyResources(this.PrevButton, "PrevButton");
            this.PrevButton.Id = 18;
            this.PrevButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("PrevButton.ImageOptions.Image")));
            this.PrevButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("PrevButton.ImageOptions.LargeImage")));
            this.PrevButton.Name = "PrevButton";
            this.PrevButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrevButton_ItemClick);
            // 
            // PagingEditor
            // 
            resources.ApplyResources(this.PagingEditor, "PagingEditor");
            this.PagingEditor.Edit = this.PagingRepositoryTextEdit;
            this.PagingEditor.Id = 19;
            this.PagingEditor.Name = "PagingEditor";
            this.PagingEditor.EditValueChanged += new System.EventHandler(this.PagingEditor_EditValueChanged);
            // 
            // PagingRepositoryTextEdit
            // 
            resources.ApplyResources(this.PagingRepositoryTextEdit, "PagingRepositoryTextEdit");
            this.PagingRepositoryTextEdit.Mask.EditMask = resources.GetString("PagingRepositoryTextEdit.Mask.EditMask");
            this.PagingRepositoryTextEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("PagingRepositoryTextEdit.Mask.IgnoreMaskBlank")));
            this.PagingRepositoryTextEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("PagingRepositoryTextEdit.Mask.SaveLiteral")));
            this.PagingRepositoryTextEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("PagingRepositoryTextEdit.Mask.ShowPlaceHolders")));
            this.PagingRepositoryTextEdit.Name = "PagingRepositoryTextEdit";
            // 
            // TotalPages
            // 
            resources.ApplyResources(this.TotalPages, "TotalPages");
            this.TotalPages.Edit = this.TotalPagesRepositoryTextEdit;
            this.TotalPages.Enabled = false;
            this.TotalPages.Id = 20;
            this.TotalPages.Name = "TotalPages";
            // 
            // TotalPagesRepositoryTextEdit
            // 
            resources.ApplyResources(this.TotalPagesRepositoryTextEdit, "TotalPagesRepositoryTextEdit");
            this.TotalPagesRepositoryTextEdit.Mask.EditMask = resources.GetString("TotalPagesRepositoryTextEdit.Mask.EditMask");
            this.TotalPagesRepositoryTextEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("TotalPagesRepositoryTextEdit.Mask.IgnoreMaskBlank")));
            this.TotalPagesRepositoryTextEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("TotalPagesRepositoryTextEdit.Mask.SaveLiteral")));
            this.TotalPagesRepositoryTextEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("TotalPagesRepositoryTextEdit.Mask.ShowPlaceHolders")));
            this.TotalPagesRepositoryTextEdit.Name = "TotalPagesRepositoryTextEdit";
            // 
            // NextButton
            // 
            resources.ApplyResources(this.NextButton, "NextButton");
            this.NextButton.Id = 21;
            this.NextButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.ImageOptions.Image")));
            this.NextButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("NextButton.ImageOptions.LargeImage")));
            this.NextButton.Name = "NextButton";
            this.NextButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NextButton_ItemClick);
            // 
            // LastButton
            // 
            resources.ApplyResources(this.LastButton, "LastButton");
            this.LastButton.Id = 22;
            this.LastButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("LastButton.ImageOptions.Image")));
            this.LastButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("LastButton.ImageOptions.LargeImage")));
            this.LastButton.Name = "LastButton";
            this.LastButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LastButton_ItemClick);
            // 
            // EditWithRelationsButton
            // 
            resources.ApplyResources(this.EditWithRelationsButton, "EditWithRelationsButton");
            this.EditWithRelationsButton.Id = 9;
            this.EditWithRelationsButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("EditWithRelationsButton.ImageOptions.Image")));
            this.EditWithRelationsButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("EditWithRelationsButton.ImageOptions.LargeImage")));
            this.EditWithRelationsButton.Name = "EditWithRelationsButton";
            this.EditWithRelationsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.innerBtnEdit_ItemClick);
            // 
            // CreateFromExistingButton
            // 
            resources.ApplyResources(this.CreateFromExistingButton, "CreateFromExistingButton");
            this.CreateFromExistingButton.Id = 16;
            this.CreateFromExistingButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CreateFromExistingButton.ImageOptions.Image")));
            this.CreateFromExistingButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("CreateFromExistingButton.ImageOptions.LargeImage")));
            this.CreateFromExistingButton.Name = "CreateFromExistingButton";
            this.CreateFromExistingButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.CreateFromExistingButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCreateFromExists_ItemClick);
            // 
            // MarkSystemButton
            // 
            resources.ApplyResources(this.MarkSystemButton, "MarkSystemButton");
            this.MarkSystemButton.Id = 13;
            this.MarkSystemButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("MarkSystemButton.ImageOptions.Image")));
            this.MarkSystemButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("MarkSystemButton.ImageOptions.LargeImage")));
            this.MarkSystemButton.Name = "MarkSystemButton";
            this.MarkSystemButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.MarkSystemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem2_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.PatternsBarManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.PatternsBarManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.PatternsBarManager;
            // 
            // PatternsPopupMenu
            // 
            this.PatternsPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CreatePatternButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.CreateSimplePatternButton)});
            this.PatternsPopupMenu.Manager = this.PatternsBarManager;
            this.PatternsPopupMenu.Name = "PatternsPopupMenu";
            // 
            // PatternsGrid_colCategory
            // 
            resources.ApplyResources(this.PatternsGrid_colCategory, "PatternsGrid_colCategory");
            this.PatternsGrid_colCategory.FieldName = "CategoryName";
            this.PatternsGrid_colCategory.Name = "PatternsGrid_colCategory";
            // 
            // PatternControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PatternControl";
            this.PatternsToolTipController.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
            this.SplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CategoriesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectImageEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsSystemImageEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PagingRepositoryTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalPagesRepositoryTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternsPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl SplitContainer;
        private DevExpress.XtraGrid.GridControl CategoriesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewCategory;
        private DevExpress.XtraGrid.Columns.GridColumn GridColCategory;
        private DevExpress.XtraGrid.Columns.GridColumn GridColPatternsCount;
        private DevExpress.XtraGrid.GridControl PatternsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView PatternsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn PatternsGrid_colName;
        private DevExpress.XtraGrid.Columns.GridColumn PatternsGrid_colOwnedAuthenticationProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit ProjectImageEdit;
        private DevExpress.XtraGrid.Columns.GridColumn PatternsGrid_colIsSystem;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit IsSystemImageEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryCheckEdit;
        private DevExpress.Utils.ToolTipController PatternsToolTipController;
        private DevExpress.XtraBars.BarButtonItem RegexpButton;
        private DevExpress.XtraBars.BarSubItem RegexpSubItem;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarButtonItem MarkSystemButton;
        private DevExpress.XtraBars.BarButtonItem CreateFromExistingButton;
        private DevExpress.XtraBars.BarButtonItem EditWithRelationsButton;
        private DevExpress.XtraBars.BarButtonItem RemovePatternButton;
        private DevExpress.XtraBars.BarButtonItem EditPatternButton;
        private DevExpress.XtraBars.BarSubItem PatternsSubMenu;
        private DevExpress.XtraBars.BarButtonItem CreatePatternButton;
        private DevExpress.XtraBars.BarButtonItem CreateSimplePatternButton;
        private DevExpress.XtraBars.Bar PatternsBar;
        private DevExpress.XtraBars.BarManager PatternsBarManager;
        private DevExpress.XtraBars.PopupMenu PatternsPopupMenu;
        private DevExpress.XtraBars.BarButtonItem FirstButton;
        private DevExpress.XtraBars.BarButtonItem PrevButton;
        private DevExpress.XtraBars.BarEditItem PagingEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit PagingRepositoryTextEdit;
        private DevExpress.XtraBars.BarEditItem TotalPages;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TotalPagesRepositoryTextEdit;
        private DevExpress.XtraBars.BarButtonItem NextButton;
        private DevExpress.XtraBars.BarButtonItem LastButton;
        private DevExpress.XtraGrid.Columns.GridColumn PatternsGrid_colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn PatternsGrid_colMinimumSize;
        private DevExpress.XtraGrid.Columns.GridColumn PatternsGrid_colCategory;
    }
}
