// Stand-in for the DevExpress WinForms suite (not served by any registry): mouse event arguments
// that a handler can mark as handled.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        /// <summary>Set by a handler that has dealt with the event.</summary>
        public bool Handled { get; set; }

        /// <summary>The arguments themselves when they are DXMouseEventArgs, otherwise a copy of them as DXMouseEventArgs.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
