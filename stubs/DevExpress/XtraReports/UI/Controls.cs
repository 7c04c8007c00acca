// Stand-in for the DevExpress WinForms suite (not served by any registry): the report controls the
// reports are built from (labels, page info, rich text, lines, panels, page breaks, pictures,
// subreports, charts), each printing itself plainly as text, line or picture bricks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        /// <summary>False: line breaks in the text print as spaces.</summary>
        public bool Multiline { get; set; }

        /// <summary>The address the text links to in an HTML export.</summary>
        public string NavigateUrl { get; set; }

        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            var text = Text ?? "";
            if (!Multiline)
                text = text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            var brick = MakeTextBrick(bounds, text);
            brick.Url = NavigateUrl;
            writer.Add(brick);
            return bounds.Height;
        }
    }

    /// <summary>Prints its Text, or with PageInfo.DateTime the time of printing through Format ("{0}" when none).</summary>
    public class XRPageInfo : XRControl
    {
        public PageInfo PageInfo { get; set; }
        public string Format { get; set; }

        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            var text = PageInfo == PageInfo.DateTime
                ? string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(Format) ? "{0}" : Format, DateTime.Now)
                : Text;
            writer.Add(MakeTextBrick(bounds, text));
            return bounds.Height;
        }
    }

    /// <summary>Text given as HTML or as RTF; it prints as plain text, and an HTML export keeps the HTML.</summary>
    public class XRRichText : XRControl, ISupportInitialize
    {
        private string _html;
        private string _rtf;

        public string Html
        {
            get => _html;
            set
            {
                _html = value;
                _rtf = null;
            }
        }

        public string SerializableRtfString
        {
            get => _rtf;
            set
            {
                _rtf = value;
                _html = null;
            }
        }

        public override string Text
        {
            get
            {
                if (_html != null)
                    return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(_html, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
                if (_rtf != null)
                    using (var box = new RichTextBox { Rtf = _rtf })
                        return box.Text;
                return base.Text;
            }
            set
            {
                base.Text = value;
                _html = null;
                _rtf = null;
            }
        }

        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            var brick = MakeTextBrick(bounds, Text);
            brick.Html = _html;
            writer.Add(brick);
            return bounds.Height;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>A horizontal line through the middle of the control, in its text colour.</summary>
    public class XRLine : XRControl
    {
        public int LineWidth { get; set; } = 1;

        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            writer.Add(new LineBrick { Bounds = bounds, Width = LineWidth, Color = ForeColor });
            return bounds.Height;
        }
    }

    /// <summary>Holds controls placed from its own top left; grows with them.</summary>
    public class XRPanel : XRControl
    {
        internal override float Write(ReportWriter writer, RectangleF bounds) =>
            writer.WriteControls(Controls, bounds.X, bounds.Y, bounds.Height);
    }

    /// <summary>What follows it starts on a new page.</summary>
    public class XRPageBreak : XRControl
    {
        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            writer.AddPageBreak(bounds.Y);
            return bounds.Height;
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }

        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            if (Image != null)
                writer.Add(new ImageBrick { Bounds = bounds, Image = Image, Stretch = Sizing == ImageSizeMode.StretchImage });
            return bounds.Height;
        }
    }

    /// <summary>Prints the body of another report (its header, rows and footer) in its place, growing to hold it.</summary>
    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }

        internal override float Write(ReportWriter writer, RectangleF bounds) =>
            ReportSource == null ? bounds.Height : Math.Max(bounds.Height, writer.WriteSubreport(ReportSource, bounds.X, bounds.Y));
    }

    /// <summary>A chart in a report; it prints as a picture of its series drawn on its diagram.</summary>
    public class XRChart : XRControl, ISupportInitialize
    {
        /// <summary>Resolution of the printed chart picture.</summary>
        private const float Dpi = 192;

        public SeriesCollection Series { get; } = new SeriesCollection();
        public Diagram Diagram { get; set; }
        public Legend Legend { get; } = new Legend();
        public PaletteRepository PaletteRepository { get; } = new PaletteRepository();

        /// <summary>The registered palette the series take their colours from (a plain default when none is registered under the name).</summary>
        public string PaletteName { get; set; }

        /// <summary>Replaces the series with the given ones.</summary>
        public Series[] SeriesSerializable
        {
            get
            {
                var series = new Series[Series.Count];
                Series.CopyTo(series, 0);
                return series;
            }
            set
            {
                Series.Clear();
                foreach (var series in value)
                    Series.Add(series);
            }
        }

        internal override float Write(ReportWriter writer, RectangleF bounds)
        {
            var picture = new Bitmap(Math.Max(1, (int)(bounds.Width * Dpi / 100)), Math.Max(1, (int)(bounds.Height * Dpi / 100)));
            picture.SetResolution(Dpi, Dpi);
            using (var graphics = Graphics.FromImage(picture))
            using (var font = new Font(Font.FontFamily, Font.SizeInPoints * 100f / 72f, Font.Style, GraphicsUnit.World))
            {
                graphics.Clear(BackColor.A > 0 ? BackColor : Color.White);
                graphics.ScaleTransform(Dpi / 100, Dpi / 100);
                ChartPainter.Draw(graphics, new RectangleF(0, 0, bounds.Width, bounds.Height), font, Series, Diagram, Legend,
                    PaletteRepository.Find(PaletteName));
            }
            writer.Add(new ImageBrick { Bounds = bounds, Image = picture, Stretch = true });
            return bounds.Height;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
