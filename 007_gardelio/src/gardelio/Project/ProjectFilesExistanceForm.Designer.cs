namespace gardelio.Project
{
    using System;

	partial class ProjectFilesExistanceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFilesExistanceForm));
            this.filesGridControl = new DevExpress.XtraGrid.GridControl();
            this.filesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.refreshSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelErrorMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Controls.Add(this.labelErrorMsg);
            this.okCancelPanelControl.Controls.Add(this.refreshSimpleButton);
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            this.okCancelPanelControl.Controls.SetChildIndex(this.ok_SimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.cancelSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.refreshSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.labelErrorMsg, 0);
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
            // filesGridControl
            // 
            resources.ApplyResources(this.filesGridControl, "filesGridControl");
            this.filesGridControl.MainView = this.filesGridView;
            this.filesGridControl.Name = "filesGridControl";
            this.filesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.filesGridView});
            // 
            // filesGridView
            // 
            this.filesGridView.GridControl = this.filesGridControl;
            this.filesGridView.Name = "filesGridView";
            this.filesGridView.OptionsCustomization.AllowFilter = false;
            this.filesGridView.OptionsCustomization.AllowSort = false;
            this.filesGridView.OptionsView.ShowGroupPanel = false;
            this.filesGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.filesGridView_RowCellStyle);
            // 
            // refreshSimpleButton
            // 
            this.refreshSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.refreshSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("refreshSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.refreshSimpleButton, "refreshSimpleButton");
            this.refreshSimpleButton.Name = "refreshSimpleButton";
            this.refreshSimpleButton.Click += new System.EventHandler(this.refreshSimpleButton_Click);
            // 
            // labelErrorMsg
            // 
            resources.ApplyResources(this.labelErrorMsg, "labelErrorMsg");
            this.labelErrorMsg.Name = "labelErrorMsg";
            // 
            // ProjectFilesExistanceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filesGridControl);
            this.Name = "ProjectFilesExistanceForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectFilesExistanceForm_FormClosing);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.filesGridControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.okCancelPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraGrid.GridControl filesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView filesGridView;
        private DevExpress.XtraEditors.SimpleButton refreshSimpleButton;
        private System.Windows.Forms.Label labelErrorMsg;
    }
}
