/*
 * A DevExpress wait form that forwards each caption and description it receives to its progress
 * panel, the visible control, after letting the base wait form record it.
 */
using System.Windows.Forms;

namespace VelviNex.Common.UI.Forms
{
    public partial class CommonWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        public CommonWaitForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the resource-applied designer layout cannot
            // overwrite it.
            this.progressPanel1.AutoHeight = true;
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            // Copied to the panel because that panel is what the user actually sees.
            this.progressPanel1.Caption = caption;
        }
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.progressPanel1.Description = description;
        }
        public override void ProcessCommand(System.Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }
    }
}
