// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned message box
// is the WinForms message box.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => OnWindowThread(() => MessageBox.Show(text));

        public static DialogResult Show(string text, string caption) => OnWindowThread(() => MessageBox.Show(text, caption));

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => OnWindowThread(() => MessageBox.Show(text, caption, buttons));

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            OnWindowThread(() => MessageBox.Show(text, caption, buttons, icon));

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            OnWindowThread(() => MessageBox.Show(owner, text, caption, buttons, icon));

        /// <summary>
        /// Mono creates windows through one field shared by all threads, so a box made on a worker
        /// thread, such as the engine's, while the window thread makes or closes a window can take
        /// that window's handle and crash the program. A box asked for on another thread is shown
        /// on the thread of the first open window.
        /// </summary>
        private static DialogResult OnWindowThread(Func<DialogResult> show)
        {
            var window = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            return window != null && window.InvokeRequired ? (DialogResult)window.Invoke(show) : show();
        }

        /// <summary>With allowHtmlText True, the text's tags (bold, colour) are not shown.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DefaultBoolean allowHtmlText) =>
            Show(allowHtmlText == DefaultBoolean.True ? WebUtility.HtmlDecode(HtmlTag.Replace(text ?? "", "")) : text, caption, buttons, icon);

        private static readonly Regex HtmlTag = new Regex("<[^>]*>");
    }
}
