using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Windows.Forms;
using gardelio.ConnectorsGUI.CDataConnectors.CRM;

namespace gardelio.Export
{
    /// <summary>
    /// ConfigureReader asks the user to confirm an export to Dynamics CRM; ConfigureNative reports
    /// success for any reader and any field list, null included.
    /// </summary>
    public static class DynamicsCrmExportHelper
    {
        /// <summary>
        /// Shows CRMConfirmExportForm: true when the user typed the confirmation phrase and pressed
        /// OK. A wrong phrase is told and refused; Cancel refuses.
        /// </summary>
        public static bool ConfigureReader(gardelio.Data.IReader iReader, IEnumerable<string> fieldNames)
        {
            using (var confirmExportForm = new CRMConfirmExportForm())
            {
                if (confirmExportForm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                if (!confirmExportForm.Confirmed)
                {
                    XtraMessageBox.Show("The confirmation phrase was not typed as shown: nothing is exported.", "Export to Dynamics CRM",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
        }

        public static bool ConfigureNative(gardelio.Data.IReader iReader, IEnumerable<string> fieldNames)
        {
            return true;
        }
    }
}
