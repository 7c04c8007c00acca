// Stand-in for the DevExpress WinForms suite (not served by any registry): the rich text editor is
// a WinForms RichTextBox; its document appends HTML text, honouring <font color="..."> and <br>.
// It shows its text appearance's font, the scroll bars its options leave visible, and the simple
// view's background colour; with AutoSizeMode.Vertical it grows and shrinks to its content's height.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public enum RichEditScrollbarVisibility { Auto, Hidden }

    /// <summary>None keeps the control's size; Vertical fits its height to the content.</summary>
    public enum AutoSizeMode { None, Vertical }

    public class RichEditRulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditScrollbarOptions
    {
        private readonly RichEditControl _owner;
        private RichEditScrollbarVisibility _visibility;

        internal RichEditScrollbarOptions(RichEditControl owner)
        {
            _owner = owner;
        }

        public RichEditScrollbarVisibility Visibility
        {
            get => _visibility;
            set
            {
                _visibility = value;
                _owner.ApplyScrollBars();
            }
        }
    }

    public class RichEditControlOptions
    {
        internal RichEditControlOptions(RichEditControl owner)
        {
            HorizontalScrollbar = new RichEditScrollbarOptions(owner);
            VerticalScrollbar = new RichEditScrollbarOptions(owner);
        }

        public RichEditRulerOptions HorizontalRuler { get; } = new RichEditRulerOptions();
        public RichEditRulerOptions VerticalRuler { get; } = new RichEditRulerOptions();
        public RichEditScrollbarOptions HorizontalScrollbar { get; }
        public RichEditScrollbarOptions VerticalScrollbar { get; }
    }

    /// <summary>The appearance of the control's text.</summary>
    public class RichEditAppearanceCollection
    {
        public DevExpress.Utils.AppearanceObject Text { get; } = new DevExpress.Utils.AppearanceObject();
    }

    /// <summary>The settings of the simple view: its background colour is the control's while that view is active; its padding is kept.</summary>
    public class SimpleView
    {
        private readonly RichEditControl _owner;
        private Color _backColor;

        internal SimpleView(RichEditControl owner)
        {
            _owner = owner;
        }

        public Color BackColor
        {
            get => _backColor;
            set
            {
                _backColor = value;
                _owner.ApplyView();
            }
        }

        public System.Windows.Forms.Padding Padding { get; set; }
    }

    public class RichEditViewRepository
    {
        internal RichEditViewRepository(RichEditControl owner)
        {
            SimpleView = new SimpleView(owner);
        }

        public SimpleView SimpleView { get; }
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

    /// <summary>A place in the document: a character offset.</summary>
    public class DocumentPosition
    {
        internal DocumentPosition(int offset)
        {
            Offset = offset;
        }

        internal int Offset { get; }
    }

    /// <summary>A stretch of the document.</summary>
    public class DocumentRange
    {
        internal DocumentRange(int end)
        {
            End = new DocumentPosition(end);
        }

        public DocumentPosition End { get; }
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

        /// <summary>The whole document.</summary>
        public DocumentRange Range => new DocumentRange(_box.TextLength);

        /// <summary>Where the caret is; setting it moves the caret there.</summary>
        public DocumentPosition CaretPosition
        {
            get => new DocumentPosition(_box.SelectionStart);
            set
            {
                _box.SelectionStart = Math.Max(0, Math.Min(value.Offset, _box.TextLength));
                _box.SelectionLength = 0;
            }
        }

        /// <summary>The HTML the document was built from by AppendHtmlText.</summary>
        internal string Html { get; set; } = "";

        public string Text
        {
            get => _box.Text;
            set => _box.Text = value;
        }

        /// <summary>Appends HTML at the end: text in its font colour, a line break for each br; other tags are dropped.</summary>
        public void AppendHtmlText(string html)
        {
            Html += html;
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
        private RichEditViewType _activeViewType;

        public RichEditControl()
        {
            Document = new Document(this);
            Options = new RichEditControlOptions(this);
            Views = new RichEditViewRepository(this);
        }

        public Document Document { get; }

        /// <summary>
        /// The content as HTML: what it was built from, or, once its text was changed otherwise, the
        /// text with its line breaks. Setting it replaces the content.
        /// </summary>
        public string HtmlText
        {
            get => Text == _builtText ? Document.Html : WebUtility.HtmlEncode(Text).Replace("\n", "<br>");
            set
            {
                Clear();
                Document.Html = "";
                Document.AppendHtmlText(value ?? "");
                _builtText = Text;
            }
        }

        private string _builtText = "";

        public RichEditControlOptions Options { get; }

        public RichEditViewRepository Views { get; }

        public RichEditAppearanceCollection Appearance { get; } = new RichEditAppearanceCollection();

        /// <summary>The menu manager that would show the editor's context menu, kept.</summary>
        public IDXMenuManager MenuManager { get; set; }

        public AutoSizeMode AutoSizeMode { get; set; }

        public RichEditViewType ActiveViewType
        {
            get => _activeViewType;
            set
            {
                _activeViewType = value;
                ApplyView();
            }
        }

        public override Font Font
        {
            get => Appearance.Text.Options.UseFont && Appearance.Text.IsFontSet ? Appearance.Text.Font : base.Font;
            set => base.Font = value;
        }

        internal void ApplyScrollBars()
        {
            var horizontal = Options.HorizontalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            var vertical = Options.VerticalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            ScrollBars = horizontal && vertical ? RichTextBoxScrollBars.Both
                : horizontal ? RichTextBoxScrollBars.Horizontal
                : vertical ? RichTextBoxScrollBars.Vertical
                : RichTextBoxScrollBars.None;
        }

        internal void ApplyView()
        {
            if (_activeViewType == RichEditViewType.Simple && !Views.SimpleView.BackColor.IsEmpty)
                BackColor = Views.SimpleView.BackColor;
        }

        /// <summary>With AutoSizeMode.Vertical, fits the height to the content.</summary>
        protected override void OnContentsResized(ContentsResizedEventArgs e)
        {
            base.OnContentsResized(e);
            if (AutoSizeMode == AutoSizeMode.Vertical)
                Height = e.NewRectangle.Height + (Height - ClientSize.Height) + 2;
        }
    }
}
