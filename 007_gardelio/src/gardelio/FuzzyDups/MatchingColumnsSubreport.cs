using System.Data;
using DevExpress.XtraReports.UI;
using gardelio.EngineGUI.ResultControls.Reports.XtraReports;
using gardelio.Matching;

namespace gardelio.FuzzyDups
{
    /// <summary>
    /// The mapped columns of the summary report: a column for each source and a row for each
    /// included mapping, naming the field of each source (empty where a source has none).
    /// </summary>
    public class MatchingColumnsSubreport : XtraReport
    {
        private const float TableWidth = 650F;

        private readonly ReportHeaderBand ReportHeader = new ReportHeaderBand();
        private readonly DetailBand Detail = new DetailBand();
        private MatchDefinitionBuilder _matchDefinitionBuilder;

        public MatchingColumnsSubreport()
        {
            ReportHeader.Controls.Add(ReportTableLayout.CreateLabel("Mapped Columns", 0F, 0F, TableWidth, true));
            ReportHeader.HeightF = 25F;
            Detail.BeforePrint += (sender, e) => ReportTableLayout.FillDetail(this, Detail);
            Bands.AddRange(new Band[] { ReportHeader, Detail });
        }

        public MatchDefinitionBuilder MatchDefinitionBuilder
        {
            get { return _matchDefinitionBuilder; }
            set
            {
                _matchDefinitionBuilder = value;
                var fields = value.AvailableFields;
                var table = new DataTable("Mapped Columns");
                for (var i = 0; i < fields.TableCount; i++)
                {
                    table.Columns.Add(new DataColumn("c" + i) { Caption = fields.GetTableName(i) });
                }
                foreach (var row in fields.MappedFieldsRowList)
                {
                    if (row.IsEmpty || !row.Include)
                    {
                        continue;
                    }
                    var dataRow = table.NewRow();
                    for (var i = 0; i < fields.TableCount; i++)
                    {
                        dataRow[i] = row[fields.GetTableName(i)]?.FieldName ?? "";
                    }
                    table.Rows.Add(dataRow);
                }
                ReportTableLayout.Lay(this, ReportHeader, Detail, table, 25F, TableWidth);
            }
        }
    }
}
