namespace gardelio.Wizard
{
    partial class NextBackCancelControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NextBackCancelControl));
            this.nextBackCancelPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.styleController = new DevExpress.XtraEditors.StyleController(this.components);
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.nextBackCancelPanelControl)).BeginInit();
            this.nextBackCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleController)).BeginInit();
            this.SuspendLayout();
            // 
            // nextBackCancelPanelControl
            // 
            this.nextBackCancelPanelControl.Controls.Add(this.backButton);
            this.nextBackCancelPanelControl.Controls.Add(this.nextButton);
            this.nextBackCancelPanelControl.Controls.Add(this.cancelButton);
            resources.ApplyResources(this.nextBackCancelPanelControl, "nextBackCancelPanelControl");
            this.nextBackCancelPanelControl.Name = "nextBackCancelPanelControl";
            // 
            // backButton
            // 
            this.backButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("backButton.ImageOptions.Image")));
            this.backButton.ImageOptions.ImageToTextIndent = 15;
            this.backButton.Name = "backButton";
            this.backButton.StyleController = this.styleController;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // styleController
            // 
            this.styleController.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("styleController.Appearance.Font")));
            this.styleController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("styleController.Appearance.ForeColor")));
            this.styleController.Appearance.Options.UseFont = true;
            this.styleController.Appearance.Options.UseForeColor = true;
            this.styleController.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            // 
            // nextButton
            // 
            this.nextButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("nextButton.ImageOptions.Image")));
            this.nextButton.Name = "nextButton";
            this.nextButton.StyleController = this.styleController;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.ImageOptions.Image")));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.styleController;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // NextBackCancelControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nextBackCancelPanelControl);
            this.Name = "NextBackCancelControl";
            ((System.ComponentModel.ISupportInitialize)(this.nextBackCancelPanelControl)).EndInit();
            this.nextBackCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleController)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl nextBackCancelPanelControl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.StyleController styleController;
    }
}
