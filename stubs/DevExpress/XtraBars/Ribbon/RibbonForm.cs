// Stand-in for the DevExpress WinForms suite (not served by any registry): a form with a ribbon and
// a ribbon status bar, both of which are the form's own controls.
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>Whether the frame is drawn as glass, kept (the stand-in draws WinForms' frame).</summary>
        public DefaultBoolean AllowFormGlass { get; set; }
    }
}
