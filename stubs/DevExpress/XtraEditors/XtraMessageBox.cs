// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned message box
// is the WinForms message box.
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(owner, text, caption, buttons, icon);

        /// <summary>With allowHtmlText True, the text's tags (bold, colour) are not shown.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DefaultBoolean allowHtmlText) =>
            MessageBox.Show(allowHtmlText == DefaultBoolean.True ? WebUtility.HtmlDecode(HtmlTag.Replace(text ?? "", "")) : text, caption, buttons, icon);

        private static readonly Regex HtmlTag = new Regex("<[^>]*>");
    }
}
