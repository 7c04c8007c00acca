// Stand-in for the DevExpress WinForms suite (not served by any registry): the hyperlink label is a
// WinForms link label. Its text marks links as <href=address>text</href> (or <href>text</href>);
// the label shows the text without the tags, each marked part as a link, and a click on a link
// raises HyperlinkClick with its address (its text where it names none). Text without tags is one
// link as a whole.
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class HyperlinkLabelControl : LinkLabel
    {
        private static readonly Regex LinkTag = new Regex(@"<href\s*(=\s*(?<address>[^>]*))?>(?<text>.*?)</href>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public HyperlinkLabelControl()
        {
            // An empty text gets its (empty) link too: Mono's link label looks among its links under
            // the mouse and fails while no link was ever added.
            Text = "";
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Appearances for the other states, kept; the stand-in shows WinForms' link colours.</summary>
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();

        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();

        /// <summary>Pixels between the appearance's image and the text.</summary>
        public int IndentBetweenImageAndText { get; set; }

        public event HyperlinkClickEventHandler HyperlinkClick;

        /// <summary>The text shown, without link tags; setting text with tags makes their parts links.</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                var shown = new StringBuilder();
                var links = new System.Collections.Generic.List<(int Start, int Length, string Address)>();
                var last = 0;
                var text = value ?? "";
                foreach (Match match in LinkTag.Matches(text))
                {
                    shown.Append(text, last, match.Index - last);
                    var linkText = match.Groups["text"].Value;
                    var address = match.Groups["address"].Success ? match.Groups["address"].Value.Trim().Trim('"') : linkText;
                    links.Add((shown.Length, linkText.Length, address));
                    shown.Append(linkText);
                    last = match.Index + match.Length;
                }
                shown.Append(text, last, text.Length - last);
                base.Text = shown.ToString();
                Links.Clear();
                if (links.Count == 0)
                    Links.Add(0, base.Text.Length, base.Text);
                foreach (var link in links)
                    Links.Add(link.Start, link.Length, link.Address);
            }
        }

        public override Font Font
        {
            get => Appearance.IsFontSet || Appearance.FontSizeDelta != 0 || Appearance.FontStyleDelta != FontStyle.Regular
                ? Appearance.GetFont(base.Font)
                : base.Font;
            set => base.Font = value;
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            var address = e.Link.LinkData as string;
            var start = System.Math.Min(e.Link.Start, base.Text.Length);
            var text = base.Text.Substring(start, System.Math.Min(e.Link.Length, base.Text.Length - start));
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(address ?? text, text));
        }
    }
}
