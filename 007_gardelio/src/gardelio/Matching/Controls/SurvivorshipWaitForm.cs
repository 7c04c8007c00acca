using System.Windows.Forms;

namespace gardelio.Matching.Controls
{
    /// <summary>The wait form of the Survivorship tab: a progress panel with its caption and description.</summary>
    public class SurvivorshipWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        private readonly DevExpress.XtraWaitForm.ProgressPanel progressPanel;

        public SurvivorshipWaitForm()
        {
            progressPanel = new DevExpress.XtraWaitForm.ProgressPanel { Dock = DockStyle.Fill, Caption = "Please wait", Description = "Working..." };
            Controls.Add(progressPanel);
            ClientSize = new System.Drawing.Size(246, 73);
            Name = "SurvivorshipWaitForm";
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            progressPanel.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel.Description = description;
        }
    }
}
