using System.Data;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace gardelio.EngineGUI.ResultControls.Reports.XtraReports
{
    /// <summary>
    /// Lays a table out in a report: a caption label for each column under the header's title, and
    /// a label for each column in the detail band, filled from the row being printed.
    /// </summary>
    internal static class ReportTableLayout
    {
        private const float RowHeight = 20F;

        /// <summary>A label at a place, bold when it is a caption.</summary>
        public static XRLabel CreateLabel(string text, float x, float y, float width, bool bold)
        {
            return new XRLabel
            {
                Text = text,
                LocationFloat = new PointFloat(x, y),
                SizeF = new SizeF(width, RowHeight),
                Padding = new PaddingInfo(2, 2, 0, 0, 100F),
                Font = new Font("Arial", 9F, bold ? FontStyle.Bold : FontStyle.Regular)
            };
        }

        /// <summary>
        /// Binds the report to the table and replaces the caption row of the header (placed at top)
        /// and the labels of the detail band; the columns share the width equally.
        /// </summary>
        public static void Lay(XtraReport report, ReportHeaderBand header, DetailBand detail, DataTable table, float top, float width)
        {
            for (var i = header.Controls.Count - 1; i >= 0; i--)
            {
                if (header.Controls[i].LocationFloat.Y >= top)
                {
                    header.Controls.RemoveAt(i);
                }
            }
            detail.Controls.Clear();
            report.DataSource = table;
            var columnWidth = width / System.Math.Max(1, table.Columns.Count);
            for (var i = 0; i < table.Columns.Count; i++)
            {
                header.Controls.Add(CreateLabel(table.Columns[i].Caption, i * columnWidth, top, columnWidth, true));
                detail.Controls.Add(CreateLabel("", i * columnWidth, 0F, columnWidth, false));
            }
            header.HeightF = top + RowHeight;
            detail.HeightF = RowHeight;
        }

        /// <summary>Puts the values of the row being printed into the detail band's labels (the handler of its BeforePrint).</summary>
        public static void FillDetail(XtraReportBase report, DetailBand detail)
        {
            var row = (report.GetCurrentRow() as DataRowView)?.Row;
            for (var i = 0; i < detail.Controls.Count; i++)
            {
                detail.Controls[i].Text = row == null || i >= row.Table.Columns.Count ? "" : System.Convert.ToString(row[i]);
            }
        }
    }
}
