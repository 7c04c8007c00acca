namespace gardelio.ConnectorsGUI
{
    partial class DataSourceRenamerForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceRenamerForm));
			this.gridView = new gardelio.GridModified.XtraGridModified();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
			this.okCancelPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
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
			resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
			// 
			// gridView
			// 
			this.gridView.GridControl = this.gridControl;
			this.gridView.GridSelectionControl = null;
			this.gridView.Name = "gridView";
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanged);
			// 
			// gridControl
			// 
			resources.ApplyResources(this.gridControl, "gridControl");
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl);
			this.Name = "DataSourceRenamerForm";
			this.Controls.SetChildIndex(this.gridControl, 0);
			this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
			this.okCancelPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private gardelio.GridModified.XtraGridModified gridView;
        private DevExpress.XtraGrid.GridControl gridControl;
    }
}
