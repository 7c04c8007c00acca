namespace gardelio.DataTransformationGUI
{
    partial class EditRegexOutputDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRegexOutputDialog));
            this.EditRegexOutputControl = new gardelio.DataTransformationGUI.EditRegexOutputControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(995, 2);
            this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 754);
            this.okCancelPanelControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okCancelPanelControl.Size = new System.Drawing.Size(1072, 30);
            // 
            // EditRegexOutputControl
            // 
            this.EditRegexOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditRegexOutputControl.Location = new System.Drawing.Point(0, 0);
            this.EditRegexOutputControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EditRegexOutputControl.Name = "EditRegexOutputControl";
            this.EditRegexOutputControl.PreviewList = null;
            this.EditRegexOutputControl.Size = new System.Drawing.Size(1072, 754);
            this.EditRegexOutputControl.TabIndex = 1;
            // 
            // EditRegexOutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 784);
            this.Controls.Add(this.EditRegexOutputControl);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "EditRegexOutputDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Regular Expression Output";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditRegexOutputDialog_FormClosing);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.EditRegexOutputControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private EditRegexOutputControl EditRegexOutputControl;
    }
}
