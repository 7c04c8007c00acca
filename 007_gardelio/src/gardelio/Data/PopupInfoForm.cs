/*
 * Shows one bold line of text in a small topmost window centred on screen, without a control box
 * or taskbar entry. The caller sets MessageText and must close the form itself.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace gardelio.Data
{
    public class PopupInfoForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl messageLabelControl;

        public PopupInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the label text directly.
        /// </summary>
        public string MessageText {
            get {
                return this.messageLabelControl.Text;
            }
            set {
                this.messageLabelControl.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.messageLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // messageLabelControl
            // 
            this.messageLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.messageLabelControl.Appearance.Options.UseFont = true;
            this.messageLabelControl.Location = new System.Drawing.Point(54, 12);
            this.messageLabelControl.Name = "messageLabelControl";
            this.messageLabelControl.Size = new System.Drawing.Size(9, 13);
            this.messageLabelControl.TabIndex = 0;
            this.messageLabelControl.Text = "...";
            // 
            // PopupInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 40);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabelControl);
            this.Name = "PopupInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
