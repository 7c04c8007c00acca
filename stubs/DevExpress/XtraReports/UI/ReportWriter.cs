// Stand-in for the DevExpress WinForms suite (not served by any registry): prints bands and their
// controls from the top down into a flow of bricks, which the printing system cuts into pages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    internal class ReportWriter
    {
        /// <summary>The band being printed; every brick written gets it as its row.</summary>
        private object _row;

        /// <summary>What has been printed; its Height is where the next band goes.</summary>
        public BrickFlow Flow { get; } = new BrickFlow();

        public void Add(Brick brick)
        {
            brick.Row = _row;
            Flow.Bricks.Add(brick);
        }

        public void AddPageBreak(float y)
        {
            Flow.PageBreaks.Add(y);
        }

        /// <summary>Report header, then for each data row the detail band and the visible detail reports, then report footer.</summary>
        public void WriteBody(XtraReportBase report, float x)
        {
            foreach (var band in report.Bands.OfType<ReportHeaderBand>())
                WriteBand(band, x);
            var detail = report.Bands.OfType<DetailBand>().FirstOrDefault();
            var detailReports = report.Bands.OfType<DetailReportBand>().OrderBy(b => b.Level).ToList();
            foreach (var row in report.GetRows())
            {
                report.SetCurrentRow(row);
                if (detail != null)
                    WriteBand(detail, x);
                foreach (var detailReport in detailReports.Where(b => b.Visible))
                    WriteBody(detailReport, x);
            }
            report.SetCurrentRow(null);
            foreach (var band in report.Bands.OfType<ReportFooterBand>())
                WriteBand(band, x);
        }

        /// <summary>Prints a visible band whose BeforePrint handlers do not cancel it (they may also hide it).</summary>
        public void WriteBand(Band band, float x)
        {
            if (!band.Visible || !band.RaiseBeforePrint() || !band.Visible)
                return;
            var outer = _row;
            _row = new object();
            var top = Flow.Height;
            Flow.Height = top + WriteControls(band.Controls, x, top, band.HeightF);
            _row = outer;
        }

        /// <summary>
        /// Prints the visible controls of a band or panel whose top left is at (x, top), and returns the
        /// height taken: the given height, more when a control grows (controls below a grown one move
        /// down by its growth).
        /// </summary>
        public float WriteControls(IEnumerable<XRControl> controls, float x, float top, float height)
        {
            var grown = new List<(float Bottom, float Extra)>();
            var bottom = height;
            foreach (var control in controls.Where(c => c.Visible).OrderBy(c => c.LocationFloat.Y))
            {
                var location = control.LocationFloat;
                var y = location.Y + grown.Where(g => g.Bottom <= location.Y + 0.5f).Sum(g => g.Extra);
                var used = control.Write(this, new RectangleF(x + location.X, top + y, control.SizeF.Width, control.SizeF.Height));
                if (used > control.SizeF.Height)
                    grown.Add((location.Y + control.SizeF.Height, used - control.SizeF.Height));
                bottom = Math.Max(bottom, y + used);
            }
            return Math.Max(bottom, height + grown.Sum(g => g.Extra));
        }

        /// <summary>Prints a report's body (no page header, footer or margins) at (x, top) and returns its height.</summary>
        public float WriteSubreport(XtraReport report, float x, float top)
        {
            var outerHeight = Flow.Height;
            Flow.Height = top;
            WriteBody(report, x);
            var used = Flow.Height - top;
            Flow.Height = outerHeight;
            return used;
        }
    }
}
