// Stand-in for the DevExpress WinForms suite (not served by any registry): when a grid cell's
// editor opens under the mouse.
namespace DevExpress.Utils
{
    /// <summary>MouseDown opens the editor as the button goes down; MouseUp as it comes up (a drag opens none).</summary>
    public enum EditorShowMode { Default, MouseDown, MouseUp }
}
