namespace gardelio.Matching
{
	partial class MatchingDataSourcePairsControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchingDataSourcePairsControl));
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.withinSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.styleController = new DevExpress.XtraEditors.StyleController(this.components);
			this.betweenSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.noneSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.selectAllSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleController)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			resources.ApplyResources(this.gridControl, "gridControl");
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.GridControl = this.gridControl;
			this.gridView.IndicatorWidth = 200;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsCustomization.AllowSort = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView_CustomDrawRowIndicator);
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
			this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
			this.gridView.ColumnChanged += new System.EventHandler(this.gridView_ColumnChanged);
			this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanging);
			// 
			// groupControl1
			// 
			this.groupControl1.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl1.AppearanceCaption.Font")));
			this.groupControl1.AppearanceCaption.Options.UseFont = true;
			this.groupControl1.Controls.Add(this.withinSimpleButton);
			this.groupControl1.Controls.Add(this.betweenSimpleButton);
			this.groupControl1.Controls.Add(this.noneSimpleButton);
			this.groupControl1.Controls.Add(this.selectAllSimpleButton);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Name = "groupControl1";
			// 
			// withinSimpleButton
			// 
			this.withinSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			resources.ApplyResources(this.withinSimpleButton, "withinSimpleButton");
			this.withinSimpleButton.ImageOptions.Image = global::gardelio.Properties.Resources.mc_within_32;
			this.withinSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.withinSimpleButton.Name = "withinSimpleButton";
			this.withinSimpleButton.StyleController = this.styleController;
			this.withinSimpleButton.Click += new System.EventHandler(this.withinSimpleButton_Click);
			// 
			// styleController
			// 
			this.styleController.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("styleController.Appearance.Font")));
			this.styleController.Appearance.Options.UseFont = true;
			this.styleController.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			// 
			// betweenSimpleButton
			// 
			this.betweenSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			resources.ApplyResources(this.betweenSimpleButton, "betweenSimpleButton");
			this.betweenSimpleButton.ImageOptions.Image = global::gardelio.Properties.Resources.mc_between_34;
			this.betweenSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.betweenSimpleButton.Name = "betweenSimpleButton";
			this.betweenSimpleButton.StyleController = this.styleController;
			this.betweenSimpleButton.Click += new System.EventHandler(this.betweenSimpleButton_Click);
			// 
			// noneSimpleButton
			// 
			this.noneSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			resources.ApplyResources(this.noneSimpleButton, "noneSimpleButton");
			this.noneSimpleButton.ImageOptions.Image = global::gardelio.Properties.Resources.mc_none_32;
			this.noneSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.noneSimpleButton.Name = "noneSimpleButton";
			this.noneSimpleButton.StyleController = this.styleController;
			this.noneSimpleButton.Click += new System.EventHandler(this.noneSimpleButton_Click);
			// 
			// selectAllSimpleButton
			// 
			this.selectAllSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			resources.ApplyResources(this.selectAllSimpleButton, "selectAllSimpleButton");
			this.selectAllSimpleButton.ImageOptions.Image = global::gardelio.Properties.Resources.mc_all_33;
			this.selectAllSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.selectAllSimpleButton.Name = "selectAllSimpleButton";
			this.selectAllSimpleButton.StyleController = this.styleController;
			this.selectAllSimpleButton.Click += new System.EventHandler(this.selectAllSimpleButton_Click);
			// 
			// MatchingDataSourcePairsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.groupControl1);
			this.Name = "MatchingDataSourcePairsControl";
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.styleController)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.SimpleButton withinSimpleButton;
		private DevExpress.XtraEditors.SimpleButton betweenSimpleButton;
		private DevExpress.XtraEditors.SimpleButton noneSimpleButton;
		private DevExpress.XtraEditors.SimpleButton selectAllSimpleButton;
		private DevExpress.XtraEditors.StyleController styleController;
	}
}
