/*
 * OK/Cancel dialog that hosts a backup-restore control and exposes its selected backup items.
 */
using VelviNex.Api.Backups;
using System.Windows.Forms;

namespace gardelio.ProjectGUI
{
    public partial class RestoreProjectFromBackupDialog : gardelio.Forms.OkCancelForm
    {
        public RestoreProjectFromBackupDialog()
        {
            // Builds the embedded restore control, whose selected item starts as the empty backup
            // item.
            InitializeComponent();
        }
    }
}
