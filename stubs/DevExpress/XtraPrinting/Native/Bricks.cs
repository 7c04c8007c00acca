// Stand-in for the DevExpress WinForms suite (not served by any registry): the pieces a printed
// document is made of (texts, lines, pictures), placed in hundredths of an inch, each drawing itself
// with GDI+ and writing itself as HTML.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace DevExpress.XtraPrinting.Native
{
    internal abstract class Brick
    {
        /// <summary>Where the brick is, in hundredths of an inch.</summary>
        public RectangleF Bounds;

        /// <summary>The printed band the brick belongs to (one line of a CSV export).</summary>
        public object Row;

        /// <summary>The text the brick shows, if any.</summary>
        public virtual string Text => null;

        public Brick MovedBy(float dx, float dy)
        {
            var brick = (Brick)MemberwiseClone();
            brick.Bounds.Offset(dx, dy);
            return brick;
        }

        /// <summary>Scales the brick about the point (x0, 0).</summary>
        public virtual void Scale(float x0, float factor)
        {
            Bounds = new RectangleF(x0 + (Bounds.X - x0) * factor, Bounds.Y * factor, Bounds.Width * factor, Bounds.Height * factor);
        }

        /// <summary>Draws the brick on a graphics whose unit is a hundredth of an inch.</summary>
        public abstract void Draw(Graphics graphics);

        public abstract void WriteHtml(TextWriter writer, HtmlExportOptions options);

        /// <summary>The start of an absolutely placed HTML element over the brick's bounds (CSS pixels, 96 to the inch).</summary>
        protected string HtmlBox() =>
            FormattableString.Invariant($"position:absolute;box-sizing:border-box;left:{Bounds.X * 0.96f:0.#}px;top:{Bounds.Y * 0.96f:0.#}px;width:{Bounds.Width * 0.96f:0.#}px;height:{Bounds.Height * 0.96f:0.#}px;");

        protected static string HtmlColor(Color color) => $"#{color.R:x2}{color.G:x2}{color.B:x2}";
    }

    internal class TextBrick : Brick
    {
        public string Value;
        /// <summary>The text as HTML markup, when the control holds HTML; written as it is to an HTML export.</summary>
        public string Html;
        public string Url;
        public Font Font;
        public float FontScale = 1f;
        public Color ForeColor;
        public Color BackColor;
        /// <summary>Left, top, right and bottom padding in hundredths of an inch.</summary>
        public float PadLeft, PadTop, PadRight, PadBottom;

        public override string Text => Value;

        public override void Scale(float x0, float factor)
        {
            base.Scale(x0, factor);
            FontScale *= factor;
            PadLeft *= factor;
            PadTop *= factor;
            PadRight *= factor;
            PadBottom *= factor;
        }

        public override void Draw(Graphics graphics)
        {
            if (BackColor.A > 0)
                using (var back = new SolidBrush(BackColor))
                    graphics.FillRectangle(back, Bounds);
            if (string.IsNullOrEmpty(Value))
                return;
            var inner = new RectangleF(Bounds.X + PadLeft, Bounds.Y + PadTop,
                Math.Max(1, Bounds.Width - PadLeft - PadRight), Math.Max(1, Bounds.Height - PadTop - PadBottom));
            // The font in hundredths of an inch, so that it scales with the graphics.
            using (var font = new Font(Font.FontFamily, Font.SizeInPoints * 100f / 72f * FontScale, Font.Style, GraphicsUnit.World))
            using (var brush = new SolidBrush(ForeColor))
                graphics.DrawString(Value, font, brush, inner);
        }

        public override void WriteHtml(TextWriter writer, HtmlExportOptions options)
        {
            var font = FormattableString.Invariant($"font-family:'{Font.OriginalFontName ?? Font.Name}';font-size:{Font.SizeInPoints * FontScale:0.##}pt;")
                + (Font.Bold ? "font-weight:bold;" : "") + (Font.Italic ? "font-style:italic;" : "")
                + (Font.Underline ? "text-decoration:underline;" : "");
            var padding = FormattableString.Invariant($"padding:{PadTop * 0.96f:0.#}px {PadRight * 0.96f:0.#}px {PadBottom * 0.96f:0.#}px {PadLeft * 0.96f:0.#}px;");
            var back = BackColor.A > 0 ? "background:" + HtmlColor(BackColor) + ";" : "";
            var content = Html ?? WebUtility.HtmlEncode(Value ?? "");
            if (!string.IsNullOrEmpty(Url))
                content = $"<a href=\"{WebUtility.HtmlEncode(Url)}\">{content}</a>";
            writer.WriteLine($"<div style=\"{HtmlBox()}overflow:hidden;white-space:pre-wrap;{font}{padding}color:{HtmlColor(ForeColor)};{back}\">{content}</div>");
        }
    }

    internal class LineBrick : Brick
    {
        public float Width;
        public Color Color;

        public override void Scale(float x0, float factor)
        {
            base.Scale(x0, factor);
            Width *= factor;
        }

        /// <summary>A horizontal line through the middle of the bounds.</summary>
        public override void Draw(Graphics graphics)
        {
            var y = Bounds.Y + Bounds.Height / 2;
            using (var pen = new Pen(Color, Math.Max(Width, 0.5f)))
                graphics.DrawLine(pen, Bounds.Left, y, Bounds.Right, y);
        }

        public override void WriteHtml(TextWriter writer, HtmlExportOptions options)
        {
            var top = (Bounds.Y + (Bounds.Height - Width) / 2) * 0.96f;
            writer.WriteLine(FormattableString.Invariant(
                $"<div style=\"position:absolute;left:{Bounds.X * 0.96f:0.#}px;top:{top:0.#}px;width:{Bounds.Width * 0.96f:0.#}px;border-top:{Math.Max(1, Width * 0.96f):0.#}px solid {HtmlColor(Color)}\"></div>"));
        }
    }

    internal class ImageBrick : Brick
    {
        public Image Image;
        /// <summary>True: the image fills the bounds; false: it is drawn at its own size from the top left, cut at the bounds.</summary>
        public bool Stretch;

        /// <summary>The image's own size in hundredths of an inch.</summary>
        private SizeF NaturalSize => new SizeF(Image.Width * 100f / Image.HorizontalResolution, Image.Height * 100f / Image.VerticalResolution);

        public override void Draw(Graphics graphics)
        {
            if (Image == null)
                return;
            if (Stretch)
            {
                graphics.DrawImage(Image, Bounds);
                return;
            }
            var state = graphics.Save();
            graphics.SetClip(Bounds);
            graphics.DrawImage(Image, new RectangleF(Bounds.Location, NaturalSize));
            graphics.Restore(state);
        }

        public override void WriteHtml(TextWriter writer, HtmlExportOptions options)
        {
            if (Image == null || options == null || !options.EmbedImagesInHTML)
                return;
            string data;
            using (var stream = new MemoryStream())
            {
                using (var copy = new Bitmap(Image))
                    copy.Save(stream, ImageFormat.Png);
                data = Convert.ToBase64String(stream.ToArray());
            }
            var size = Stretch ? Bounds.Size : NaturalSize;
            writer.WriteLine(FormattableString.Invariant(
                $"<div style=\"{HtmlBox()}overflow:hidden\"><img style=\"width:{size.Width * 0.96f:0.#}px;height:{size.Height * 0.96f:0.#}px\" src=\"data:image/png;base64,{data}\"></div>"));
        }
    }
}
