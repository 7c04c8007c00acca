namespace gardelio.ConnectorsGUI
{
    partial class HbaseConnectorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HbaseConnectorForm));
            this.serverTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.serverLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.portLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(277, 2);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 74);
            this.okCancelPanelControl.Size = new System.Drawing.Size(354, 30);
            // 
            // serverTextEdit
            // 
            this.serverTextEdit.Location = new System.Drawing.Point(54, 12);
            this.serverTextEdit.Name = "serverTextEdit";
            this.serverTextEdit.Size = new System.Drawing.Size(286, 20);
            this.serverTextEdit.TabIndex = 1;
            // 
            // portTextEdit
            // 
            this.portTextEdit.Location = new System.Drawing.Point(54, 38);
            this.portTextEdit.Name = "portTextEdit";
            this.portTextEdit.Size = new System.Drawing.Size(100, 20);
            this.portTextEdit.TabIndex = 2;
            // 
            // serverLabelControl
            // 
            this.serverLabelControl.Location = new System.Drawing.Point(12, 15);
            this.serverLabelControl.Name = "serverLabelControl";
            this.serverLabelControl.Size = new System.Drawing.Size(36, 13);
            this.serverLabelControl.TabIndex = 3;
            this.serverLabelControl.Text = "Server:";
            // 
            // portLabelControl
            // 
            this.portLabelControl.Location = new System.Drawing.Point(12, 41);
            this.portLabelControl.Name = "portLabelControl";
            this.portLabelControl.Size = new System.Drawing.Size(24, 13);
            this.portLabelControl.TabIndex = 4;
            this.portLabelControl.Text = "Port:";
            // 
            // testConnectionSimpleButton
            // 
            this.testConnectionSimpleButton.Location = new System.Drawing.Point(222, 36);
            this.testConnectionSimpleButton.Name = "testConnectionSimpleButton";
            this.testConnectionSimpleButton.Size = new System.Drawing.Size(118, 23);
            this.testConnectionSimpleButton.TabIndex = 5;
            this.testConnectionSimpleButton.Text = "Test Connection...";
            this.testConnectionSimpleButton.Click += new System.EventHandler(this.testConnectionSimpleButton_Click);
            // 
            // HbaseConnectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 104);
            this.Controls.Add(this.testConnectionSimpleButton);
            this.Controls.Add(this.portLabelControl);
            this.Controls.Add(this.serverLabelControl);
            this.Controls.Add(this.portTextEdit);
            this.Controls.Add(this.serverTextEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HbaseConnectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HBase";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.serverTextEdit, 0);
            this.Controls.SetChildIndex(this.portTextEdit, 0);
            this.Controls.SetChildIndex(this.serverLabelControl, 0);
            this.Controls.SetChildIndex(this.portLabelControl, 0);
            this.Controls.SetChildIndex(this.testConnectionSimpleButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit serverTextEdit;
        private DevExpress.XtraEditors.TextEdit portTextEdit;
        private DevExpress.XtraEditors.LabelControl serverLabelControl;
        private DevExpress.XtraEditors.LabelControl portLabelControl;
        private DevExpress.XtraEditors.SimpleButton testConnectionSimpleButton;
    }
}
