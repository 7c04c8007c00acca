// Stand-in for the DevExpress WinForms suite (not served by any registry): the strip of a form along
// one of its edges where a bar manager docks its bars (as WinForms ToolStrips), and the control that
// shows a standalone bar anywhere on a form.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
    }
}
