// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinnable user
// control is a plain WinForms user control.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
