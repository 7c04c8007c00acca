namespace gardelio.DataTransformationGUI.ProperCase
{
    partial class ProperCaseOptionsDialog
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
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProperCaseOptionsDialog));
            this.CaseOptionsControl = new gardelio.DataTransformationGUI.ProperCase.ProperCaseOptionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 359);
            this.okCancelPanelControl.Size = new System.Drawing.Size(604, 37);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(513, 2);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // CaseOptionsControl
            // 
            this.CaseOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CaseOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.CaseOptionsControl.Name = "CaseOptionsControl";
            this.CaseOptionsControl.Size = new System.Drawing.Size(604, 359);
            this.CaseOptionsControl.TabIndex = 1;
            // 
            // ProperCaseOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 396);
            this.Controls.Add(this.CaseOptionsControl);
            this.Name = "ProperCaseOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Proper Case Options";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.CaseOptionsControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ProperCaseOptionsControl CaseOptionsControl;
    }
}
