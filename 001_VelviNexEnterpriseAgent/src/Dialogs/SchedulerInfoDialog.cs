using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VelviNexEnterpriseAgent.Dialogs
{
    /// <summary>
    /// Shows a task's calendar appointments, one row each with every column of the table, read-only.
    /// </summary>
    public class SchedulerInfoDialog : DevExpress.XtraEditors.XtraForm
    {
        public SchedulerInfoDialog(DataTable schedulerStorage)
        {
            var appointmentsGrid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
            var appointmentsGridView = new DevExpress.XtraGrid.Views.Grid.GridView { GridControl = appointmentsGrid };
            appointmentsGridView.OptionsBehavior.Editable = false;
            appointmentsGridView.OptionsView.ShowGroupPanel = false;
            var closeButton = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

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
