namespace gardelio.ConnectorsGUI.CDataConnectors.CRM
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;

    using DevExpress.XtraEditors.Repository;
    using DevExpress.Utils;

    public class CRMConfirmExportForm : gardelio.Forms.OkCancelForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private LabelControl labelControl1;
        private PictureBox safetyPictureBox;
        private TextEdit confirmExportTextEdit;
        private LabelControl labelControl2;
        private LabelControl labelControl3;

        /// <summary>
        /// This user has passed the confirmation
        /// </summary>
        public bool Confirmed
        {
            get
            {
                string confirmationKey = Properties.Resources.ImportConfirmationText;
                return confirmExportTextEdit.Text.Trim().Equals(confirmationKey, System.StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Initialize CRMConfirmExportForm 
        /// </summary>
        public CRMConfirmExportForm()
        {
            InitializeComponent();
            confirmExportTextEdit.Select();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CRMConfirmExportForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.safetyPictureBox = new System.Windows.Forms.PictureBox();
            this.confirmExportTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.safetyPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmExportTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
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
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // safetyPictureBox
            // 
            resources.ApplyResources(this.safetyPictureBox, "safetyPictureBox");
            this.safetyPictureBox.Name = "safetyPictureBox";
            this.safetyPictureBox.TabStop = false;
            // 
            // confirmExportTextEdit
            // 
            resources.ApplyResources(this.confirmExportTextEdit, "confirmExportTextEdit");
            this.confirmExportTextEdit.Name = "confirmExportTextEdit";
            this.confirmExportTextEdit.Properties.AccessibleDescription = resources.GetString("confirmExportTextEdit.Properties.AccessibleDescription");
            this.confirmExportTextEdit.Properties.AccessibleName = resources.GetString("confirmExportTextEdit.Properties.AccessibleName");
            this.confirmExportTextEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("confirmExportTextEdit.Properties.Appearance.Font")));
            this.confirmExportTextEdit.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("confirmExportTextEdit.Properties.Appearance.FontSizeDelta")));
            this.confirmExportTextEdit.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("confirmExportTextEdit.Properties.Appearance.FontStyleDelta")));
            this.confirmExportTextEdit.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("confirmExportTextEdit.Properties.Appearance.GradientMode")));
            this.confirmExportTextEdit.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("confirmExportTextEdit.Properties.Appearance.Image")));
            this.confirmExportTextEdit.Properties.Appearance.Options.UseFont = true;
            this.confirmExportTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.AutoHeight")));
            this.confirmExportTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.confirmExportTextEdit.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("confirmExportTextEdit.Properties.Mask.AutoComplete")));
            this.confirmExportTextEdit.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.Mask.BeepOnError")));
            this.confirmExportTextEdit.Properties.Mask.EditMask = resources.GetString("confirmExportTextEdit.Properties.Mask.EditMask");
            this.confirmExportTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.confirmExportTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("confirmExportTextEdit.Properties.Mask.MaskType")));
            this.confirmExportTextEdit.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("confirmExportTextEdit.Properties.Mask.PlaceHolder")));
            this.confirmExportTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.Mask.SaveLiteral")));
            this.confirmExportTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.confirmExportTextEdit.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.Mask.UseMaskAsDisplayFormat")));
            this.confirmExportTextEdit.Properties.NullValuePrompt = resources.GetString("confirmExportTextEdit.Properties.NullValuePrompt");
            this.confirmExportTextEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("confirmExportTextEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
            this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
            this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
            this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
            this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
            this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl3.Name = "labelControl3";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.confirmExportTextEdit);
            this.Controls.Add(this.safetyPictureBox);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "CRMConfirmExportForm";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.safetyPictureBox, 0);
            this.Controls.SetChildIndex(this.confirmExportTextEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.safetyPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmExportTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
