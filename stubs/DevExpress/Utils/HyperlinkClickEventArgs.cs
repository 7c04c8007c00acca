// Stand-in for the DevExpress WinForms suite (not served by any registry): the event a hyperlink
// label raises when one of its links is clicked.
using System;

namespace DevExpress.Utils
{
    /// <summary>Link is the address the clicked link names (its text where it names none); Text is the text shown for it.</summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(string link, string text)
        {
            Link = link;
            Text = text;
        }

        public string Link { get; }
        public string Text { get; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}
