// Stand-in for the DevExpress WinForms suite (not served by any registry): appearance settings kept
// as plain properties, which the stand-in controls apply to their WinForms base.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImageAlign { get; set; }
    }

    public class TextOptions
    {
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceObject
    {
        private Font _font;
        private (Font, int, FontStyle) _derivedFrom;
        private Font _derived;

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }

        /// <summary>The second colour of a gradient drawn with the fore colour, kept.</summary>
        public Color ForeColor2 { get; set; }

        /// <summary>The font; until one is set, the default WinForms font.</summary>
        public Font Font
        {
            get => _font ?? Control.DefaultFont;
            set => _font = value;
        }

        /// <summary>True once a font has been set.</summary>
        internal bool IsFontSet => _font != null;
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }

        /// <summary>Where the image goes in the control.</summary>
        public ContentAlignment ImageAlign { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>The font to show: the set font, or the given one, changed by the size and style deltas (made once for each font and deltas).</summary>
        public Font GetFont(Font baseFont)
        {
            var font = _font ?? baseFont;
            if (FontSizeDelta == 0 && FontStyleDelta == FontStyle.Regular)
                return font;
            if (!_derivedFrom.Equals((font, FontSizeDelta, FontStyleDelta)))
            {
                _derived = new Font(font.FontFamily, font.Size + FontSizeDelta, font.Style | FontStyleDelta);
                _derivedFrom = (font, FontSizeDelta, FontStyleDelta);
            }
            return _derived;
        }

        /// <summary>A string format for the text options: their alignment, wrapping and trimming.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center
                : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far
                : StringAlignment.Near;
            format.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
                : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far
                : StringAlignment.Center;
            if (TextOptions.WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = TextOptions.Trimming == Trimming.None ? StringTrimming.None : StringTrimming.EllipsisCharacter;
            return format;
        }

        /// <summary>Draws text in the bounds with this appearance's font and colour, laid out by the format.</summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            using (var brush = new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor))
                cache.Graphics.DrawString(text ?? "", GetFont(Control.DefaultFont), brush, bounds, format);
        }

        /// <summary>Draws text in the bounds with this appearance's font, colour and alignment.</summary>
        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            var flags = TextFormatFlags.NoPrefix;
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HorzAlignment.Far: flags |= TextFormatFlags.Right; break;
                default: flags |= TextFormatFlags.Left; break;
            }
            switch (TextOptions.VAlignment)
            {
                case VertAlignment.Top: flags |= TextFormatFlags.Top; break;
                case VertAlignment.Bottom: flags |= TextFormatFlags.Bottom; break;
                default: flags |= TextFormatFlags.VerticalCenter; break;
            }
            flags |= TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            if (TextOptions.Trimming != Trimming.None)
                flags |= TextFormatFlags.EndEllipsis;
            var color = ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor;
            TextRenderer.DrawText(cache.Graphics, text ?? "", GetFont(Control.DefaultFont), bounds, color, flags);
        }
    }
}

namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Error, Exclamation, Information }
}
