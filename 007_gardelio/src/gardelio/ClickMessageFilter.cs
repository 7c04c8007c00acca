/*
 * Watches window messages before they are dispatched and reacts only to left-button presses on a
 * DevExpress AccordionControl. It never consumes a message, so every message still reaches its
 * target.
 */
using System;
using System.Windows.Forms;
using gardelio.SpecialPoint;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace gardelio
{
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class ClickMessageFilter : IMessageFilter
    {
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;

        [DllImport("user32.dll")]
        static extern bool DragDetect(IntPtr hwnd, Point pt);

        [DllImport("user32.dll")]
        public static extern int PostMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, IntPtr lParam);

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            // Any message other than a left-button press passes straight through.
            if (m.Msg != WM_LBUTTONDOWN)
                return false;
            else
            {
                Control ctrl = Control.FromHandle(m.HWnd);
                if (ctrl != null)
                {
                    if (ctrl is DevExpress.XtraBars.Navigation.AccordionControl)
                    {
                        Point pos = new Point(m.LParam);
                    }
                }
                // Returning false lets the press go on to the control as normal.
                return false;
            }
        }
        #endregion
    }
}
