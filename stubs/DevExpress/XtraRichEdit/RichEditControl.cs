// Stand-in for the DevExpress WinForms suite (not served by any registry): the rich text editor is
// a WinForms RichTextBox; its document appends HTML text, honouring <font color="..."> and <br>.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public class RichEditRulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptions
    {
        public RichEditRulerOptions HorizontalRuler { get; } = new RichEditRulerOptions();
        public RichEditRulerOptions VerticalRuler { get; } = new RichEditRulerOptions();
    }

    public class CharacterProperties
    {
        private readonly RichTextBox _box;

        internal CharacterProperties(RichTextBox box)
        {
            _box = box;
        }

        public float FontSize
        {
            get => _box.Font.Size;
            set => _box.Font = new Font(_box.Font.FontFamily, value);
        }

        public string FontName
        {
            get => _box.Font.Name;
            set => _box.Font = new Font(value, _box.Font.Size);
        }
    }

    public class Document
    {
        private static readonly Regex Token = new Regex(@"<font\s+color\s*=\s*""?(?<color>[^"">\s]+)""?\s*>|</font>|<br\s*/?>|<[^>]*>|[^<]+",
            RegexOptions.IgnoreCase);

        private readonly RichTextBox _box;

        internal Document(RichTextBox box)
        {
            _box = box;
            DefaultCharacterProperties = new CharacterProperties(box);
        }

        public CharacterProperties DefaultCharacterProperties { get; }

        public string Text
        {
            get => _box.Text;
            set => _box.Text = value;
        }

        /// <summary>Appends HTML at the end: text in its font colour, a line break for each br; other tags are dropped.</summary>
        public void AppendHtmlText(string html)
        {
            var color = _box.ForeColor;
            foreach (Match match in Token.Matches(html))
            {
                var token = match.Value;
                if (match.Groups["color"].Success)
                    color = Color.FromName(match.Groups["color"].Value);
                else if (token.StartsWith("</font", StringComparison.OrdinalIgnoreCase))
                    color = _box.ForeColor;
                else if (token.StartsWith("<br", StringComparison.OrdinalIgnoreCase))
                    _box.AppendText(Environment.NewLine);
                else if (!token.StartsWith("<"))
                {
                    _box.SelectionStart = _box.TextLength;
                    _box.SelectionLength = 0;
                    _box.SelectionColor = color;
                    _box.AppendText(WebUtility.HtmlDecode(token));
                }
            }
            _box.SelectionColor = _box.ForeColor;
        }
    }

    public class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            Document = new Document(this);
        }

        public Document Document { get; }

        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        public RichEditViewType ActiveViewType { get; set; }
    }
}
