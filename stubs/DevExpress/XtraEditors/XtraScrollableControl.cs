// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned scrolling
// container is a WinForms scrollable control that scrolls to show all its children. It scrolls
// only once it has room to: Mono's scrolling fails on a container that is still of no size.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : ScrollableControl
    {
        protected override void OnSizeChanged(EventArgs e)
        {
            AutoScroll = Width > SystemInformation.VerticalScrollBarWidth && Height > SystemInformation.HorizontalScrollBarHeight;
            base.OnSizeChanged(e);
        }
    }
}
