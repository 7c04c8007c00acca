namespace gardelio.ConnectorsGUI
{
    partial class CsvDelimiterSettingsDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvDelimiterSettingsDialog));
			this.delimiterTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.tabSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.crSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.lfSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.quoteSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.doubleQuoteSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.clearSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.previewLabelControl = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
			this.okCancelPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).BeginInit();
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
			// delimiterTextEdit
			// 
			resources.ApplyResources(this.delimiterTextEdit, "delimiterTextEdit");
			this.delimiterTextEdit.Name = "delimiterTextEdit";
			this.delimiterTextEdit.Properties.AccessibleDescription = resources.GetString("delimiterTextEdit.Properties.AccessibleDescription");
			this.delimiterTextEdit.Properties.AccessibleName = resources.GetString("delimiterTextEdit.Properties.AccessibleName");
			this.delimiterTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("delimiterTextEdit.Properties.AutoHeight")));
			this.delimiterTextEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("delimiterTextEdit.Properties.Mask.AutoComplete")));
			this.delimiterTextEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("delimiterTextEdit.Properties.Mask.BeepOnError")));
			this.delimiterTextEdit.Properties.Mask.EditMask = resources.GetString("delimiterTextEdit.Properties.Mask.EditMask");
			this.delimiterTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("delimiterTextEdit.Properties.Mask.IgnoreMaskBlank")));
			this.delimiterTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("delimiterTextEdit.Properties.Mask.MaskType")));
			this.delimiterTextEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("delimiterTextEdit.Properties.Mask.PlaceHolder")));
			this.delimiterTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("delimiterTextEdit.Properties.Mask.SaveLiteral")));
			this.delimiterTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("delimiterTextEdit.Properties.Mask.ShowPlaceHolders")));
			this.delimiterTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("delimiterTextEdit.Properties.Mask.UseMaskAsDisplayFormat")));
			this.delimiterTextEdit.Properties.NullValuePrompt = resources.GetString("delimiterTextEdit.Properties.NullValuePrompt");
			this.delimiterTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("delimiterTextEdit.Properties.NullValuePromptShowForEmptyValue")));
			this.delimiterTextEdit.TextChanged += new System.EventHandler(this.delimiterTextEdit_TextChanged);
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// tabSimpleButton
			// 
			resources.ApplyResources(this.tabSimpleButton, "tabSimpleButton");
			this.tabSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.tabSimpleButton.Name = "tabSimpleButton";
			this.tabSimpleButton.Tag = "0";
			this.tabSimpleButton.Click += new System.EventHandler(this.AddSpecialSymbolButtonClick);
			// 
			// crSimpleButton
			// 
			resources.ApplyResources(this.crSimpleButton, "crSimpleButton");
			this.crSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.crSimpleButton.Name = "crSimpleButton";
			this.crSimpleButton.Tag = "1";
			this.crSimpleButton.Click += new System.EventHandler(this.AddSpecialSymbolButtonClick);
			// 
			// lfSimpleButton
			// 
			resources.ApplyResources(this.lfSimpleButton, "lfSimpleButton");
			this.lfSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.lfSimpleButton.Name = "lfSimpleButton";
			this.lfSimpleButton.Tag = "2";
			this.lfSimpleButton.Click += new System.EventHandler(this.AddSpecialSymbolButtonClick);
			// 
			// quoteSimpleButton
			// 
			resources.ApplyResources(this.quoteSimpleButton, "quoteSimpleButton");
			this.quoteSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.quoteSimpleButton.Name = "quoteSimpleButton";
			this.quoteSimpleButton.Tag = "3";
			this.quoteSimpleButton.Click += new System.EventHandler(this.AddSpecialSymbolButtonClick);
			// 
			// doubleQuoteSimpleButton
			// 
			resources.ApplyResources(this.doubleQuoteSimpleButton, "doubleQuoteSimpleButton");
			this.doubleQuoteSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.doubleQuoteSimpleButton.Name = "doubleQuoteSimpleButton";
			this.doubleQuoteSimpleButton.Tag = "4";
			this.doubleQuoteSimpleButton.Click += new System.EventHandler(this.AddSpecialSymbolButtonClick);
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// clearSimpleButton
			// 
			resources.ApplyResources(this.clearSimpleButton, "clearSimpleButton");
			this.clearSimpleButton.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.clearSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.clearSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("clearSimpleButton.ImageOptions.Image")));
			this.clearSimpleButton.Name = "clearSimpleButton";
			this.clearSimpleButton.Click += new System.EventHandler(this.clearSimpleButton_Click);
			// 
			// previewLabelControl
			// 
			resources.ApplyResources(this.previewLabelControl, "previewLabelControl");
			this.previewLabelControl.AllowHtmlString = true;
			this.previewLabelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.previewLabelControl.Name = "previewLabelControl";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.previewLabelControl);
			this.Controls.Add(this.clearSimpleButton);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.doubleQuoteSimpleButton);
			this.Controls.Add(this.quoteSimpleButton);
			this.Controls.Add(this.lfSimpleButton);
			this.Controls.Add(this.crSimpleButton);
			this.Controls.Add(this.tabSimpleButton);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.delimiterTextEdit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CsvDelimiterSettingsDialog";
			this.ShowIcon = false;
			this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
			this.Controls.SetChildIndex(this.delimiterTextEdit, 0);
			this.Controls.SetChildIndex(this.labelControl1, 0);
			this.Controls.SetChildIndex(this.tabSimpleButton, 0);
			this.Controls.SetChildIndex(this.crSimpleButton, 0);
			this.Controls.SetChildIndex(this.lfSimpleButton, 0);
			this.Controls.SetChildIndex(this.quoteSimpleButton, 0);
			this.Controls.SetChildIndex(this.doubleQuoteSimpleButton, 0);
			this.Controls.SetChildIndex(this.labelControl2, 0);
			this.Controls.SetChildIndex(this.clearSimpleButton, 0);
			this.Controls.SetChildIndex(this.previewLabelControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
			this.okCancelPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit delimiterTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton tabSimpleButton;
        private DevExpress.XtraEditors.SimpleButton crSimpleButton;
        private DevExpress.XtraEditors.SimpleButton lfSimpleButton;
        private DevExpress.XtraEditors.SimpleButton quoteSimpleButton;
        private DevExpress.XtraEditors.SimpleButton doubleQuoteSimpleButton;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton clearSimpleButton;
        private DevExpress.XtraEditors.LabelControl previewLabelControl;
    }
}
