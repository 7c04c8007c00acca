namespace gardelio.Data.DataTransformation
{
    partial class TransformationControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformationControl));
            this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.exportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mergeFieldsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.ProperCaseSettingsButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.errorMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.restoreLayoutSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveLayoutSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Name = "mainTabControl";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.exportBarButtonItem,
            this.mergeFieldsBarButtonItem,
            this.barButtonItem1,
            this.barButtonItem2,
            this.ProperCaseSettingsButton});
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 6;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mergeFieldsBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.ProperCaseSettingsButton)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.ImageOptions.Image = global::gardelio.Properties.Resources.export;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // exportBarButtonItem
            // 
            resources.ApplyResources(this.exportBarButtonItem, "exportBarButtonItem");
            this.exportBarButtonItem.Id = 0;
            this.exportBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("exportBarButtonItem.ImageOptions.Image")));
            this.exportBarButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("exportBarButtonItem.ItemAppearance.Normal.Font")));
            this.exportBarButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.exportBarButtonItem.Name = "exportBarButtonItem";
            this.exportBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.exportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportBarButtonItem_ItemClick);
            // 
            // mergeFieldsBarButtonItem
            // 
            resources.ApplyResources(this.mergeFieldsBarButtonItem, "mergeFieldsBarButtonItem");
            this.mergeFieldsBarButtonItem.Id = 1;
            this.mergeFieldsBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mergeFieldsBarButtonItem.ImageOptions.Image")));
            this.mergeFieldsBarButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("mergeFieldsBarButtonItem.ItemAppearance.Normal.Font")));
            this.mergeFieldsBarButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.mergeFieldsBarButtonItem.Name = "mergeFieldsBarButtonItem";
            this.mergeFieldsBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.mergeFieldsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mergeFieldsBarButtonItem_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // ProperCaseSettingsButton
            // 
            resources.ApplyResources(this.ProperCaseSettingsButton, "ProperCaseSettingsButton");
            this.ProperCaseSettingsButton.Id = 5;
            this.ProperCaseSettingsButton.ImageOptions.Image = global::gardelio.Properties.Resources.editName_decreased;
            this.ProperCaseSettingsButton.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("ProperCaseSettingsButton.ItemAppearance.Normal.Font")));
            this.ProperCaseSettingsButton.ItemAppearance.Normal.Options.UseFont = true;
            this.ProperCaseSettingsButton.Name = "ProperCaseSettingsButton";
            this.ProperCaseSettingsButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ProperCaseSettingsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ProperCaseSettingsButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager;
            // 
            // errorMemoEdit
            // 
            resources.ApplyResources(this.errorMemoEdit, "errorMemoEdit");
            this.errorMemoEdit.Name = "errorMemoEdit";
            this.errorMemoEdit.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("errorMemoEdit.Properties.Appearance.ForeColor")));
            this.errorMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.restoreLayoutSimpleButton);
            this.panelControl1.Controls.Add(this.saveLayoutSimpleButton);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // restoreLayoutSimpleButton
            // 
            resources.ApplyResources(this.restoreLayoutSimpleButton, "restoreLayoutSimpleButton");
            this.restoreLayoutSimpleButton.Name = "restoreLayoutSimpleButton";
            this.restoreLayoutSimpleButton.Click += new System.EventHandler(this.restoreLayoutSimpleButton_Click);
            // 
            // saveLayoutSimpleButton
            // 
            resources.ApplyResources(this.saveLayoutSimpleButton, "saveLayoutSimpleButton");
            this.saveLayoutSimpleButton.Name = "saveLayoutSimpleButton";
            this.saveLayoutSimpleButton.Click += new System.EventHandler(this.saveLayoutSimpleButton_Click);
            // 
            // TransformationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.errorMemoEdit);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TransformationControl";
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem exportBarButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.MemoEdit errorMemoEdit;
        private DevExpress.XtraBars.BarButtonItem mergeFieldsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton restoreLayoutSimpleButton;
        private DevExpress.XtraEditors.SimpleButton saveLayoutSimpleButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem ProperCaseSettingsButton;
    }
}
