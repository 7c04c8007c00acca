// Stand-in for the DevExpress WinForms suite (not served by any registry): the manager of dock
// panels, which the code declares but does not create (the stand-in has no dock panels).
using System.ComponentModel;

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component
    {
    }
}
