/*
 * A DevExpress wait form that shows a progress panel with a caption, a description and a cancel
 * button. Calling code passes in an object with the SendObject command. Pressing cancel casts that
 * object to ILocked and sets its IsCanceled flag. Before the designer layout is built, the
 * constructor sets the image on the active skin's SkinLoadingBig element.
 */
using gardelio.ImportSourcesWizard.WaitFormRelated;
using DevExpress.Skins;
using DevExpress.XtraWaitForm;
using System;
using System.Resources;
using System.Windows.Forms;

namespace gardelio.ImportSourcesWizard {
    public class ImportWaitForm : WaitForm {
        public enum WaitFormCommand {
            SendObject
        };

        /// <summary>
        /// Holds the argument of the last SendObject command and stays null until one arrives, so
        /// cancel does nothing before then.
        /// </summary>
        private object _locker = null;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWaitForm.ProgressPanel MainProgressPanel;
        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;
        private DevExpress.XtraEditors.SimpleButton CancelButton;

        public ImportWaitForm() {
            ChangeLoadingPicture();

            InitializeComponent();

            // This runs after InitializeComponent because the panel is null until that call
            // creates it.
            this.MainProgressPanel.AutoHeight = true;
        }

        private void ChangeLoadingPicture() {
            SkinElement element = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel)[CommonSkins.SkinLoadingBig];
            System.Drawing.Image image = (System.Drawing.Image)new ResourceManager(typeof(ImportWaitForm)).GetObject("preloader");
            element.Image.SetImage(image, System.Drawing.Color.Empty);
        }

        public override void SetCaption(string caption) {
            base.SetCaption(caption);
            // The text is copied to the progress panel, which is the control that displays it.
            MainProgressPanel.Caption = caption;
        }

        public override void SetDescription(string description) {
            base.SetDescription(description);
            MainProgressPanel.Description = description;
        }

        public override void ProcessCommand(Enum cmd, object arg) {
            base.ProcessCommand(cmd, arg);
            if (((WaitFormCommand)cmd) == WaitFormCommand.SendObject) {
                _locker = arg;
            }
        }

        /// <summary>
        /// The stored object must implement ILocked or the cast throws; cancel only sets the flag
        /// and does not close the form.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e) {
            if (_locker != null) {
                ((ILocked)_locker).IsCanceled = true;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWaitForm));
            this.MainProgressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.MainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainProgressPanel
            // 
            resources.ApplyResources(this.MainProgressPanel, "MainProgressPanel");
            this.MainProgressPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MainProgressPanel.Appearance.BackColor")));
            this.MainProgressPanel.Appearance.FontSizeDelta = ((int)(resources.GetObject("MainProgressPanel.Appearance.FontSizeDelta")));
            this.MainProgressPanel.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("MainProgressPanel.Appearance.FontStyleDelta")));
            this.MainProgressPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("MainProgressPanel.Appearance.GradientMode")));
            this.MainProgressPanel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("MainProgressPanel.Appearance.Image")));
            this.MainProgressPanel.Appearance.Options.UseBackColor = true;
            this.MainProgressPanel.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            this.MainProgressPanel.AppearanceCaption.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta")));
            this.MainProgressPanel.AppearanceCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta")));
            this.MainProgressPanel.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode")));
            this.MainProgressPanel.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.MainProgressPanel.AppearanceCaption.Options.UseFont = true;
            this.MainProgressPanel.AppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            this.MainProgressPanel.AppearanceDescription.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta1")));
            this.MainProgressPanel.AppearanceDescription.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta1")));
            this.MainProgressPanel.AppearanceDescription.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode1")));
            this.MainProgressPanel.AppearanceDescription.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.MainProgressPanel.AppearanceDescription.Options.UseFont = true;
            this.MainProgressPanel.BarAnimationElementThickness = 2;
            this.MainProgressPanel.CaptionToDescriptionDistance = 5;
            this.MainTableLayoutPanel.SetColumnSpan(this.MainProgressPanel, 2);
            this.MainProgressPanel.ImageHorzOffset = 20;
            this.MainProgressPanel.Name = "MainProgressPanel";
            // 
            // MainTableLayoutPanel
            // 
            resources.ApplyResources(this.MainTableLayoutPanel, "MainTableLayoutPanel");
            this.MainTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.MainTableLayoutPanel.Controls.Add(this.MainProgressPanel, 1, 1);
            this.MainTableLayoutPanel.Controls.Add(this.CancelButton, 2, 2);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.ImageOptions.Image = global::gardelio.Properties.Resources.stop;
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ImportWaitForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "ImportWaitForm";
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
