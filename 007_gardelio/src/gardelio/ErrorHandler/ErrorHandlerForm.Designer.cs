using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace gardelio.ErrorHandler
{
    partial class ErrorHandlerForm : XtraForm
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorHandlerForm));
            this.controlPanel = new DevExpress.XtraEditors.PanelControl();
            this.openErrorFolderButton = new DevExpress.XtraEditors.SimpleButton();
            this.fontStyleController = new DevExpress.XtraEditors.StyleController(this.components);
            this.ignoreButton = new DevExpress.XtraEditors.SimpleButton();
            this.retryButton = new DevExpress.XtraEditors.SimpleButton();
            this.abortButton = new DevExpress.XtraEditors.SimpleButton();
            this.infoLabel = new DevExpress.XtraEditors.LabelControl();
            this.infoPanel = new DevExpress.XtraEditors.PanelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorFormCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.mailLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.privacyPolicyLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.footerControl = new DevExpress.XtraEditors.PanelControl();
            this.upperSeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.lowerSeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.controlPanel)).BeginInit();
            this.controlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontStyleController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).BeginInit();
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerControl)).BeginInit();
            this.footerControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlPanel
            // 
            resources.ApplyResources(this.controlPanel, "controlPanel");
            this.controlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.controlPanel.Controls.Add(this.openErrorFolderButton);
            this.controlPanel.Controls.Add(this.ignoreButton);
            this.controlPanel.Controls.Add(this.retryButton);
            this.controlPanel.Controls.Add(this.abortButton);
            this.controlPanel.Name = "controlPanel";
            // 
            // openErrorFolderButton
            // 
            resources.ApplyResources(this.openErrorFolderButton, "openErrorFolderButton");
            this.openErrorFolderButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("openErrorFolderButton.Appearance.FontSizeDelta")));
            this.openErrorFolderButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("openErrorFolderButton.Appearance.FontStyleDelta")));
            this.openErrorFolderButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("openErrorFolderButton.Appearance.GradientMode")));
            this.openErrorFolderButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("openErrorFolderButton.Appearance.Image")));
            this.openErrorFolderButton.Appearance.Options.UseTextOptions = true;
            this.openErrorFolderButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.openErrorFolderButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.openErrorFolderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("openErrorFolderButton.ImageOptions.Image")));
            this.openErrorFolderButton.Name = "openErrorFolderButton";
            this.openErrorFolderButton.StyleController = this.fontStyleController;
            this.openErrorFolderButton.Click += new System.EventHandler(this.openFolderSimpleButton_Click);
            // 
            // fontStyleController
            // 
            this.fontStyleController.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fontStyleController.Appearance.Font")));
            this.fontStyleController.Appearance.FontSizeDelta = ((int)(resources.GetObject("fontStyleController.Appearance.FontSizeDelta")));
            this.fontStyleController.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("fontStyleController.Appearance.FontStyleDelta")));
            this.fontStyleController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("fontStyleController.Appearance.ForeColor")));
            this.fontStyleController.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("fontStyleController.Appearance.GradientMode")));
            this.fontStyleController.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("fontStyleController.Appearance.Image")));
            this.fontStyleController.Appearance.Options.UseFont = true;
            this.fontStyleController.Appearance.Options.UseForeColor = true;
            this.fontStyleController.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // ignoreButton
            // 
            resources.ApplyResources(this.ignoreButton, "ignoreButton");
            this.ignoreButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ignoreButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ignoreButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ignoreButton.ImageOptions.Image")));
            this.ignoreButton.Name = "ignoreButton";
            this.ignoreButton.StyleController = this.fontStyleController;
            this.ignoreButton.Click += new System.EventHandler(this.ignoreSimpleButton_Click);
            // 
            // retryButton
            // 
            resources.ApplyResources(this.retryButton, "retryButton");
            this.retryButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.retryButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("retryButton.ImageOptions.Image")));
            this.retryButton.Name = "retryButton";
            this.retryButton.StyleController = this.fontStyleController;
            this.retryButton.Click += new System.EventHandler(this.retrySimpleButton_Click);
            // 
            // abortButton
            // 
            resources.ApplyResources(this.abortButton, "abortButton");
            this.abortButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.abortButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("abortButton.ImageOptions.Image")));
            this.abortButton.Name = "abortButton";
            this.abortButton.StyleController = this.fontStyleController;
            this.abortButton.Click += new System.EventHandler(this.abortSimpleButton_Click);
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, "infoLabel");
            this.infoLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("infoLabel.Appearance.Font")));
            this.infoLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("infoLabel.Appearance.FontSizeDelta")));
            this.infoLabel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("infoLabel.Appearance.FontStyleDelta")));
            this.infoLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("infoLabel.Appearance.ForeColor")));
            this.infoLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("infoLabel.Appearance.GradientMode")));
            this.infoLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("infoLabel.Appearance.Image")));
            this.infoLabel.Appearance.Options.UseFont = true;
            this.infoLabel.Appearance.Options.UseForeColor = true;
            this.infoLabel.Appearance.Options.UseImage = true;
            this.infoLabel.Appearance.Options.UseTextOptions = true;
            this.infoLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.infoLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.infoLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.infoLabel.IndentBetweenImageAndText = 10;
            this.infoLabel.Name = "infoLabel";
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.infoPanel.Controls.Add(this.infoLabel);
            this.infoPanel.Name = "infoPanel";
            // 
            // headerPanel
            // 
            resources.ApplyResources(this.headerPanel, "headerPanel");
            this.headerPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerPanel.Appearance.BackColor")));
            this.headerPanel.Appearance.FontSizeDelta = ((int)(resources.GetObject("headerPanel.Appearance.FontSizeDelta")));
            this.headerPanel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("headerPanel.Appearance.FontStyleDelta")));
            this.headerPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("headerPanel.Appearance.GradientMode")));
            this.headerPanel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("headerPanel.Appearance.Image")));
            this.headerPanel.Appearance.Options.UseBackColor = true;
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.closeButton);
            this.headerPanel.Controls.Add(this.errorFormCaptionLabel);
            this.headerPanel.Name = "headerPanel";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.ImageOptions.Image")));
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // errorFormCaptionLabel
            // 
            resources.ApplyResources(this.errorFormCaptionLabel, "errorFormCaptionLabel");
            this.errorFormCaptionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("errorFormCaptionLabel.Appearance.Font")));
            this.errorFormCaptionLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("errorFormCaptionLabel.Appearance.FontSizeDelta")));
            this.errorFormCaptionLabel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("errorFormCaptionLabel.Appearance.FontStyleDelta")));
            this.errorFormCaptionLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("errorFormCaptionLabel.Appearance.ForeColor")));
            this.errorFormCaptionLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("errorFormCaptionLabel.Appearance.GradientMode")));
            this.errorFormCaptionLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("errorFormCaptionLabel.Appearance.Image")));
            this.errorFormCaptionLabel.Appearance.Options.UseFont = true;
            this.errorFormCaptionLabel.Appearance.Options.UseForeColor = true;
            this.errorFormCaptionLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.errorFormCaptionLabel.Name = "errorFormCaptionLabel";
            // 
            // mailLinkLabel
            // 
            resources.ApplyResources(this.mailLinkLabel, "mailLinkLabel");
            this.mailLinkLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("mailLinkLabel.Appearance.Font")));
            this.mailLinkLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("mailLinkLabel.Appearance.FontSizeDelta")));
            this.mailLinkLabel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mailLinkLabel.Appearance.FontStyleDelta")));
            this.mailLinkLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mailLinkLabel.Appearance.GradientMode")));
            this.mailLinkLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("mailLinkLabel.Appearance.Image")));
            this.mailLinkLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mailLinkLabel.Appearance.Options.UseFont = true;
            this.mailLinkLabel.Appearance.Options.UseImage = true;
            this.mailLinkLabel.Appearance.Options.UseImageAlign = true;
            this.mailLinkLabel.Appearance.Options.UseTextOptions = true;
            this.mailLinkLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mailLinkLabel.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("mailLinkLabel.AppearanceDisabled.FontSizeDelta")));
            this.mailLinkLabel.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mailLinkLabel.AppearanceDisabled.FontStyleDelta")));
            this.mailLinkLabel.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mailLinkLabel.AppearanceDisabled.GradientMode")));
            this.mailLinkLabel.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("mailLinkLabel.AppearanceDisabled.Image")));
            this.mailLinkLabel.AppearanceHovered.FontSizeDelta = ((int)(resources.GetObject("mailLinkLabel.AppearanceHovered.FontSizeDelta")));
            this.mailLinkLabel.AppearanceHovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mailLinkLabel.AppearanceHovered.FontStyleDelta")));
            this.mailLinkLabel.AppearanceHovered.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mailLinkLabel.AppearanceHovered.GradientMode")));
            this.mailLinkLabel.AppearanceHovered.Image = ((System.Drawing.Image)(resources.GetObject("mailLinkLabel.AppearanceHovered.Image")));
            this.mailLinkLabel.AppearancePressed.FontSizeDelta = ((int)(resources.GetObject("mailLinkLabel.AppearancePressed.FontSizeDelta")));
            this.mailLinkLabel.AppearancePressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mailLinkLabel.AppearancePressed.FontStyleDelta")));
            this.mailLinkLabel.AppearancePressed.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mailLinkLabel.AppearancePressed.GradientMode")));
            this.mailLinkLabel.AppearancePressed.Image = ((System.Drawing.Image)(resources.GetObject("mailLinkLabel.AppearancePressed.Image")));
            this.mailLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mailLinkLabel.IndentBetweenImageAndText = 15;
            this.mailLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.mailLinkLabel.Name = "mailLinkLabel";
            this.mailLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.mailLinkLabel_HyperlinkClick);
            // 
            // privacyPolicyLinkLabel
            // 
            resources.ApplyResources(this.privacyPolicyLinkLabel, "privacyPolicyLinkLabel");
            this.privacyPolicyLinkLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("privacyPolicyLinkLabel.Appearance.Font")));
            this.privacyPolicyLinkLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("privacyPolicyLinkLabel.Appearance.FontSizeDelta")));
            this.privacyPolicyLinkLabel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("privacyPolicyLinkLabel.Appearance.FontStyleDelta")));
            this.privacyPolicyLinkLabel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("privacyPolicyLinkLabel.Appearance.GradientMode")));
            this.privacyPolicyLinkLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("privacyPolicyLinkLabel.Appearance.Image")));
            this.privacyPolicyLinkLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.privacyPolicyLinkLabel.Appearance.Options.UseFont = true;
            this.privacyPolicyLinkLabel.Appearance.Options.UseImage = true;
            this.privacyPolicyLinkLabel.Appearance.Options.UseImageAlign = true;
            this.privacyPolicyLinkLabel.Appearance.Options.UseTextOptions = true;
            this.privacyPolicyLinkLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.privacyPolicyLinkLabel.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("privacyPolicyLinkLabel.AppearanceDisabled.FontSizeDelta")));
            this.privacyPolicyLinkLabel.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("privacyPolicyLinkLabel.AppearanceDisabled.FontStyleDelta")));
            this.privacyPolicyLinkLabel.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("privacyPolicyLinkLabel.AppearanceDisabled.GradientMode")));
            this.privacyPolicyLinkLabel.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("privacyPolicyLinkLabel.AppearanceDisabled.Image")));
            this.privacyPolicyLinkLabel.AppearanceHovered.FontSizeDelta = ((int)(resources.GetObject("privacyPolicyLinkLabel.AppearanceHovered.FontSizeDelta")));
            this.privacyPolicyLinkLabel.AppearanceHovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("privacyPolicyLinkLabel.AppearanceHovered.FontStyleDelta")));
            this.privacyPolicyLinkLabel.AppearanceHovered.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("privacyPolicyLinkLabel.AppearanceHovered.GradientMode")));
            this.privacyPolicyLinkLabel.AppearanceHovered.Image = ((System.Drawing.Image)(resources.GetObject("privacyPolicyLinkLabel.AppearanceHovered.Image")));
            this.privacyPolicyLinkLabel.AppearancePressed.FontSizeDelta = ((int)(resources.GetObject("privacyPolicyLinkLabel.AppearancePressed.FontSizeDelta")));
            this.privacyPolicyLinkLabel.AppearancePressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("privacyPolicyLinkLabel.AppearancePressed.FontStyleDelta")));
            this.privacyPolicyLinkLabel.AppearancePressed.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("privacyPolicyLinkLabel.AppearancePressed.GradientMode")));
            this.privacyPolicyLinkLabel.AppearancePressed.Image = ((System.Drawing.Image)(resources.GetObject("privacyPolicyLinkLabel.AppearancePressed.Image")));
            this.privacyPolicyLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.privacyPolicyLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.privacyPolicyLinkLabel.Name = "privacyPolicyLinkLabel";
            this.privacyPolicyLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.privacyPolicyLinkLabel_HyperlinkClick);
            // 
            // footerControl
            // 
            resources.ApplyResources(this.footerControl, "footerControl");
            this.footerControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.footerControl.Controls.Add(this.privacyPolicyLinkLabel);
            this.footerControl.Controls.Add(this.mailLinkLabel);
            this.footerControl.Name = "footerControl";
            // 
            // upperSeparatorLabel
            // 
            resources.ApplyResources(this.upperSeparatorLabel, "upperSeparatorLabel");
            this.upperSeparatorLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.upperSeparatorLabel.Name = "upperSeparatorLabel";
            // 
            // lowerSeparatorLabel
            // 
            resources.ApplyResources(this.lowerSeparatorLabel, "lowerSeparatorLabel");
            this.lowerSeparatorLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lowerSeparatorLabel.Name = "lowerSeparatorLabel";
            // 
            // ErrorHandlerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.lowerSeparatorLabel);
            this.Controls.Add(this.footerControl);
            this.Controls.Add(this.upperSeparatorLabel);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ErrorHandlerForm";
            ((System.ComponentModel.ISupportInitialize)(this.controlPanel)).EndInit();
            this.controlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fontStyleController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).EndInit();
            this.infoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerControl)).EndInit();
            this.footerControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl controlPanel;
        private SimpleButton ignoreButton;
        private SimpleButton retryButton;
        private SimpleButton abortButton;
        private LabelControl infoLabel;
        private DevExpress.XtraEditors.SimpleButton openErrorFolderButton;
        private DevExpress.XtraEditors.StyleController fontStyleController;
        private PanelControl infoPanel;
        private PanelControl headerPanel;
        private HyperlinkLabelControl mailLinkLabel;
        private HyperlinkLabelControl privacyPolicyLinkLabel;
        private LabelControl errorFormCaptionLabel;
        private PanelControl footerControl;
        private SimpleButton closeButton;
        private LabelControl upperSeparatorLabel;
        private LabelControl lowerSeparatorLabel;
    }
}
