namespace gardelio.DataProfileGUI
{
    partial class PatternOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl patternGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView patternGridView;
        private DevExpress.XtraBars.BarManager mainBarManager;
        private DevExpress.XtraBars.Bar mainToolBar;
        private DevExpress.XtraBars.BarButtonItem addBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem removeBarButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem restoreDefaultsBarButtonItem;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl dictionaryGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView dictionaryGridView;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gardelio.DataProfileGUI.PatternOptionsDialog));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.patternGridControl = new DevExpress.XtraGrid.GridControl();
            this.patternGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dictionaryGridControl = new DevExpress.XtraGrid.GridControl();
            this.dictionaryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mainBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainToolBar = new DevExpress.XtraBars.Bar();
            this.addBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.restoreDefaultsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.patternGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patternGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainBarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.patternGridControl);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.dictionaryGridControl);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 317;
            // 
            // patternGridControl
            // 
            resources.ApplyResources(this.patternGridControl, "patternGridControl");
            this.patternGridControl.MainView = this.patternGridView;
            this.patternGridControl.Name = "patternGridControl";
            this.patternGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.patternGridView});
            // 
            // patternGridView
            // 
            this.patternGridView.GridControl = this.patternGridControl;
            this.patternGridView.Name = "patternGridView";
            this.patternGridView.OptionsView.ShowGroupPanel = false;
            this.patternGridView.OptionsView.ShowViewCaption = true;
            resources.ApplyResources(this.patternGridView, "patternGridView");
            // 
            // dictionaryGridControl
            // 
            resources.ApplyResources(this.dictionaryGridControl, "dictionaryGridControl");
            this.dictionaryGridControl.MainView = this.dictionaryGridView;
            this.dictionaryGridControl.Name = "dictionaryGridControl";
            this.dictionaryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dictionaryGridView});
            // 
            // dictionaryGridView
            // 
            this.dictionaryGridView.GridControl = this.dictionaryGridControl;
            this.dictionaryGridView.Name = "dictionaryGridView";
            this.dictionaryGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.dictionaryGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.dictionaryGridView.OptionsCustomization.AllowColumnMoving = false;
            this.dictionaryGridView.OptionsCustomization.AllowFilter = false;
            this.dictionaryGridView.OptionsCustomization.AllowGroup = false;
            this.dictionaryGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.dictionaryGridView.OptionsCustomization.AllowSort = false;
            this.dictionaryGridView.OptionsView.ShowGroupPanel = false;
            this.dictionaryGridView.OptionsView.ShowViewCaption = true;
            resources.ApplyResources(this.dictionaryGridView, "dictionaryGridView");
            // 
            // mainBarManager
            // 
            this.mainBarManager.AllowMoveBarOnToolbar = false;
            this.mainBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainToolBar});
            this.mainBarManager.DockControls.Add(this.barDockControlTop);
            this.mainBarManager.DockControls.Add(this.barDockControlBottom);
            this.mainBarManager.DockControls.Add(this.barDockControlLeft);
            this.mainBarManager.DockControls.Add(this.barDockControlRight);
            this.mainBarManager.Form = this;
            this.mainBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addBarButtonItem,
            this.removeBarButtonItem,
            this.restoreDefaultsBarButtonItem});
            this.mainBarManager.MaxItemId = 3;
            // 
            // mainToolBar
            // 
            this.mainToolBar.BarName = "Tools";
            this.mainToolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.mainToolBar.DockCol = 0;
            this.mainToolBar.DockRow = 0;
            this.mainToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.restoreDefaultsBarButtonItem)});
            resources.ApplyResources(this.mainToolBar, "mainToolBar");
            // 
            // addBarButtonItem
            // 
            resources.ApplyResources(this.addBarButtonItem, "addBarButtonItem");
            this.addBarButtonItem.Id = 0;
            this.addBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addBarButtonItem.ImageOptions.Image")));
            this.addBarButtonItem.Name = "addBarButtonItem";
            this.addBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.addBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addBarButtonItem_ItemClick);
            // 
            // removeBarButtonItem
            // 
            resources.ApplyResources(this.removeBarButtonItem, "removeBarButtonItem");
            this.removeBarButtonItem.Id = 1;
            this.removeBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeBarButtonItem.ImageOptions.Image")));
            this.removeBarButtonItem.Name = "removeBarButtonItem";
            this.removeBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.removeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeBarButtonItem_ItemClick);
            // 
            // restoreDefaultsBarButtonItem
            // 
            resources.ApplyResources(this.restoreDefaultsBarButtonItem, "restoreDefaultsBarButtonItem");
            this.restoreDefaultsBarButtonItem.Id = 2;
            this.restoreDefaultsBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("restoreDefaultsBarButtonItem.ImageOptions.Image")));
            this.restoreDefaultsBarButtonItem.Name = "restoreDefaultsBarButtonItem";
            this.restoreDefaultsBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.restoreDefaultsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.restoreDefaultsBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.mainBarManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.mainBarManager;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.mainBarManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.mainBarManager;
            // 
            // PatternOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PatternOptionsDialog";
            this.Load += new System.EventHandler(this.PatternOptionsDialog_Load);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.patternGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patternGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainBarManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
