using System.Data;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using gardelio.EngineGUI.ResultControls.Reports.XtraReports;

namespace gardelio.FuzzyDups
{
    /// <summary>
    /// The Venn diagram of the sources' overlaps in the summary report, with a legend row for each
    /// source drawn (its name and record count).
    /// </summary>
    public class MatchVennDiagramSubreport : XtraReport
    {
        private const float DiagramSize = 400F;

        private readonly ReportHeaderBand ReportHeader = new ReportHeaderBand();
        private readonly DetailBand Detail = new DetailBand();
        private readonly XRPictureBox diagramXrPictureBox = new XRPictureBox();
        private DataTable _legendData;

        public MatchVennDiagramSubreport()
        {
            diagramXrPictureBox.LocationFloat = new PointFloat(0F, 25F);
            diagramXrPictureBox.SizeF = new SizeF(DiagramSize, DiagramSize);
            diagramXrPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            ReportHeader.Controls.Add(ReportTableLayout.CreateLabel("Venn Diagram", 0F, 0F, DiagramSize, true));
            ReportHeader.Controls.Add(diagramXrPictureBox);
            ReportHeader.HeightF = DiagramSize + 30F;
            Detail.BeforePrint += (sender, e) => ReportTableLayout.FillDetail(this, Detail);
            Bands.AddRange(new Band[] { ReportHeader, Detail });
        }

        public Bitmap VennDiagram
        {
            get { return (Bitmap)diagramXrPictureBox.Image; }
            set { diagramXrPictureBox.Image = value; }
        }

        /// <summary>The intersection table the diagram was drawn from; its first three sources are the legend.</summary>
        public DataTable LegendData
        {
            get { return _legendData; }
            set
            {
                _legendData = value;
                var table = new DataTable("Legend");
                table.Columns.Add(new DataColumn("Name") { Caption = Properties.Resources.SummaryReportDataSourceColumnCaption });
                table.Columns.Add(new DataColumn("Total") { Caption = Properties.Resources.SummaryReportTotalRecordColumnCaption });
                for (var i = 0; i < value.Rows.Count && i < 3; i++)
                {
                    table.Rows.Add(value.Rows[i][SummaryReportFields.DataSourceName.ToString()],
                        value.Rows[i][SummaryReportFields.TotalRecords.ToString()]);
                }
                ReportTableLayout.Lay(this, ReportHeader, Detail, table, DiagramSize + 30F, DiagramSize);
            }
        }
    }
}
