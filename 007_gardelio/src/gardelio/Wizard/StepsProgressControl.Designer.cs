using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraTab;

namespace gardelio.Wizard
{
    public class StepsProgressControl : DevExpress.XtraEditors.XtraUserControl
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                allCreatedStepControls.Remove(this);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(857, 3);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl.Size = new System.Drawing.Size(862, 29);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl_SelectedPageChanging);
            // 
            // StepsProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Name = "StepsProgressControl";
            this.Size = new System.Drawing.Size(862, 23);
            this.Resize += new System.EventHandler(this.StepsProgressControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;

        readonly private static List<StepsProgressControl>
            allCreatedStepControls = new List<StepsProgressControl>();

        string[] steps = new string[1];

        int selectedStepIndex = 0;

        public StepsProgressControl()
        {
            InitializeComponent();

            allCreatedStepControls.Add(this);
        }

        [Browsable(true)]
        [System.ComponentModel.Editor("System.Windows.Forms.Design.StringArrayEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public string[] Steps
        {
            get
            {
                return this.steps;
            }
            set
            {
                this.steps = value;
                this.addTabPages(this.steps);
            }
        }

        [Browsable(true)]
        public int SelectedStepIndex
        {
            get
            {
                return this.selectedStepIndex;
            }
            set
            {
                if (value >= 1 && value <= this.Steps.Length)
                {
                    this.selectedStepIndex = value;
                    this.xtraTabControl.SelectedTabPageIndex =
                        this.selectedStepIndex - 1;
                }
            }
        }

        private void addTabPages(string[] captions)
        {
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.SuspendLayout();

            this.xtraTabControl.TabPages.Clear();
            for (int i = 0; i < captions.Length; i++)
            {
                XtraTabPage page = new XtraTabPage();
                page.Name = "xtraTabPage" + captions[i];
                page.Size = new System.Drawing.Size(856, 34);
                page.Text = captions[i];
                this.xtraTabControl.TabPages.AddRange(
                    new XtraTabPage[] { page });
            }

            this.SelectedStepIndex = 1;

            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            xtraTabControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        public static void RevertVisibility()
        {
            foreach (StepsProgressControl control in allCreatedStepControls)
            {
                if (control != null)
                {
                    control.Visible = !control.Visible;
                }
            }
        }

        private void StepsProgressControl_Resize(object sender, System.EventArgs e)
        {
        }

        private void xtraTabControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            if (this.xtraTabControl.Focused)
            {
                e.Cancel = true;
            }
        }
    }
}
