using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VelviNexEnterpriseAgent.Dialogs
{
    /// <summary>
    /// Shows a task's calendar appointments (start, end, subject, recurrence), read-only.
    /// </summary>
    public class SchedulerInfoDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly DevExpress.XtraGrid.GridControl appointmentsGrid;
        private readonly DevExpress.XtraGrid.Views.Grid.GridView appointmentsGridView;
        private readonly Button closeButton;

        public SchedulerInfoDialog(DataTable schedulerStorage)
        {
            appointmentsGrid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
            appointmentsGridView = new DevExpress.XtraGrid.Views.Grid.GridView(appointmentsGrid);
            appointmentsGridView.OptionsBehavior.Editable = false;
            appointmentsGridView.OptionsView.ShowGroupPanel = false;
            closeButton = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

            Text = "Task schedule";
            ClientSize = new Size(640, 300);
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = closeButton;
            Controls.Add(appointmentsGrid);
            Controls.Add(closeButton);

            appointmentsGrid.DataSource = schedulerStorage;
        }
    }
}
