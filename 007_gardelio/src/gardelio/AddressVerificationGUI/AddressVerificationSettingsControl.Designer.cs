using DevExpress.XtraGrid.Columns;

namespace gardelio.AddressVerificationGUI {
	partial class AddressVerificationSettingsControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressVerificationSettingsControl));
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(TransformationWaitForm), true, true, typeof(System.Windows.Forms.UserControl));
            this.topPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.dataExpirationLabel = new DevExpress.XtraEditors.LabelControl();
            this.infoStyleController = new DevExpress.XtraEditors.StyleController(this.components);
            this.cassVersionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cassFilesVersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.headerStyleController = new DevExpress.XtraEditors.StyleController(this.components);
            this.releaseDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.releaseDateLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.dataExpirationDaysLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.itemsSelectionControl = new gardelio.DataGUI.ItemsSelector.ItemsSelectionControl();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).BeginInit();
            this.topPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoStyleController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cassVersionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerStyleController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseDateTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.dataExpirationLabel);
            this.topPanelControl.Controls.Add(this.cassVersionTextEdit);
            this.topPanelControl.Controls.Add(this.cassFilesVersionLabel);
            this.topPanelControl.Controls.Add(this.releaseDateTextEdit);
            this.topPanelControl.Controls.Add(this.releaseDateLabelControl);
            this.topPanelControl.Controls.Add(this.dataExpirationDaysLabelControl);
            resources.ApplyResources(this.topPanelControl, "topPanelControl");
            this.topPanelControl.Name = "topPanelControl";
            // 
            // dataExpirationLabel
            // 
            resources.ApplyResources(this.dataExpirationLabel, "dataExpirationLabel");
            this.dataExpirationLabel.Name = "dataExpirationLabel";
            this.dataExpirationLabel.StyleController = this.infoStyleController;
            // 
            // infoStyleController
            // 
            this.infoStyleController.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("infoStyleController.Appearance.Font")));
            this.infoStyleController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("infoStyleController.Appearance.ForeColor")));
            this.infoStyleController.Appearance.Options.UseFont = true;
            this.infoStyleController.Appearance.Options.UseForeColor = true;
            // 
            // cassVersionTextEdit
            // 
            resources.ApplyResources(this.cassVersionTextEdit, "cassVersionTextEdit");
            this.cassVersionTextEdit.Name = "cassVersionTextEdit";
            this.cassVersionTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cassVersionTextEdit.Properties.ReadOnly = true;
            this.cassVersionTextEdit.StyleController = this.infoStyleController;
            // 
            // cassFilesVersionLabel
            // 
            resources.ApplyResources(this.cassFilesVersionLabel, "cassFilesVersionLabel");
            this.cassFilesVersionLabel.Name = "cassFilesVersionLabel";
            this.cassFilesVersionLabel.StyleController = this.headerStyleController;
            // 
            // headerStyleController
            // 
            this.headerStyleController.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("headerStyleController.Appearance.Font")));
            this.headerStyleController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("headerStyleController.Appearance.ForeColor")));
            this.headerStyleController.Appearance.Options.UseFont = true;
            this.headerStyleController.Appearance.Options.UseForeColor = true;
            // 
            // releaseDateTextEdit
            // 
            resources.ApplyResources(this.releaseDateTextEdit, "releaseDateTextEdit");
            this.releaseDateTextEdit.Name = "releaseDateTextEdit";
            this.releaseDateTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.releaseDateTextEdit.Properties.ReadOnly = true;
            this.releaseDateTextEdit.StyleController = this.infoStyleController;
            // 
            // releaseDateLabelControl
            // 
            resources.ApplyResources(this.releaseDateLabelControl, "releaseDateLabelControl");
            this.releaseDateLabelControl.Name = "releaseDateLabelControl";
            this.releaseDateLabelControl.StyleController = this.headerStyleController;
            // 
            // dataExpirationDaysLabelControl
            // 
            resources.ApplyResources(this.dataExpirationDaysLabelControl, "dataExpirationDaysLabelControl");
            this.dataExpirationDaysLabelControl.Name = "dataExpirationDaysLabelControl";
            this.dataExpirationDaysLabelControl.StyleController = this.headerStyleController;
            // 
            // itemsSelectionControl
            // 
            resources.ApplyResources(this.itemsSelectionControl, "itemsSelectionControl");
            this.itemsSelectionControl.Name = "itemsSelectionControl";
            // 
            // AddressVerificationSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.itemsSelectionControl);
            this.Controls.Add(this.topPanelControl);
            this.Name = "AddressVerificationSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).EndInit();
            this.topPanelControl.ResumeLayout(false);
            this.topPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoStyleController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cassVersionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerStyleController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseDateTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

		}
        private DevExpress.XtraEditors.PanelControl topPanelControl;
        private DevExpress.XtraEditors.TextEdit releaseDateTextEdit;
        private DevExpress.XtraEditors.LabelControl releaseDateLabelControl;
        private DevExpress.XtraEditors.LabelControl cassFilesVersionLabel;
        private DevExpress.XtraEditors.TextEdit cassVersionTextEdit;
        private DataGUI.ItemsSelector.ItemsSelectionControl itemsSelectionControl;
        private DevExpress.XtraEditors.LabelControl dataExpirationLabel;
        private DevExpress.XtraEditors.LabelControl dataExpirationDaysLabelControl;
        private DevExpress.XtraEditors.StyleController headerStyleController;
        private DevExpress.XtraEditors.StyleController infoStyleController;
    }

    public class TransformationWaitForm : DevExpress.XtraWaitForm.WaitForm {
		private System.ComponentModel.IContainer components = null;

		public TransformationWaitForm() {
            InitializeComponent();
			progressPanel1.AutoHeight = true;
		}

		private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		public override void SetCaption(string caption) {
			base.SetCaption(caption);
			this.progressPanel1.Caption = caption;
		}
		public override void SetDescription(string description) {
			base.SetDescription(description);
			this.progressPanel1.Description = description;
		}
		public override void ProcessCommand(System.Enum cmd, object arg) {
			base.ProcessCommand(cmd, arg);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformationWaitForm));
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            resources.ApplyResources(this.progressPanel1, "progressPanel1");
            this.progressPanel1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("progressPanel1.Appearance.BackColor")));
            this.progressPanel1.Appearance.FontSizeDelta = ((int)(resources.GetObject("progressPanel1.Appearance.FontSizeDelta")));
            this.progressPanel1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressPanel1.Appearance.FontStyleDelta")));
            this.progressPanel1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressPanel1.Appearance.GradientMode")));
            this.progressPanel1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressPanel1.Appearance.Image")));
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            this.progressPanel1.AppearanceCaption.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta")));
            this.progressPanel1.AppearanceCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta")));
            this.progressPanel1.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode")));
            this.progressPanel1.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            this.progressPanel1.AppearanceDescription.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta1")));
            this.progressPanel1.AppearanceDescription.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta1")));
            this.progressPanel1.AppearanceDescription.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode1")));
            this.progressPanel1.AppearanceDescription.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Options.UseTextOptions = true;
            this.progressPanel1.AppearanceDescription.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.progressPanel1.BarAnimationElementThickness = 2;
            this.progressPanel1.ImageHorzOffset = 20;
            this.progressPanel1.Name = "progressPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.progressPanel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TransformationWaitForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "TransformationWaitForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
