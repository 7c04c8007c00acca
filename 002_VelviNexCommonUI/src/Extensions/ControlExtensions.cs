using System;
using System.Windows.Forms;

namespace VelviNex.Common.UI.Extensions
{
    /// <summary>
    /// Runs an action on the thread that owns a control, so handlers of events raised on worker
    /// threads can touch the control.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>Runs the action on the control's thread and waits for it.</summary>
        public static void SafeInvoke(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(action));
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>Queues the action on the control's thread without waiting for it.</summary>
        public static void SafeBeginInvoke(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new MethodInvoker(action));
            }
            else
            {
                action?.Invoke();
            }
        }
    }
}
