namespace gardelio.XtraGridHelper
{
    partial class GridSelectionControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridSelectionControl));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new DevExpress.XtraBars.Bar();
            this.selectAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.unselectAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.invertSelectionBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.fieldNameBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.fieldsBarListItem = new DevExpress.XtraBars.BarListItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.selectAllBarButtonItem,
            this.unselectAllBarButtonItem,
            this.invertSelectionBarButtonItem,
            this.fieldNameBarStaticItem,
            this.fieldsBarListItem});
            this.barManager1.MaxItemId = 6;
            // 
            // topBar
            // 
            this.topBar.BarName = "Actions";
            this.topBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.unselectAllBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.invertSelectionBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.fieldNameBarStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.fieldsBarListItem)});
            this.topBar.OptionsBar.AllowQuickCustomization = false;
            this.topBar.OptionsBar.DisableCustomization = true;
            resources.ApplyResources(this.topBar, "topBar");
            // 
            // selectAllBarButtonItem
            // 
            resources.ApplyResources(this.selectAllBarButtonItem, "selectAllBarButtonItem");
            this.selectAllBarButtonItem.Id = 1;
            this.selectAllBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("selectAllBarButtonItem.ImageOptions.Image")));
            this.selectAllBarButtonItem.Name = "selectAllBarButtonItem";
            this.selectAllBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.selectAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAllBarButtonItem_ItemClick);
            // 
            // unselectAllBarButtonItem
            // 
            resources.ApplyResources(this.unselectAllBarButtonItem, "unselectAllBarButtonItem");
            this.unselectAllBarButtonItem.Id = 2;
            this.unselectAllBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("unselectAllBarButtonItem.ImageOptions.Image")));
            this.unselectAllBarButtonItem.Name = "unselectAllBarButtonItem";
            this.unselectAllBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.unselectAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.unselectAllBarButtonItem_ItemClick);
            // 
            // invertSelectionBarButtonItem
            // 
            resources.ApplyResources(this.invertSelectionBarButtonItem, "invertSelectionBarButtonItem");
            this.invertSelectionBarButtonItem.Id = 3;
            this.invertSelectionBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("invertSelectionBarButtonItem.ImageOptions.Image")));
            this.invertSelectionBarButtonItem.Name = "invertSelectionBarButtonItem";
            this.invertSelectionBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.invertSelectionBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.invertSelectionBarButtonItem_ItemClick);
            // 
            // fieldNameBarStaticItem
            // 
            resources.ApplyResources(this.fieldNameBarStaticItem, "fieldNameBarStaticItem");
            this.fieldNameBarStaticItem.Id = 4;
            this.fieldNameBarStaticItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("fieldNameBarStaticItem.ItemAppearance.Normal.Font")));
            this.fieldNameBarStaticItem.ItemAppearance.Normal.Options.UseFont = true;
            this.fieldNameBarStaticItem.Name = "fieldNameBarStaticItem";
            // 
            // fieldsBarListItem
            // 
            resources.ApplyResources(this.fieldsBarListItem, "fieldsBarListItem");
            this.fieldsBarListItem.Id = 5;
            this.fieldsBarListItem.Name = "fieldsBarListItem";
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
            // GridSelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "GridSelectionControl";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar topBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem selectAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem unselectAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem invertSelectionBarButtonItem;
        private DevExpress.XtraBars.BarStaticItem fieldNameBarStaticItem;
        private DevExpress.XtraBars.BarListItem fieldsBarListItem;
    }
}
