// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned message box
// is the WinForms message box.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
    }
}
