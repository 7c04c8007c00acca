using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace gardelio.Forms
{
    /// <summary>
    /// Enter and Escape press OK and Cancel via AcceptButton and CancelButton; Cancel's
    /// DialogResult, and OK after its Click handlers (see DialogResult), close a ShowDialog call
    /// with that result.
    /// </summary>
    public class OkCancelForm : XtraForm
    {        
        public OkCancelForm()
        {
            // Runs before derived constructor bodies, so those can already use the panel and
            // buttons.
            InitializeComponent();
            ok_SimpleButton.Click += (sender, e) => resultSetOnOk = false;
        }

        private bool resultSetOnOk;

        /// <summary>
        /// The dialog's result. Under Mono a modal form closes as soon as its result is set, before
        /// the Click handlers of the button that set it run (on .NET after them, and a handler that
        /// sets None keeps the form open); so OK sets its result after the dialog's own OK
        /// handlers, unless one of them set a result.
        /// </summary>
        public new DialogResult DialogResult
        {
            get => base.DialogResult;
            set
            {
                resultSetOnOk = true;
                base.DialogResult = value;
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            ok_SimpleButton.Click += (sender, args) =>
            {
                if (!resultSetOnOk)
                    base.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OkCancelForm));
            this.okCancelPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ok_SimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Controls.Add(this.cancelSimpleButton);
            this.okCancelPanelControl.Controls.Add(this.ok_SimpleButton);
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            this.okCancelPanelControl.Name = "okCancelPanelControl";
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            this.ok_SimpleButton.Name = "ok_SimpleButton";
            // 
            // OkCancelForm
            // 
            this.AcceptButton = this.ok_SimpleButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.Controls.Add(this.okCancelPanelControl);
            this.Name = "OkCancelForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Protected so derived dialogs can adjust them.
        /// </summary>
        protected DevExpress.XtraEditors.PanelControl okCancelPanelControl;
        protected DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        protected DevExpress.XtraEditors.SimpleButton ok_SimpleButton;
    }
}
