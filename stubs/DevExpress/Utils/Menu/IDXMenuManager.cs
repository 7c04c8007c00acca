// Stand-in for the DevExpress WinForms suite (not served by any registry): what shows an editor's
// menus (a bar manager or a ribbon), and a menu or panel that drops down under a control.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Shows menus for the editors it is given to (the stand-in's menus are WinForms' own).</summary>
    public interface IDXMenuManager
    {
    }

    public interface IDXDropDownControl
    {
        /// <summary>Drops down under the control, at the point given in the control's coordinates.</summary>
        void Show(IDXMenuManager manager, Control control, Point pos);
    }
}
