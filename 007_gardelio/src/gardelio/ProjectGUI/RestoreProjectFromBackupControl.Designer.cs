namespace gardelio.ProjectGUI
{
	partial class RestoreProjectFromBackupControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreProjectFromBackupControl));
			this.BackupListGridControl = new DevExpress.XtraGrid.GridControl();
			this.BackupListGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.BackupsToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.TopPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.GroupByProjectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.RemoveBackupButton = new DevExpress.XtraEditors.SimpleButton();
			this.ProjectDetailsGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.ProjectPropertiesControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.BackupListGroupControl = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.BackupListGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupListGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).BeginInit();
			this.TopPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GroupByProjectCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectDetailsGroupControl)).BeginInit();
			this.ProjectDetailsGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProjectPropertiesControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupListGroupControl)).BeginInit();
			this.BackupListGroupControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// BackupListGridControl
			// 
			resources.ApplyResources(this.BackupListGridControl, "BackupListGridControl");
			this.BackupListGridControl.MainView = this.BackupListGridView;
			this.BackupListGridControl.Name = "BackupListGridControl";
			this.BackupListGridControl.ToolTipController = this.BackupsToolTipController;
			this.BackupListGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BackupListGridView});
			// 
			// BackupListGridView
			// 
			this.BackupListGridView.GridControl = this.BackupListGridControl;
			this.BackupListGridView.Name = "BackupListGridView";
			this.BackupListGridView.OptionsView.ShowGroupPanel = false;
			this.BackupListGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.BackupListGridView_FocusedRowChanged);
			this.BackupListGridView.Click += new System.EventHandler(this.BackupListGridView_Click);
			// 
			// BackupsToolTipController
			// 
			this.BackupsToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.BackupsToolTipController_GetActiveObjectInfo);
			// 
			// splitterControl1
			// 
			resources.ApplyResources(this.splitterControl1, "splitterControl1");
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.TabStop = false;
			// 
			// TopPanelControl
			// 
			this.TopPanelControl.Controls.Add(this.GroupByProjectCheckEdit);
			this.TopPanelControl.Controls.Add(this.RemoveBackupButton);
			resources.ApplyResources(this.TopPanelControl, "TopPanelControl");
			this.TopPanelControl.Name = "TopPanelControl";
			// 
			// GroupByProjectCheckEdit
			// 
			resources.ApplyResources(this.GroupByProjectCheckEdit, "GroupByProjectCheckEdit");
			this.GroupByProjectCheckEdit.Name = "GroupByProjectCheckEdit";
			this.GroupByProjectCheckEdit.Properties.Caption = resources.GetString("GroupByProjectCheckEdit.Properties.Caption");
			this.GroupByProjectCheckEdit.CheckedChanged += new System.EventHandler(this.GroupByProjectCheckEdit_CheckedChanged);
			// 
			// RemoveBackupButton
			// 
            resources.ApplyResources(this.RemoveBackupButton, "RemoveBackupButton");
			this.RemoveBackupButton.ImageOptions.Image = global::gardelio.Properties.Resources.remove_16;
			this.RemoveBackupButton.ImageOptions.ImageToTextIndent = 15;
			this.RemoveBackupButton.Name = "RemoveBackupButton";
			this.RemoveBackupButton.Click += new System.EventHandler(this.RemoveBackupButton_Click);
			// 
			// ProjectDetailsGroupControl
			// 
			this.ProjectDetailsGroupControl.Controls.Add(this.ProjectPropertiesControl);
			resources.ApplyResources(this.ProjectDetailsGroupControl, "ProjectDetailsGroupControl");
			this.ProjectDetailsGroupControl.Name = "ProjectDetailsGroupControl";
			// 
			// ProjectPropertiesControl
			// 
			resources.ApplyResources(this.ProjectPropertiesControl, "ProjectPropertiesControl");
			this.ProjectPropertiesControl.Name = "ProjectPropertiesControl";
			// 
			// BackupListGroupControl
			// 
			this.BackupListGroupControl.Controls.Add(this.BackupListGridControl);
			resources.ApplyResources(this.BackupListGroupControl, "BackupListGroupControl");
			this.BackupListGroupControl.Name = "BackupListGroupControl";
			// 
			// RestoreProjectFromBackupControl
			// 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BackupListGroupControl);
			this.Controls.Add(this.splitterControl1);
			this.Controls.Add(this.ProjectDetailsGroupControl);
			this.Controls.Add(this.TopPanelControl);
			this.Name = "RestoreProjectFromBackupControl";
			this.Load += new System.EventHandler(this.RestoreProjectFromBackupControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.BackupListGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupListGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).EndInit();
			this.TopPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GroupByProjectCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectDetailsGroupControl)).EndInit();
			this.ProjectDetailsGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ProjectPropertiesControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupListGroupControl)).EndInit();
			this.BackupListGroupControl.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		private DevExpress.XtraGrid.GridControl BackupListGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView BackupListGridView;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraEditors.GroupControl ProjectDetailsGroupControl;
		private DevExpress.XtraEditors.GroupControl BackupListGroupControl;
		private DevExpress.XtraVerticalGrid.PropertyGridControl ProjectPropertiesControl;
		private DevExpress.XtraEditors.PanelControl TopPanelControl;
		private DevExpress.XtraEditors.SimpleButton RemoveBackupButton;
		private DevExpress.XtraEditors.CheckEdit GroupByProjectCheckEdit;
		private DevExpress.Utils.ToolTipController BackupsToolTipController;

        #endregion
    }
}
