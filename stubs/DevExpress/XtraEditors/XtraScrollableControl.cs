// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned scrolling
// container is a WinForms scrollable control that scrolls to show all its children.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }
}
