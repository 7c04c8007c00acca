// Stand-in for the DevExpress WinForms suite (not served by any registry): the skinned label is a
// WinForms label that draws its text with its appearance's font, colours and text options (or else
// its style controller's font), its appearance's image beside the text, and, when it allows HTML,
// the text without its tags.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private static readonly Regex HtmlTag = new Regex("<[^>]*>");
        private BorderStyles _borderStyle;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public StyleController StyleController { get; set; }

        /// <summary>Tags in the text (bold, colour, links) are not shown as text.</summary>
        public bool AllowHtmlString { get; set; }

        /// <summary>Where the appearance's image goes against the text.</summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        /// <summary>Pixels between the image and the text.</summary>
        public int IndentBetweenImageAndText { get; set; } = 3;

        /// <summary>The dash of the line a label without text draws, kept.</summary>
        public DashStyle LineStyle { get; set; }

        /// <summary>NoBorder draws none; the others a single line.</summary>
        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : value.ToWinForms();
            }
        }

        public override Font Font
        {
            get
            {
                if (Appearance.IsFontSet || Appearance.FontSizeDelta != 0 || Appearance.FontStyleDelta != FontStyle.Regular)
                    return Appearance.GetFont(base.Font);
                if (StyleController != null && StyleController.Appearance.IsFontSet)
                    return StyleController.Appearance.GetFont(base.Font);
                return base.Font;
            }
            set => base.Font = value;
        }

        public override Color ForeColor
        {
            get => Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : base.ForeColor;
            set => base.ForeColor = value;
        }

        public override Color BackColor
        {
            get => Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty ? Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        /// <summary>The text as drawn: without tags when HTML is allowed.</summary>
        internal virtual string ShownText => AllowHtmlString ? WebUtility.HtmlDecode(HtmlTag.Replace(Text ?? "", "")) : Text;

        public override Size GetPreferredSize(Size proposedSize)
        {
            var size = TextRenderer.MeasureText(ShownText ?? "", Font);
            var image = Appearance.Image;
            if (image != null && Appearance.Options.UseImage)
            {
                if (ImageAlignToText == ImageAlignToText.TopCenter)
                    size = new Size(System.Math.Max(size.Width, image.Width), size.Height + image.Height + IndentBetweenImageAndText);
                else
                    size = new Size(size.Width + image.Width + IndentBetweenImageAndText, System.Math.Max(size.Height, image.Height));
            }
            return size + Padding.Size + new Size(2, 2);
        }

        /// <summary>Draws the image where the appearance puts it and the text by the appearance's text options.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var bounds = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            var image = Appearance.Options.UseImage ? Appearance.Image : null;
            if (image != null)
            {
                Rectangle imageRect;
                if (ImageAlignToText == ImageAlignToText.TopCenter)
                {
                    imageRect = new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y, image.Width, image.Height);
                    bounds = new Rectangle(bounds.X, imageRect.Bottom + IndentBetweenImageAndText, bounds.Width, bounds.Bottom - imageRect.Bottom - IndentBetweenImageAndText);
                }
                else if (ImageAlignToText == ImageAlignToText.RightCenter)
                {
                    imageRect = new Rectangle(bounds.Right - image.Width, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - image.Width - IndentBetweenImageAndText, bounds.Height);
                }
                else if (ImageAlignToText == ImageAlignToText.LeftCenter || Appearance.ImageAlign == ContentAlignment.MiddleLeft)
                {
                    imageRect = new Rectangle(bounds.X, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    bounds = new Rectangle(imageRect.Right + IndentBetweenImageAndText, bounds.Y, bounds.Width - image.Width - IndentBetweenImageAndText, bounds.Height);
                }
                else
                    imageRect = new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                e.Graphics.DrawImage(image, imageRect);
            }
            var flags = TextFormatFlags.NoPrefix;
            switch (Appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HorzAlignment.Far: flags |= TextFormatFlags.Right; break;
            }
            switch (Appearance.TextOptions.VAlignment)
            {
                case VertAlignment.Center: flags |= TextFormatFlags.VerticalCenter; break;
                case VertAlignment.Bottom: flags |= TextFormatFlags.Bottom; break;
            }
            flags |= Appearance.TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            if (AutoEllipsis)
                flags |= TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(e.Graphics, ShownText ?? "", Font, bounds, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }
}
