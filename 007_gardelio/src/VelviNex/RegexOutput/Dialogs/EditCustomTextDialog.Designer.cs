namespace VelviNex.RegexOutput.Dialogs
{
    partial class EditCustomTextDialog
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.CustomTextGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.DefineCustomTextLabel = new DevExpress.XtraEditors.LabelControl();
            this.CustomTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.OkButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.CustomTextGroupControl)).BeginInit();
            this.CustomTextGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomTextGroupControl
            // 
            this.CustomTextGroupControl.Controls.Add(this.DefineCustomTextLabel);
            this.CustomTextGroupControl.Controls.Add(this.CustomTextEdit);
            this.CustomTextGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomTextGroupControl.Location = new System.Drawing.Point(0, 0);
            this.CustomTextGroupControl.Margin = new System.Windows.Forms.Padding(2);
            this.CustomTextGroupControl.Name = "CustomTextGroupControl";
            this.CustomTextGroupControl.Size = new System.Drawing.Size(509, 67);
            this.CustomTextGroupControl.TabIndex = 0;
            this.CustomTextGroupControl.Text = "Define Custom Text";
            // 
            // DefineCustomTextLabel
            // 
            this.DefineCustomTextLabel.Location = new System.Drawing.Point(12, 33);
            this.DefineCustomTextLabel.Margin = new System.Windows.Forms.Padding(2);
            this.DefineCustomTextLabel.Name = "DefineCustomTextLabel";
            this.DefineCustomTextLabel.Size = new System.Drawing.Size(65, 13);
            this.DefineCustomTextLabel.TabIndex = 1;
            this.DefineCustomTextLabel.Text = "Custom Text:";
            // 
            // CustomTextEdit
            // 
            this.CustomTextEdit.Location = new System.Drawing.Point(81, 31);
            this.CustomTextEdit.Margin = new System.Windows.Forms.Padding(2);
            this.CustomTextEdit.Name = "CustomTextEdit";
            this.CustomTextEdit.Size = new System.Drawing.Size(416, 20);
            this.CustomTextEdit.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(9, 72);
            this.OkButton.Margin = new System.Windows.Forms.Padding(2);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(73, 27);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(428, 72);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(73, 27);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "Cancel";
            // 
            // EditCustomTextDialog
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 106);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CustomTextGroupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCustomTextDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Custom Text";
            ((System.ComponentModel.ISupportInitialize)(this.CustomTextGroupControl)).EndInit();
            this.CustomTextGroupControl.ResumeLayout(false);
            this.CustomTextGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl CustomTextGroupControl;
        private DevExpress.XtraEditors.TextEdit CustomTextEdit;
        private DevExpress.XtraEditors.LabelControl DefineCustomTextLabel;
        private DevExpress.XtraEditors.SimpleButton OkButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
    }
}
