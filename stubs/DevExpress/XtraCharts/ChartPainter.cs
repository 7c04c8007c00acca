// Stand-in for the DevExpress WinForms suite (not served by any registry): draws a chart plainly
// with GDI+: its series as bars on an XY diagram (arguments along one axis, values along the other
// with a few grid lines), value labels at the bar ends and, unless hidden, a legend on the right.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    internal static class ChartPainter
    {
        private static readonly Color[] DefaultColors =
        {
            Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple,
            Color.SaddleBrown, Color.HotPink, Color.Gray, Color.Olive, Color.DarkCyan
        };

        public static void Draw(Graphics graphics, RectangleF bounds, Font font, IList<Series> series, Diagram diagram,
            Legend legend, Palette palette)
        {
            var colors = palette != null && palette.Count > 0 ? palette.ToArray() : DefaultColors;
            Color ColorOf(int index) => colors[index % colors.Length];
            var xy = diagram as XYDiagram;
            var rotated = xy?.Rotated ?? false;
            var area = RectangleF.Inflate(bounds, -4, -4);

            // Legend on the right, one line for each series shown in it.
            var inLegend = series.Where(s => s.ShowInLegend).ToList();
            if (legend != null && legend.Visibility != DefaultBoolean.False && inLegend.Count > 0)
            {
                var box = font.GetHeight(graphics);
                var width = inLegend.Max(s => graphics.MeasureString(s.Name ?? "", font).Width) + box * 2;
                var y = area.Top;
                foreach (var s in inLegend)
                {
                    using (var brush = new SolidBrush(ColorOf(series.IndexOf(s))))
                        graphics.FillRectangle(brush, area.Right - width, y + box * 0.15f, box * 0.7f, box * 0.7f);
                    graphics.DrawString(s.Name ?? "", font, Brushes.Black, area.Right - width + box, y);
                    y += box * 1.2f;
                }
                area.Width -= width + 4;
            }

            // Arguments: numbers in their numeric order, categories in the order they first come.
            var arguments = new List<string>();
            foreach (var s in series)
                foreach (var p in s.Points)
                    if (!arguments.Contains(p.Argument ?? ""))
                        arguments.Add(p.Argument ?? "");
            if (series.Count > 0 && series.All(s => s.ArgumentScaleType == ScaleType.Numerical))
                arguments = arguments.OrderBy(a => double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.MaxValue).ToList();
            var values = series.SelectMany(s => s.Points).Select(p => p.Value).ToList();
            var min = Math.Min(0, values.DefaultIfEmpty(0).Min());
            var max = Math.Max(0, values.DefaultIfEmpty(0).Max());
            if (max - min <= 0)
                max = min + 1;
            // Grid lines at a round step (1, 2, 2.5 or 5 times a power of ten), with room over the longest bar.
            var rough = (max - min) * 1.05 / 5;
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            var step = new[] { 1, 2, 2.5, 5, 10 }.Select(f => f * magnitude).First(f => f >= rough);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max * 1.05 / step) * step;
            var ticks = Enumerable.Range(0, (int)Math.Round((max - min) / step) + 1).Select(i => min + i * step).ToList();
            var format = series.FirstOrDefault()?.PointOptions.ValueNumericOptions ?? new NumericOptions();

            // Room for the argument labels and the value axis labels.
            var lineHeight = font.GetHeight(graphics);
            var valueTexts = ticks.Select(format.ToText).ToList();
            var plot = area;
            if (rotated)
            {
                var argumentWidth = arguments.Select(a => graphics.MeasureString(a, font).Width).DefaultIfEmpty(0).Max();
                plot = RectangleF.FromLTRB(area.Left + argumentWidth + 4, area.Top, area.Right - graphics.MeasureString(valueTexts.Last(), font).Width / 2, area.Bottom - lineHeight - 2);
            }
            else
            {
                var valueWidth = valueTexts.Max(t => graphics.MeasureString(t, font).Width);
                plot = RectangleF.FromLTRB(area.Left + valueWidth + 4, area.Top + lineHeight / 2, area.Right, area.Bottom - lineHeight - 2);
            }
            if (plot.Width <= 1 || plot.Height <= 1)
                return;

            // Value axis: grid lines and labels at the ticks.
            float ValuePosition(double value) => rotated
                ? plot.Left + (float)((value - min) / (max - min)) * plot.Width
                : plot.Bottom - (float)((value - min) / (max - min)) * plot.Height;
            for (var i = 0; i < ticks.Count; i++)
            {
                var v = ValuePosition(ticks[i]);
                var size = graphics.MeasureString(valueTexts[i], font);
                if (rotated)
                {
                    graphics.DrawLine(Pens.Gainsboro, v, plot.Top, v, plot.Bottom);
                    graphics.DrawString(valueTexts[i], font, Brushes.DimGray, v - size.Width / 2, plot.Bottom + 2);
                }
                else
                {
                    graphics.DrawLine(Pens.Gainsboro, plot.Left, v, plot.Right, v);
                    graphics.DrawString(valueTexts[i], font, Brushes.DimGray, plot.Left - size.Width - 2, v - size.Height / 2);
                }
            }

            // Argument axis: each argument gets an equal room, with the side margins before the first and after the last.
            var axisX = xy?.AxisX;
            var margin = axisX == null || axisX.VisualRange.AutoSideMargins ? 0.5 : axisX.VisualRange.SideMarginsValue;
            var span = Math.Max(arguments.Count - 1 + 2 * margin, 1);
            var room = (float)((rotated ? plot.Height : plot.Width) / span);
            float ArgumentPosition(int index) => rotated
                ? plot.Top + (float)(index + margin) * room
                : plot.Left + (float)(index + margin) * room;
            var zero = ValuePosition(0);
            var lastLabelEnd = float.MinValue;
            for (var a = 0; a < arguments.Count; a++)
            {
                var center = ArgumentPosition(a);
                var size = graphics.MeasureString(arguments[a], font);
                var start = center - (rotated ? size.Height : size.Width) / 2;
                if (!(axisX?.Label.ResolveOverlappingOptions.AllowHide ?? false) || start >= lastLabelEnd)
                {
                    if (rotated)
                        graphics.DrawString(arguments[a], font, Brushes.Black, plot.Left - size.Width - 4, start);
                    else
                        graphics.DrawString(arguments[a], font, Brushes.Black, start, plot.Bottom + 2);
                    lastLabelEnd = start + (rotated ? size.Height : size.Width);
                }

                // The series with a point at this argument share its bar room side by side.
                var present = series.Where(s => s.Points.Any(p => (p.Argument ?? "") == arguments[a])).ToList();
                for (var k = 0; k < present.Count; k++)
                {
                    var s = present[k];
                    var share = (float)Math.Max(0.05, Math.Min(1, (s.View as BarSeriesView)?.BarWidth ?? 0.6)) * room;
                    var barSize = share / present.Count;
                    var barStart = center - share / 2 + k * barSize;
                    var value = s.Points.First(p => (p.Argument ?? "") == arguments[a]).Value;
                    var end = ValuePosition(value);
                    var bar = rotated
                        ? RectangleF.FromLTRB(Math.Min(zero, end), barStart, Math.Max(zero, end), barStart + barSize)
                        : RectangleF.FromLTRB(barStart, Math.Min(zero, end), barStart + barSize, Math.Max(zero, end));
                    using (var brush = new SolidBrush(ColorOf(series.IndexOf(s))))
                        graphics.FillRectangle(brush, bar);
                    if (s.LabelsVisibility != DefaultBoolean.False)
                    {
                        var text = s.PointOptions.ValueNumericOptions.ToText(value);
                        var textSize = graphics.MeasureString(text, font);
                        if (rotated)
                            graphics.DrawString(text, font, Brushes.Black, bar.Right + 2, bar.Top + (bar.Height - textSize.Height) / 2);
                        else
                            graphics.DrawString(text, font, Brushes.Black, bar.Left + (bar.Width - textSize.Width) / 2, bar.Top - textSize.Height);
                    }
                }
            }
            graphics.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            graphics.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
        }
    }
}
