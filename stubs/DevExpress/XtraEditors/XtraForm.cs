// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinnable form is a
// plain WinForms form.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
