namespace gardelio.Data.DataTransformation
{
    partial class WordSmithControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordSmithControl));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new DevExpress.XtraBars.Bar();
            this.loadBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveModifiedOnlyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.clearBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.bottomBar = new DevExpress.XtraBars.Bar();
            this.refreshDataBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.fileLabel = new DevExpress.XtraEditors.LabelControl();
            this.flagColumnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.fileNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.wordsCountSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.separatorsTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.progressUserControl = new gardelio.WaitForms.ProgressUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagColumnCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wordsCountSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorsTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topBar,
            this.bottomBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.loadBarButtonItem,
            this.saveBarButtonItem,
            this.barButtonItem3,
            this.clearBarButtonItem,
            this.refreshBarButtonItem,
            this.refreshDataBarButtonItem,
            this.saveModifiedOnlyBarButtonItem});
            this.barManager1.MaxItemId = 7;
            this.barManager1.StatusBar = this.bottomBar;
            // 
            // topBar
            // 
            this.topBar.BarName = "Actions";
            this.topBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.loadBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveModifiedOnlyBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshBarButtonItem)});
            this.topBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.topBar, "topBar");
            // 
            // loadBarButtonItem
            // 
            resources.ApplyResources(this.loadBarButtonItem, "loadBarButtonItem");
            this.loadBarButtonItem.Id = 0;
            this.loadBarButtonItem.Name = "loadBarButtonItem";
            this.loadBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadBarButtonItem_ItemClick);
            // 
            // saveBarButtonItem
            // 
            resources.ApplyResources(this.saveBarButtonItem, "saveBarButtonItem");
            this.saveBarButtonItem.Id = 1;
            this.saveBarButtonItem.Name = "saveBarButtonItem";
            this.saveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveBarButtonItem_ItemClick);
            // 
            // saveModifiedOnlyBarButtonItem
            // 
            resources.ApplyResources(this.saveModifiedOnlyBarButtonItem, "saveModifiedOnlyBarButtonItem");
            this.saveModifiedOnlyBarButtonItem.Id = 6;
            this.saveModifiedOnlyBarButtonItem.Name = "saveModifiedOnlyBarButtonItem";
            this.saveModifiedOnlyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveModifiedOnlyBarButtonItem_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // clearBarButtonItem
            // 
            resources.ApplyResources(this.clearBarButtonItem, "clearBarButtonItem");
            this.clearBarButtonItem.Id = 3;
            this.clearBarButtonItem.Name = "clearBarButtonItem";
            this.clearBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearBarButtonItem_ItemClick);
            // 
            // refreshBarButtonItem
            // 
            resources.ApplyResources(this.refreshBarButtonItem, "refreshBarButtonItem");
            this.refreshBarButtonItem.Id = 4;
            this.refreshBarButtonItem.Name = "refreshBarButtonItem";
            this.refreshBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshBarButtonItem_ItemClick);
            // 
            // bottomBar
            // 
            this.bottomBar.BarName = "Status bar";
            this.bottomBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bottomBar.DockCol = 0;
            this.bottomBar.DockRow = 0;
            this.bottomBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bottomBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshDataBarButtonItem)});
            this.bottomBar.OptionsBar.AllowQuickCustomization = false;
            this.bottomBar.OptionsBar.DrawDragBorder = false;
            this.bottomBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bottomBar, "bottomBar");
            // 
            // refreshDataBarButtonItem
            // 
            this.refreshDataBarButtonItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.refreshDataBarButtonItem, "refreshDataBarButtonItem");
            this.refreshDataBarButtonItem.Id = 5;
            this.refreshDataBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("refreshDataBarButtonItem.ImageOptions.Image")));
            this.refreshDataBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("refreshDataBarButtonItem.ImageOptions.LargeImage")));
            this.refreshDataBarButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("refreshDataBarButtonItem.ItemAppearance.Normal.Font")));
            this.refreshDataBarButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.refreshDataBarButtonItem.Name = "refreshDataBarButtonItem";
            this.refreshDataBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.refreshDataBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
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
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gridView;
            this.gridControl.MenuManager = this.barManager1;
            this.gridControl.Name = "gridControl";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanging);
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.fileLabel);
            this.panelControl.Controls.Add(this.flagColumnCheckEdit);
            this.panelControl.Controls.Add(this.fileNameLabelControl);
            this.panelControl.Controls.Add(this.wordsCountSpinEdit);
            this.panelControl.Controls.Add(this.separatorsTextEdit);
            this.panelControl.Controls.Add(this.labelControl2);
            this.panelControl.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            // 
            // fileLabel
            // 
            resources.ApplyResources(this.fileLabel, "fileLabel");
            this.fileLabel.Name = "fileLabel";
            // 
            // flagColumnCheckEdit
            // 
            resources.ApplyResources(this.flagColumnCheckEdit, "flagColumnCheckEdit");
            this.flagColumnCheckEdit.MenuManager = this.barManager1;
            this.flagColumnCheckEdit.Name = "flagColumnCheckEdit";
            this.flagColumnCheckEdit.Properties.Caption = resources.GetString("flagColumnCheckEdit.Properties.Caption");
            // 
            // fileNameLabelControl
            // 
            this.fileNameLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fileNameLabelControl.Appearance.Font")));
            this.fileNameLabelControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fileNameLabelControl, "fileNameLabelControl");
            this.fileNameLabelControl.Name = "fileNameLabelControl";
            // 
            // wordsCountSpinEdit
            // 
            resources.ApplyResources(this.wordsCountSpinEdit, "wordsCountSpinEdit");
            this.wordsCountSpinEdit.MenuManager = this.barManager1;
            this.wordsCountSpinEdit.Name = "wordsCountSpinEdit";
            this.wordsCountSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // separatorsTextEdit
            // 
            resources.ApplyResources(this.separatorsTextEdit, "separatorsTextEdit");
            this.separatorsTextEdit.MenuManager = this.barManager1;
            this.separatorsTextEdit.Name = "separatorsTextEdit";
            this.separatorsTextEdit.TextChanged += new System.EventHandler(this.separatorsTextEdit_TextChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "txt";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "txt";
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // progressUserControl
            // 
            resources.ApplyResources(this.progressUserControl, "progressUserControl");
            this.progressUserControl.Name = "progressUserControl";
            this.progressUserControl.Orientation = gardelio.WaitForms.ProgressUserControl.Orientations.Vertical;
            // 
            // WordSmithControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.progressUserControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "WordSmithControl";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flagColumnCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wordsCountSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorsTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar topBar;
        private DevExpress.XtraBars.BarButtonItem loadBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem clearBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem refreshBarButtonItem;
        private DevExpress.XtraBars.Bar bottomBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.SpinEdit wordsCountSpinEdit;
        private DevExpress.XtraEditors.TextEdit separatorsTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraBars.BarButtonItem refreshDataBarButtonItem;
        private DevExpress.XtraEditors.LabelControl fileNameLabelControl;
        private gardelio.WaitForms.ProgressUserControl progressUserControl;
        private DevExpress.XtraBars.BarButtonItem saveModifiedOnlyBarButtonItem;
        private DevExpress.XtraEditors.CheckEdit flagColumnCheckEdit;
        private DevExpress.XtraEditors.LabelControl fileLabel;
    }
}
