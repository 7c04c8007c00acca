using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace PatternBuilder.Dialogs
{
    /// <summary>
    /// Base of the pattern dialogs: an OK and a Cancel button at the bottom right (Enter and
    /// Escape press them) and an error provider for the dialog's fields. A derived dialog lays out
    /// its own controls and may move the buttons.
    /// </summary>
    public class BaseDialog : XtraForm
    {
        private IContainer components;

        public BaseDialog()
        {
            InitializeComponent();
        }

        protected SimpleButton OkButton { get; private set; }

        /// <summary>
        /// The Cancel button; it is also the form's cancel button.
        /// </summary>
        protected new SimpleButton CancelButton { get; private set; }

        protected DXErrorProvider ErrorProvider { get; private set; }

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
            OkButton.Click += (sender, args) =>
            {
                if (!resultSetOnOk)
                    base.DialogResult = DialogResult.OK;
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            OkButton = new SimpleButton();
            CancelButton = new SimpleButton();
            ErrorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)ErrorProvider).BeginInit();
            SuspendLayout();
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.Click += (sender, e) => resultSetOnOk = false;
            OkButton.Location = new System.Drawing.Point(216, 128);
            OkButton.Name = "OkButton";
            OkButton.Size = new System.Drawing.Size(75, 23);
            OkButton.TabIndex = 100;
            OkButton.Text = "OK";
            CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.Location = new System.Drawing.Point(297, 128);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(75, 23);
            CancelButton.TabIndex = 101;
            CancelButton.Text = "Cancel";
            ErrorProvider.ContainerControl = this;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 161);
            Controls.Add(OkButton);
            Controls.Add(CancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = OkButton;
            base.CancelButton = CancelButton;
            ((ISupportInitialize)ErrorProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
