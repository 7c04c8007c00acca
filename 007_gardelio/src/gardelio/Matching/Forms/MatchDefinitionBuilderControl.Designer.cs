namespace gardelio.Matching.Forms
{
    partial class MatchDefinitionBuilderControl
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchDefinitionBuilderControl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.availableFieldsGridControl = new DevExpress.XtraGrid.GridControl();
            this.availableFieldsGridView = new gardelio.GridModified.XtraGridModified();
            this.availableGridSelectionControl = new gardelio.XtraGridHelper.GridSelectionControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.splitSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.splitImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.startMatchingBtn = new DevExpress.XtraEditors.SimpleButton();
            this.infoLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.definitionsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.mainMatchSettingsPanel = new DevExpress.XtraEditors.PanelControl();
            this.reportCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.MaxMatchesPerGroupLabel = new DevExpress.XtraEditors.LabelControl();
            this.advancedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.allrecordsInGroupMustBeSimilarCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.maxMatchesPerGroupSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.maxMatchesForOneRowSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.maxMatchesForOneRowLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.removeMappingButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeDefinitionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addDefinitionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.infoLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridView)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.definitionsTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMatchSettingsPanel)).BeginInit();
            this.mainMatchSettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allrecordsInGroupMustBeSimilarCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxMatchesPerGroupSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxMatchesForOneRowSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.availableFieldsGridControl);
            this.splitContainerControl.Panel1.Controls.Add(this.flowLayoutPanel1);
            this.splitContainerControl.Panel1.Controls.Add(this.availableGridSelectionControl);
            this.splitContainerControl.Panel1.Controls.Add(this.infoLabel1);
            resources.ApplyResources(this.splitContainerControl.Panel1, "splitContainerControl.Panel1");
            this.splitContainerControl.Panel2.Controls.Add(this.definitionsTabControl);
            this.splitContainerControl.Panel2.Controls.Add(this.mainMatchSettingsPanel);
            this.splitContainerControl.Panel2.Controls.Add(this.infoLabel2);
            resources.ApplyResources(this.splitContainerControl.Panel2, "splitContainerControl.Panel2");
            this.splitContainerControl.SplitterPosition = 483;
            // 
            // availableFieldsGridControl
            // 
            this.availableFieldsGridControl.AllowDrop = true;
            resources.ApplyResources(this.availableFieldsGridControl, "availableFieldsGridControl");
            gridLevelNode1.RelationName = "Level1";
            this.availableFieldsGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.availableFieldsGridControl.MainView = this.availableFieldsGridView;
            this.availableFieldsGridControl.Name = "availableFieldsGridControl";
            this.availableFieldsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.availableFieldsGridView});
            this.availableFieldsGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.avaliableFieldsGridControl_DragDrop);
            this.availableFieldsGridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.avaliableFieldsGridControl_DragOver);
            // 
            // availableFieldsGridView
            // 
            this.availableFieldsGridView.GridControl = this.availableFieldsGridControl;
            this.availableFieldsGridView.GridSelectionControl = this.availableGridSelectionControl;
            this.availableFieldsGridView.Name = "availableFieldsGridView";
            this.availableFieldsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.availableFieldsGridView.OptionsView.ColumnAutoWidth = false;
            this.availableFieldsGridView.OptionsView.ShowGroupPanel = false;
            this.availableFieldsGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.availableFieldsGridView_RowCellClick);
            this.availableFieldsGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.availableFieldsGridView_CustomDrawColumnHeader);
            this.availableFieldsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.availableFieldsGridView_CustomDrawCell);
            this.availableFieldsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.availableFieldsGridView_CellValueChanging);
            this.availableFieldsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.avaliableFieldsGridView_MouseDown);
            this.availableFieldsGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.avaliableFieldsGridView_MouseMove);
            // 
            // availableGridSelectionControl
            // 
            this.availableGridSelectionControl.ColumnsMapper = ((System.Collections.Generic.List<int>)(resources.GetObject("availableGridSelectionControl.ColumnsMapper")));
            resources.ApplyResources(this.availableGridSelectionControl, "availableGridSelectionControl");
            this.availableGridSelectionControl.GridView = this.availableFieldsGridView;
            this.availableGridSelectionControl.Name = "availableGridSelectionControl";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.dropDownButton1);
            this.flowLayoutPanel1.Controls.Add(this.splitSimpleButton);
            this.flowLayoutPanel1.Controls.Add(this.startMatchingBtn);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.Appearance.Options.UseTextOptions = true;
            this.dropDownButton1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.dropDownButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dropDownButton1.DropDownControl = this.popupMenu1;
            this.dropDownButton1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dropDownButton1.ImageOptions.Image")));
            this.dropDownButton1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.dropDownButton1.ImageOptions.ImageToTextIndent = 10;
            resources.ApplyResources(this.dropDownButton1, "dropDownButton1");
            this.dropDownButton1.Name = "dropDownButton1";
            this.barManager1.SetPopupContextMenu(this.dropDownButton1, this.popupMenu1);
            this.dropDownButton1.Click += new System.EventHandler(this.autoMapSimpleButton_Click);
            // 
            // splitSimpleButton
            // 
            this.splitSimpleButton.Appearance.Options.UseTextOptions = true;
            this.splitSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.splitSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.splitSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("splitSimpleButton.ImageOptions.Image")));
            this.splitSimpleButton.ImageOptions.ImageList = this.splitImageCollection;
            this.splitSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.splitSimpleButton.ImageOptions.ImageToTextIndent = 10;
            resources.ApplyResources(this.splitSimpleButton, "splitSimpleButton");
            this.splitSimpleButton.Name = "splitSimpleButton";
            this.splitSimpleButton.Tag = "";
            this.splitSimpleButton.Click += new System.EventHandler(this.splitSimpleButton_Click);
            // 
            // splitImageCollection
            // 
            resources.ApplyResources(this.splitImageCollection, "splitImageCollection");
            this.splitImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("splitImageCollection.ImageStream")));
            this.splitImageCollection.Images.SetKeyName(0, "view_left_right.png");
            this.splitImageCollection.Images.SetKeyName(1, "view_top_bottom.png");
            // 
            // startMatchingBtn
            // 
            this.startMatchingBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.startMatchingBtn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("startMatchingBtn.ImageOptions.Image")));
            this.startMatchingBtn.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.startMatchingBtn.ImageOptions.ImageToTextIndent = 10;
            resources.ApplyResources(this.startMatchingBtn, "startMatchingBtn");
            this.startMatchingBtn.Name = "startMatchingBtn";
            this.startMatchingBtn.Click += new System.EventHandler(this.matchSimpleButton_Click);
            // 
            // infoLabel1
            // 
            this.infoLabel1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("infoLabel1.Appearance.Font")));
            this.infoLabel1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("infoLabel1.Appearance.ForeColor")));
            this.infoLabel1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("infoLabel1.Appearance.Image")));
            this.infoLabel1.Appearance.Options.UseFont = true;
            this.infoLabel1.Appearance.Options.UseForeColor = true;
            this.infoLabel1.Appearance.Options.UseImage = true;
            this.infoLabel1.Appearance.Options.UseTextOptions = true;
            this.infoLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoLabel1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.infoLabel1, "infoLabel1");
            this.infoLabel1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.infoLabel1.Name = "infoLabel1";
            // 
            // definitionsTabControl
            // 
            resources.ApplyResources(this.definitionsTabControl, "definitionsTabControl");
            this.definitionsTabControl.Name = "definitionsTabControl";
            this.definitionsTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.definitionsXtraTabControl_SelectedPageChanged);
            // 
            // mainMatchSettingsPanel
            // 
            this.mainMatchSettingsPanel.Controls.Add(this.reportCheckEdit);
            this.mainMatchSettingsPanel.Controls.Add(this.MaxMatchesPerGroupLabel);
            this.mainMatchSettingsPanel.Controls.Add(this.advancedCheckEdit);
            this.mainMatchSettingsPanel.Controls.Add(this.allrecordsInGroupMustBeSimilarCheckEdit);
            this.mainMatchSettingsPanel.Controls.Add(this.maxMatchesPerGroupSpinEdit);
            this.mainMatchSettingsPanel.Controls.Add(this.maxMatchesForOneRowSpinEdit);
            this.mainMatchSettingsPanel.Controls.Add(this.maxMatchesForOneRowLabelControl);
            this.mainMatchSettingsPanel.Controls.Add(this.removeMappingButton);
            this.mainMatchSettingsPanel.Controls.Add(this.removeDefinitionSimpleButton);
            this.mainMatchSettingsPanel.Controls.Add(this.addDefinitionSimpleButton);
            resources.ApplyResources(this.mainMatchSettingsPanel, "mainMatchSettingsPanel");
            this.mainMatchSettingsPanel.Name = "mainMatchSettingsPanel";
            // 
            // reportCheckEdit
            // 
            resources.ApplyResources(this.reportCheckEdit, "reportCheckEdit");
            this.reportCheckEdit.Name = "reportCheckEdit";
            this.reportCheckEdit.Properties.Caption = resources.GetString("reportCheckEdit.Properties.Caption");
            this.reportCheckEdit.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("reportCheckEdit.Properties.GlyphAlignment")));
            this.reportCheckEdit.CheckedChanged += new System.EventHandler(this.reportCheckEdit_CheckedChanged);
            // 
            // MaxMatchesPerGroupLabel
            // 
            resources.ApplyResources(this.MaxMatchesPerGroupLabel, "MaxMatchesPerGroupLabel");
            this.MaxMatchesPerGroupLabel.Name = "MaxMatchesPerGroupLabel";
            // 
            // advancedCheckEdit
            // 
            resources.ApplyResources(this.advancedCheckEdit, "advancedCheckEdit");
            this.advancedCheckEdit.Name = "advancedCheckEdit";
            this.advancedCheckEdit.Properties.Caption = resources.GetString("advancedCheckEdit.Properties.Caption");
            this.advancedCheckEdit.CheckedChanged += new System.EventHandler(this.advancedCheckEdit_CheckedChanged);
            // 
            // allrecordsInGroupMustBeSimilarCheckEdit
            // 
            resources.ApplyResources(this.allrecordsInGroupMustBeSimilarCheckEdit, "allrecordsInGroupMustBeSimilarCheckEdit");
            this.allrecordsInGroupMustBeSimilarCheckEdit.Name = "allrecordsInGroupMustBeSimilarCheckEdit";
            this.allrecordsInGroupMustBeSimilarCheckEdit.Properties.Caption = resources.GetString("allrecordsInGroupMustBeSimilarCheckEdit.Properties.Caption");
            this.allrecordsInGroupMustBeSimilarCheckEdit.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("allrecordsInGroupMustBeSimilarCheckEdit.Properties.GlyphAlignment")));
            this.allrecordsInGroupMustBeSimilarCheckEdit.CheckedChanged += new System.EventHandler(this.allrecordsInGroupMustBeSimilar_CheckedChanged);
            // 
            // maxMatchesPerGroupSpinEdit
            // 
            resources.ApplyResources(this.maxMatchesPerGroupSpinEdit, "maxMatchesPerGroupSpinEdit");
            this.maxMatchesPerGroupSpinEdit.Name = "maxMatchesPerGroupSpinEdit";
            this.maxMatchesPerGroupSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxMatchesPerGroupSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.maxMatchesPerGroupSpinEdit.Properties.IsFloatValue = false;
            this.maxMatchesPerGroupSpinEdit.Properties.Mask.EditMask = resources.GetString("maxMatchesPerGroupSpinEdit.Properties.Mask.EditMask");
            this.maxMatchesPerGroupSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1048576,
            0,
            0,
            0});
            this.maxMatchesPerGroupSpinEdit.EditValueChanged += new System.EventHandler(this.maxMatchesPerGroupSpinEdit_EditValueChanged);
            // 
            // maxMatchesForOneRowSpinEdit
            // 
            resources.ApplyResources(this.maxMatchesForOneRowSpinEdit, "maxMatchesForOneRowSpinEdit");
            this.maxMatchesForOneRowSpinEdit.Name = "maxMatchesForOneRowSpinEdit";
            this.maxMatchesForOneRowSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxMatchesForOneRowSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.maxMatchesForOneRowSpinEdit.Properties.IsFloatValue = false;
            this.maxMatchesForOneRowSpinEdit.Properties.Mask.EditMask = resources.GetString("maxMatchesForOneRowSpinEdit.Properties.Mask.EditMask");
            this.maxMatchesForOneRowSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1048576,
            0,
            0,
            0});
            this.maxMatchesForOneRowSpinEdit.Properties.MinValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.maxMatchesForOneRowSpinEdit.EditValueChanged += new System.EventHandler(this.maxMatchesForOneRowSpinEdit_EditValueChanged);
            // 
            // maxMatchesForOneRowLabelControl
            // 
            resources.ApplyResources(this.maxMatchesForOneRowLabelControl, "maxMatchesForOneRowLabelControl");
            this.maxMatchesForOneRowLabelControl.Name = "maxMatchesForOneRowLabelControl";
            // 
            // removeMappingButton
            // 
            this.removeMappingButton.Appearance.Options.UseTextOptions = true;
            this.removeMappingButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.removeMappingButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.removeMappingButton, "removeMappingButton");
            this.removeMappingButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeMappingButton.ImageOptions.Image")));
            this.removeMappingButton.Name = "removeMappingButton";
            this.removeMappingButton.Click += new System.EventHandler(this.removeMappingButton_Click);
            // 
            // removeDefinitionSimpleButton
            // 
            this.removeDefinitionSimpleButton.Appearance.Options.UseTextOptions = true;
            this.removeDefinitionSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.removeDefinitionSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.removeDefinitionSimpleButton, "removeDefinitionSimpleButton");
            this.removeDefinitionSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeDefinitionSimpleButton.ImageOptions.Image")));
            this.removeDefinitionSimpleButton.Name = "removeDefinitionSimpleButton";
            this.removeDefinitionSimpleButton.Click += new System.EventHandler(this.removeDefinitionSimpleButton_Click);
            // 
            // addDefinitionSimpleButton
            // 
            this.addDefinitionSimpleButton.Appearance.Options.UseTextOptions = true;
            this.addDefinitionSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.addDefinitionSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.addDefinitionSimpleButton, "addDefinitionSimpleButton");
            this.addDefinitionSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addDefinitionSimpleButton.ImageOptions.Image")));
            this.addDefinitionSimpleButton.Name = "addDefinitionSimpleButton";
            this.addDefinitionSimpleButton.Click += new System.EventHandler(this.addDefinitionSimpleButton_Click);
            // 
            // infoLabel2
            // 
            this.infoLabel2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("infoLabel2.Appearance.Font")));
            this.infoLabel2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("infoLabel2.Appearance.ForeColor")));
            this.infoLabel2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("infoLabel2.Appearance.Image")));
            this.infoLabel2.Appearance.Options.UseFont = true;
            this.infoLabel2.Appearance.Options.UseForeColor = true;
            this.infoLabel2.Appearance.Options.UseImage = true;
            this.infoLabel2.Appearance.Options.UseTextOptions = true;
            this.infoLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoLabel2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.infoLabel2, "infoLabel2");
            this.infoLabel2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.infoLabel2.Name = "infoLabel2";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MaxItemId = 1;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sequancialMapping_Click);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearMapping_Click);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // MatchDefinitionBuilderControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MatchDefinitionBuilderControl";
            this.Load += new System.EventHandler(this.MatchDefinitionBuilderControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridView)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.definitionsTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMatchSettingsPanel)).EndInit();
            this.mainMatchSettingsPanel.ResumeLayout(false);
            this.mainMatchSettingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allrecordsInGroupMustBeSimilarCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxMatchesPerGroupSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxMatchesForOneRowSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraGrid.GridControl availableFieldsGridControl;
        private gardelio.GridModified.XtraGridModified availableFieldsGridView;
        private DevExpress.XtraEditors.SimpleButton removeMappingButton;
        private DevExpress.XtraTab.XtraTabControl definitionsTabControl;
        private gardelio.XtraGridHelper.GridSelectionControl availableGridSelectionControl;
        private DevExpress.XtraEditors.SimpleButton addDefinitionSimpleButton;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraEditors.PanelControl mainMatchSettingsPanel;
        private DevExpress.XtraEditors.SimpleButton splitSimpleButton;
        private DevExpress.Utils.ImageCollection splitImageCollection;
        private DevExpress.XtraEditors.LabelControl infoLabel1;
        private DevExpress.XtraEditors.LabelControl infoLabel2;
        private DevExpress.XtraEditors.SimpleButton startMatchingBtn;
        private DevExpress.XtraEditors.SimpleButton removeDefinitionSimpleButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit reportCheckEdit;
        private DevExpress.XtraEditors.LabelControl MaxMatchesPerGroupLabel;
        private DevExpress.XtraEditors.CheckEdit advancedCheckEdit;
        private DevExpress.XtraEditors.CheckEdit allrecordsInGroupMustBeSimilarCheckEdit;
        private DevExpress.XtraEditors.SpinEdit maxMatchesPerGroupSpinEdit;
        private DevExpress.XtraEditors.SpinEdit maxMatchesForOneRowSpinEdit;
        private DevExpress.XtraEditors.LabelControl maxMatchesForOneRowLabelControl;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
    }
}
