namespace gardelio.ConnectorsGUI.Salesforce
{
    partial class SfProfileSaveForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SfProfileSaveForm));
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.tokenLabel = new System.Windows.Forms.Label();
            this.tokenTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.profileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.showTokenCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.saveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.isSavedLabel = new System.Windows.Forms.Label();
            this.closeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.showPasswordCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sandboxToggleSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tokenTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showTokenCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPasswordCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sandboxToggleSwitch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Controls.Add(this.closeSimpleButton);
            this.okCancelPanelControl.Controls.Add(this.saveSimpleButton);
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            this.okCancelPanelControl.Controls.SetChildIndex(this.ok_SimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.saveSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.cancelSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.closeSimpleButton, 0);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // userNameTextEdit
            // 
            resources.ApplyResources(this.userNameTextEdit, "userNameTextEdit");
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("userNameTextEdit.Properties.AutoHeight")));
            this.userNameTextEdit.Properties.Mask.EditMask = resources.GetString("userNameTextEdit.Properties.Mask.EditMask");
            this.userNameTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("userNameTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.userNameTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("userNameTextEdit.Properties.Mask.SaveLiteral")));
            this.userNameTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("userNameTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.userNameTextEdit.Properties.NullValuePrompt = resources.GetString("userNameTextEdit.Properties.NullValuePrompt");
            this.userNameTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.textEdit_InvalidValue);
            this.userNameTextEdit.TextChanged += new System.EventHandler(this.SomeSettingChanged);
            this.userNameTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.userNameTextEdit_Validating);
            // 
            // usernameLabel
            // 
            resources.ApplyResources(this.usernameLabel, "usernameLabel");
            this.usernameLabel.Name = "usernameLabel";
            // 
            // tokenLabel
            // 
            resources.ApplyResources(this.tokenLabel, "tokenLabel");
            this.tokenLabel.Name = "tokenLabel";
            // 
            // tokenTextEdit
            // 
            this.tokenTextEdit.AllowDrop = true;
            resources.ApplyResources(this.tokenTextEdit, "tokenTextEdit");
            this.tokenTextEdit.Name = "tokenTextEdit";
            this.tokenTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("tokenTextEdit.Properties.AutoHeight")));
            this.tokenTextEdit.Properties.Mask.EditMask = resources.GetString("tokenTextEdit.Properties.Mask.EditMask");
            this.tokenTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tokenTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.tokenTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tokenTextEdit.Properties.Mask.SaveLiteral")));
            this.tokenTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tokenTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.tokenTextEdit.Properties.NullValuePrompt = resources.GetString("tokenTextEdit.Properties.NullValuePrompt");
            this.tokenTextEdit.Properties.PasswordChar = '●';
            this.tokenTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.textEdit_InvalidValue);
            this.tokenTextEdit.TextChanged += new System.EventHandler(this.SomeSettingChanged);
            this.tokenTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.tokenTextEdit_Validating);
            // 
            // profileNameTextEdit
            // 
            resources.ApplyResources(this.profileNameTextEdit, "profileNameTextEdit");
            this.profileNameTextEdit.Name = "profileNameTextEdit";
            this.profileNameTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("profileNameTextEdit.Properties.AutoHeight")));
            this.profileNameTextEdit.Properties.Mask.EditMask = resources.GetString("profileNameTextEdit.Properties.Mask.EditMask");
            this.profileNameTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.profileNameTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.SaveLiteral")));
            this.profileNameTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.profileNameTextEdit.Properties.NullValuePrompt = resources.GetString("profileNameTextEdit.Properties.NullValuePrompt");
            this.profileNameTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.profileNameTextEdit_InvalidValue);
            this.profileNameTextEdit.TextChanged += new System.EventHandler(this.SomeSettingChanged);
            this.profileNameTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.profileNameTextEdit_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.Name = "passwordLabel";
            // 
            // passwordTextEdit
            // 
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("passwordTextEdit.Properties.AutoHeight")));
            this.passwordTextEdit.Properties.Mask.EditMask = resources.GetString("passwordTextEdit.Properties.Mask.EditMask");
            this.passwordTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("passwordTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.passwordTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("passwordTextEdit.Properties.Mask.SaveLiteral")));
            this.passwordTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("passwordTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.passwordTextEdit.Properties.NullValuePrompt = resources.GetString("passwordTextEdit.Properties.NullValuePrompt");
            this.passwordTextEdit.Properties.PasswordChar = '●';
            this.passwordTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.textEdit_InvalidValue);
            this.passwordTextEdit.TextChanged += new System.EventHandler(this.SomeSettingChanged);
            this.passwordTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.passwordTextEdit_Validating);
            // 
            // showTokenCheckEdit
            // 
            resources.ApplyResources(this.showTokenCheckEdit, "showTokenCheckEdit");
            this.showTokenCheckEdit.Name = "showTokenCheckEdit";
            this.showTokenCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("showTokenCheckEdit.Properties.AutoHeight")));
            this.showTokenCheckEdit.Properties.Caption = resources.GetString("showTokenCheckEdit.Properties.Caption");
            this.showTokenCheckEdit.CheckedChanged += new System.EventHandler(this.showTokenCheckEdit_CheckedChanged);
            // 
            // saveSimpleButton
            // 
            resources.ApplyResources(this.saveSimpleButton, "saveSimpleButton");
            this.saveSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveSimpleButton.ImageOptions.Image")));
            this.saveSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.saveSimpleButton.ImageOptions.ImageToTextIndent = 10;
            this.saveSimpleButton.Name = "saveSimpleButton";
            this.saveSimpleButton.Click += new System.EventHandler(this.saveSimpleButton_Click);
            // 
            // isSavedLabel
            // 
            this.isSavedLabel.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.isSavedLabel, "isSavedLabel");
            this.isSavedLabel.Name = "isSavedLabel";
            // 
            // closeSimpleButton
            // 
            this.closeSimpleButton.CausesValidation = false;
            resources.ApplyResources(this.closeSimpleButton, "closeSimpleButton");
            this.closeSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("closeSimpleButton.ImageOptions.Image")));
            this.closeSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.closeSimpleButton.ImageOptions.ImageToTextIndent = 10;
            this.closeSimpleButton.Name = "closeSimpleButton";
            this.closeSimpleButton.Click += new System.EventHandler(this.closeSimpleButton_Click);
            // 
            // showPasswordCheckEdit
            // 
            resources.ApplyResources(this.showPasswordCheckEdit, "showPasswordCheckEdit");
            this.showPasswordCheckEdit.Name = "showPasswordCheckEdit";
            this.showPasswordCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("showPasswordCheckEdit.Properties.AutoHeight")));
            this.showPasswordCheckEdit.Properties.Caption = resources.GetString("showPasswordCheckEdit.Properties.Caption");
            this.showPasswordCheckEdit.CheckedChanged += new System.EventHandler(this.showPasswordCheckEdit_CheckedChanged);
            // 
            // sandboxToggleSwitch
            // 
            resources.ApplyResources(this.sandboxToggleSwitch, "sandboxToggleSwitch");
            this.sandboxToggleSwitch.Name = "sandboxToggleSwitch";
            this.sandboxToggleSwitch.Properties.OffText = resources.GetString("sandboxToggleSwitch.Properties.OffText");
            this.sandboxToggleSwitch.Properties.OnText = resources.GetString("sandboxToggleSwitch.Properties.OnText");
            this.sandboxToggleSwitch.EditValueChanged += new System.EventHandler(this.SomeSettingChanged);
            // 
            // SfProfileSaveForm
            // 
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("SfProfileSaveForm.Appearance.ForeColor")));
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.sandboxToggleSwitch);
            this.Controls.Add(this.showTokenCheckEdit);
            this.Controls.Add(this.showPasswordCheckEdit);
            this.Controls.Add(this.tokenLabel);
            this.Controls.Add(this.tokenTextEdit);
            this.Controls.Add(this.profileNameTextEdit);
            this.Controls.Add(this.isSavedLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextEdit);
            this.Controls.Add(this.userNameTextEdit);
            this.Controls.Add(this.usernameLabel);
            this.Name = "SfProfileSaveForm";
            this.Shown += new System.EventHandler(this.SfProfileSaveForm_Shown);
            this.Controls.SetChildIndex(this.usernameLabel, 0);
            this.Controls.SetChildIndex(this.userNameTextEdit, 0);
            this.Controls.SetChildIndex(this.passwordTextEdit, 0);
            this.Controls.SetChildIndex(this.passwordLabel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.isSavedLabel, 0);
            this.Controls.SetChildIndex(this.profileNameTextEdit, 0);
            this.Controls.SetChildIndex(this.tokenTextEdit, 0);
            this.Controls.SetChildIndex(this.tokenLabel, 0);
            this.Controls.SetChildIndex(this.showPasswordCheckEdit, 0);
            this.Controls.SetChildIndex(this.showTokenCheckEdit, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.sandboxToggleSwitch, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tokenTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showTokenCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPasswordCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sandboxToggleSwitch.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit userNameTextEdit;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label tokenLabel;
        private DevExpress.XtraEditors.TextEdit tokenTextEdit;
        private DevExpress.XtraEditors.TextEdit profileNameTextEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label passwordLabel;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.CheckEdit showTokenCheckEdit;
        private DevExpress.XtraEditors.SimpleButton saveSimpleButton;
        private System.Windows.Forms.Label isSavedLabel;
        private DevExpress.XtraEditors.SimpleButton closeSimpleButton;
        private DevExpress.XtraEditors.CheckEdit showPasswordCheckEdit;
        private DevExpress.XtraEditors.ToggleSwitch sandboxToggleSwitch;
    }
}
