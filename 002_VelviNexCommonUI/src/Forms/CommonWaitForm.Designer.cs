namespace VelviNex.Common.UI.Forms
{
    partial class CommonWaitForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonWaitForm));
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            resources.ApplyResources(this.progressPanel1, StringLookup.ah(-1835590983));
            this.progressPanel1.Appearance.FontSizeDelta = (int)resources.GetObject(StringLookup.ah(-1835590959));
            this.progressPanel1.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject(StringLookup.ah(-1835591162));
            this.progressPanel1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject(StringLookup.ah(-1835591116));
            this.progressPanel1.Appearance.Image = (System.Drawing.Image)resources.GetObject(StringLookup.ah(-1835591068));
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = (System.Drawing.Font)resources.GetObject(StringLookup.ah(-1835590771));
            this.progressPanel1.AppearanceCaption.FontSizeDelta = (int)resources.GetObject(StringLookup.ah(-1835590751));
            this.progressPanel1.AppearanceCaption.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject(StringLookup.ah(-1835590718));
            this.progressPanel1.AppearanceCaption.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject(StringLookup.ah(-1835590692));
            this.progressPanel1.AppearanceCaption.Image = (System.Drawing.Image)resources.GetObject(StringLookup.ah(-1835590664));
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = (System.Drawing.Font)resources.GetObject(StringLookup.ah(-1835590899));
            this.progressPanel1.AppearanceDescription.FontSizeDelta = (int)resources.GetObject(StringLookup.ah(-1835590874));
            this.progressPanel1.AppearanceDescription.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject(StringLookup.ah(-1835590848));
            this.progressPanel1.AppearanceDescription.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject(StringLookup.ah(-1835590813));
            this.progressPanel1.AppearanceDescription.Image = (System.Drawing.Image)resources.GetObject(StringLookup.ah(-1835590788));
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Options.UseTextOptions = true;
            this.progressPanel1.AppearanceDescription.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.progressPanel1.BarAnimationElementThickness = 2;
            this.progressPanel1.ImageHorzOffset = 20;
            this.progressPanel1.Name = StringLookup.ah(-1835590983);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, StringLookup.ah(-1835591530));
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.Controls.Add(this.progressPanel1, 0, 0);
            this.tableLayoutPanel.Name = StringLookup.ah(-1835591530);
            // 
            // CommonWaitForm
            // 
            resources.ApplyResources(this, StringLookup.ah(-1835591506));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = StringLookup.ah(-1835591494);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
