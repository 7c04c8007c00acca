using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace gardelio.EngineGUI.ResultControls.Reports.XtraReports
{
    /// <summary>
    /// One part of the matches between sources: its table (source, total records, then a column
    /// for each of up to six sources) with the column names as captions over a row for each source.
    /// </summary>
    public class SourceMatchesPartialSubreport : XtraReport
    {
        private const float TableWidth = 900F;

        private readonly ReportHeaderBand ReportHeader = new ReportHeaderBand();
        private readonly DetailBand Detail = new DetailBand();

        public SourceMatchesPartialSubreport()
        {
            Detail.BeforePrint += (sender, e) => ReportTableLayout.FillDetail(this, Detail);
            Bands.AddRange(new Band[] { ReportHeader, Detail });
            Landscape = true;
            Margins = new System.Drawing.Printing.Margins(100, 100, 39, 29);
        }

        /// <summary>Writes the table's name and its column captions over its rows.</summary>
        public void SetCaptions()
        {
            var table = (DataTable)DataSource;
            ReportHeader.Controls.Clear();
            ReportHeader.Controls.Add(ReportTableLayout.CreateLabel(table.TableName, 0F, 0F, TableWidth, true));
            ReportTableLayout.Lay(this, ReportHeader, Detail, table, 20F, TableWidth);
        }
    }
}
