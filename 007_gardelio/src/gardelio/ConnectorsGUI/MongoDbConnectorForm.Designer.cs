namespace gardelio.ConnectorsGUI
{
    partial class MongoDbConnectorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MongoDbConnectorForm));
            this.serverTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.serverLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.portLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            // 
            // ok_SimpleButton
            // 
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // serverTextEdit
            // 
            resources.ApplyResources(this.serverTextEdit, "serverTextEdit");
            this.serverTextEdit.Name = "serverTextEdit";
            this.serverTextEdit.Properties.AccessibleDescription = resources.GetString("serverTextEdit.Properties.AccessibleDescription");
            this.serverTextEdit.Properties.AccessibleName = resources.GetString("serverTextEdit.Properties.AccessibleName");
            this.serverTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("serverTextEdit.Properties.AutoHeight")));
            this.serverTextEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("serverTextEdit.Properties.Mask.AutoComplete")));
            this.serverTextEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("serverTextEdit.Properties.Mask.BeepOnError")));
            this.serverTextEdit.Properties.Mask.EditMask = resources.GetString("serverTextEdit.Properties.Mask.EditMask");
            this.serverTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("serverTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.serverTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("serverTextEdit.Properties.Mask.MaskType")));
            this.serverTextEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("serverTextEdit.Properties.Mask.PlaceHolder")));
            this.serverTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("serverTextEdit.Properties.Mask.SaveLiteral")));
            this.serverTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("serverTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.serverTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("serverTextEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.serverTextEdit.Properties.NullValuePrompt = resources.GetString("serverTextEdit.Properties.NullValuePrompt");
            this.serverTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("serverTextEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // portTextEdit
            // 
            resources.ApplyResources(this.portTextEdit, "portTextEdit");
            this.portTextEdit.Name = "portTextEdit";
            this.portTextEdit.Properties.AccessibleDescription = resources.GetString("portTextEdit.Properties.AccessibleDescription");
            this.portTextEdit.Properties.AccessibleName = resources.GetString("portTextEdit.Properties.AccessibleName");
            this.portTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("portTextEdit.Properties.AutoHeight")));
            this.portTextEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("portTextEdit.Properties.Mask.AutoComplete")));
            this.portTextEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("portTextEdit.Properties.Mask.BeepOnError")));
            this.portTextEdit.Properties.Mask.EditMask = resources.GetString("portTextEdit.Properties.Mask.EditMask");
            this.portTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("portTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.portTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("portTextEdit.Properties.Mask.MaskType")));
            this.portTextEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("portTextEdit.Properties.Mask.PlaceHolder")));
            this.portTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("portTextEdit.Properties.Mask.SaveLiteral")));
            this.portTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("portTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.portTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("portTextEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.portTextEdit.Properties.NullValuePrompt = resources.GetString("portTextEdit.Properties.NullValuePrompt");
            this.portTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("portTextEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // databaseTextEdit
            // 
            resources.ApplyResources(this.databaseTextEdit, "databaseTextEdit");
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Properties.AccessibleDescription = resources.GetString("databaseTextEdit.Properties.AccessibleDescription");
            this.databaseTextEdit.Properties.AccessibleName = resources.GetString("databaseTextEdit.Properties.AccessibleName");
            this.databaseTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("databaseTextEdit.Properties.AutoHeight")));
            this.databaseTextEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("databaseTextEdit.Properties.Mask.AutoComplete")));
            this.databaseTextEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("databaseTextEdit.Properties.Mask.BeepOnError")));
            this.databaseTextEdit.Properties.Mask.EditMask = resources.GetString("databaseTextEdit.Properties.Mask.EditMask");
            this.databaseTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("databaseTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.databaseTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("databaseTextEdit.Properties.Mask.MaskType")));
            this.databaseTextEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("databaseTextEdit.Properties.Mask.PlaceHolder")));
            this.databaseTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("databaseTextEdit.Properties.Mask.SaveLiteral")));
            this.databaseTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("databaseTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.databaseTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("databaseTextEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.databaseTextEdit.Properties.NullValuePrompt = resources.GetString("databaseTextEdit.Properties.NullValuePrompt");
            this.databaseTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("databaseTextEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // serverLabelControl
            // 
            resources.ApplyResources(this.serverLabelControl, "serverLabelControl");
            this.serverLabelControl.Name = "serverLabelControl";
            // 
            // portLabelControl
            // 
            resources.ApplyResources(this.portLabelControl, "portLabelControl");
            this.portLabelControl.Name = "portLabelControl";
            // 
            // databaseLabelControl
            // 
            resources.ApplyResources(this.databaseLabelControl, "databaseLabelControl");
            this.databaseLabelControl.Name = "databaseLabelControl";
            // 
            // testConnectionSimpleButton
            // 
            resources.ApplyResources(this.testConnectionSimpleButton, "testConnectionSimpleButton");
            this.testConnectionSimpleButton.Name = "testConnectionSimpleButton";
            this.testConnectionSimpleButton.Click += new System.EventHandler(this.testConnectionSimpleButton_Click);
            // 
            // MongoDbConnectorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.testConnectionSimpleButton);
            this.Controls.Add(this.databaseLabelControl);
            this.Controls.Add(this.portLabelControl);
            this.Controls.Add(this.serverLabelControl);
            this.Controls.Add(this.databaseTextEdit);
            this.Controls.Add(this.portTextEdit);
            this.Controls.Add(this.serverTextEdit);
            this.Name = "MongoDbConnectorForm";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.serverTextEdit, 0);
            this.Controls.SetChildIndex(this.portTextEdit, 0);
            this.Controls.SetChildIndex(this.databaseTextEdit, 0);
            this.Controls.SetChildIndex(this.serverLabelControl, 0);
            this.Controls.SetChildIndex(this.portLabelControl, 0);
            this.Controls.SetChildIndex(this.databaseLabelControl, 0);
            this.Controls.SetChildIndex(this.testConnectionSimpleButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit serverTextEdit;
        private DevExpress.XtraEditors.TextEdit portTextEdit;
        private DevExpress.XtraEditors.TextEdit databaseTextEdit;
        private DevExpress.XtraEditors.LabelControl serverLabelControl;
        private DevExpress.XtraEditors.LabelControl portLabelControl;
        private DevExpress.XtraEditors.LabelControl databaseLabelControl;
        private DevExpress.XtraEditors.SimpleButton testConnectionSimpleButton;
    }
}
