using System.Data;
using DevExpress.XtraReports.UI;
using gardelio.EngineGUI.ResultControls.Reports.XtraReports;
using gardelio.XtraGridHelper;

namespace gardelio.FuzzyDups
{
    /// <summary>
    /// The run's log in the summary report: a row for each logged step of the match, with the
    /// log table's columns.
    /// </summary>
    public class MatchStatsSubreport : XtraReport
    {
        private const float TableWidth = 650F;

        private readonly ReportHeaderBand ReportHeader = new ReportHeaderBand();
        private readonly DetailBand Detail = new DetailBand();
        private IContainer2CoordsMapper _dataSourceTable;

        public MatchStatsSubreport()
        {
            ReportHeader.Controls.Add(ReportTableLayout.CreateLabel("Match Log", 0F, 0F, TableWidth, true));
            ReportHeader.HeightF = 25F;
            Detail.BeforePrint += (sender, e) => ReportTableLayout.FillDetail(this, Detail);
            Bands.AddRange(new Band[] { ReportHeader, Detail });
        }

        /// <summary>The match log; its rows are copied when it is set.</summary>
        public IContainer2CoordsMapper DataSourceTable
        {
            get { return _dataSourceTable; }
            set
            {
                _dataSourceTable = value;
                var table = new DataTable("Match Log");
                for (var i = 0; i < value.ColumnCount; i++)
                {
                    table.Columns.Add(new DataColumn("c" + i) { Caption = value.GetColumnName(i) });
                }
                for (var r = 0; r < value.RecordCount; r++)
                {
                    var dataRow = table.NewRow();
                    for (var i = 0; i < value.ColumnCount; i++)
                    {
                        dataRow[i] = System.Convert.ToString(value.GetData(r, i));
                    }
                    table.Rows.Add(dataRow);
                }
                ReportTableLayout.Lay(this, ReportHeader, Detail, table, 25F, TableWidth);
            }
        }
    }
}
