namespace gardelio.ProjectGUI
{
    partial class RestoreProjectFromBackupDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
			if ((disposing) && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreProjectFromBackupDialog));
            this.RestoreProjectControl = new gardelio.ProjectGUI.RestoreProjectFromBackupControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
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
            // RestoreProjectControl
            // 
            resources.ApplyResources(this.RestoreProjectControl, "RestoreProjectControl");
            this.RestoreProjectControl.Name = "RestoreProjectControl";
            this.RestoreProjectControl.SelectedItem = VelviNex.Api.Backups.BackupItem.Empty;
            // 
            // RestoreProjectFromBackupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RestoreProjectControl);
            this.Name = "RestoreProjectFromBackupDialog";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.RestoreProjectControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        public VelviNex.Api.Backups.BackupItem SelectedItem => this.RestoreProjectControl.SelectedItem;
        public VelviNex.Api.Backups.BackupItem SelectedProjectItem { get { return this.RestoreProjectControl.SelectedProjectItem; } set { this.RestoreProjectControl.SelectedProjectItem = value; } }
        #endregion

        private RestoreProjectFromBackupControl RestoreProjectControl;
    }
}
