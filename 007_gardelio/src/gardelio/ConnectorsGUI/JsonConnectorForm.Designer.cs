namespace gardelio.ConnectorsGUI
{
    partial class JsonConnectorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JsonConnectorForm));
            this.jsonUriTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.jsonUriLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.jsonPathTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.jsonPathLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.openSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jsonUriTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jsonPathTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(559, 2);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 70);
            this.okCancelPanelControl.Size = new System.Drawing.Size(636, 30);
            // 
            // jsonUriTextEdit
            // 
            this.jsonUriTextEdit.Location = new System.Drawing.Point(55, 12);
            this.jsonUriTextEdit.Name = "jsonUriTextEdit";
            this.jsonUriTextEdit.Size = new System.Drawing.Size(542, 20);
            this.jsonUriTextEdit.TabIndex = 1;
            // 
            // jsonUriLabelControl
            // 
            this.jsonUriLabelControl.Location = new System.Drawing.Point(12, 15);
            this.jsonUriLabelControl.Name = "jsonUriLabelControl";
            this.jsonUriLabelControl.Size = new System.Drawing.Size(22, 13);
            this.jsonUriLabelControl.TabIndex = 2;
            this.jsonUriLabelControl.Text = "URI:";
            // 
            // jsonPathTextEdit
            // 
            this.jsonPathTextEdit.Location = new System.Drawing.Point(55, 38);
            this.jsonPathTextEdit.Name = "jsonPathTextEdit";
            this.jsonPathTextEdit.Size = new System.Drawing.Size(542, 20);
            this.jsonPathTextEdit.TabIndex = 3;
            // 
            // jsonPathLabelControl
            // 
            this.jsonPathLabelControl.Location = new System.Drawing.Point(12, 41);
            this.jsonPathLabelControl.Name = "jsonPathLabelControl";
            this.jsonPathLabelControl.Size = new System.Drawing.Size(26, 13);
            this.jsonPathLabelControl.TabIndex = 4;
            this.jsonPathLabelControl.Text = "Path:";
            // 
            // openSimpleButton
            // 
            this.openSimpleButton.Location = new System.Drawing.Point(603, 12);
            this.openSimpleButton.Name = "openSimpleButton";
            this.openSimpleButton.Size = new System.Drawing.Size(21, 20);
            this.openSimpleButton.TabIndex = 5;
            this.openSimpleButton.Text = "...";
            this.openSimpleButton.Click += new System.EventHandler(this.openSimpleButton_Click);
            // 
            // JsonConnectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 100);
            this.Controls.Add(this.openSimpleButton);
            this.Controls.Add(this.jsonPathLabelControl);
            this.Controls.Add(this.jsonPathTextEdit);
            this.Controls.Add(this.jsonUriLabelControl);
            this.Controls.Add(this.jsonUriTextEdit);
            this.Name = "JsonConnectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Json Connector Form";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.jsonUriTextEdit, 0);
            this.Controls.SetChildIndex(this.jsonUriLabelControl, 0);
            this.Controls.SetChildIndex(this.jsonPathTextEdit, 0);
            this.Controls.SetChildIndex(this.jsonPathLabelControl, 0);
            this.Controls.SetChildIndex(this.openSimpleButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jsonUriTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jsonPathTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit jsonUriTextEdit;
        private DevExpress.XtraEditors.LabelControl jsonUriLabelControl;
        private DevExpress.XtraEditors.TextEdit jsonPathTextEdit;
        private DevExpress.XtraEditors.LabelControl jsonPathLabelControl;
        private DevExpress.XtraEditors.SimpleButton openSimpleButton;
    }
}
