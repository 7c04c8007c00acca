namespace gardelio.ConnectorsGUI.CDataConnectors.Common
{
    /// <summary>
    /// The wait form ConnectorForm's splash screen manager shows while a connection is tested: a
    /// progress panel with a caption and a description, both of which the manager may change.
    /// </summary>
    public class TestConnectionWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        public TestConnectionWaitForm()
        {
            InitializeComponent();
            this.progressPanel.AutoHeight = true;
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.progressPanel.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.progressPanel.Description = description;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestConnectionWaitForm));
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPanel
            // 
            resources.ApplyResources(this.progressPanel, "progressPanel");
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("progressPanel.AppearanceCaption.Font")));
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("progressPanel.AppearanceDescription.Font")));
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = resources.GetString("progressPanel.Caption");
            this.progressPanel.Description = resources.GetString("progressPanel.Description");
            this.progressPanel.Name = "progressPanel";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.Controls.Add(this.progressPanel, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // TestConnectionWaitForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "TestConnectionWaitForm";
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
