/*
 * Summarizes record matches between up to three data sources, with one detail row per source.
 * SourceTable binds the same DataTable to the main and legend detail reports, so a row's index in
 * either report is its source position. With the legend shown, main rows name each source by a
 * lettered alias and the legend maps aliases to real names. With it hidden, real names appear
 * directly, and UpdateLabelCaptions copies them into the column headers, so call it after setting
 * SourceTable and legend visibility.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace gardelio.FuzzyDups
{
	public partial class MatchesBetweenSourcesSubreport : XtraReport
	{
		public MatchesBetweenSourcesSubreport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Row count of the bound table, that is, the number of sources; it decides how many source
		/// columns stay visible.
		/// </summary>
		private int _dataSourceCount => (MainDetailReport.DataSource as DataTable).Rows.Count;

		private bool _isLegendVisible => LegendDetailReport.Visible;

		/// <summary>
		/// Both detail reports must share one table, because each row's BeforePrint handler looks
		/// up that row's position in the legend's table.
		/// </summary>
		public DataTable SourceTable
		{
			get { return MainDetailReport.DataSource as DataTable; }
			set
			{
				MainDetailReport.DataSource = value;
				LegendDetailReport.DataSource = value;
			}
		}
		
		public void SetLegendVisibility(bool visible) => LegendDetailReport.Visible = visible;

		public void UpdateLabelCaptions(DataTable dataTable)
		{
			var sourceLabelsArray = new[,]
			{
				{ dataSource1NameXrLabel, dataSource1aNameXrLabel }, 
				{ dataSource2NameXrLabel, dataSource2aNameXrLabel }, 
				{ dataSource3NameXrLabel, dataSource3aNameXrLabel }
			};

			// With the legend hidden, rows 0 to 2 fill the three header label pairs; with two
			// rows, the third pair is hidden.
			if (!_isLegendVisible && SourceTable != null)
			{
				for (var i = 0; i < 3; i++)
				{
					if (i < _dataSourceCount)
					{
						var dataSourceName = (string)SourceTable.Rows[i][SummaryReportFields.DataSourceName.ToString()];
						sourceLabelsArray[i, 0].Text = dataSourceName;
						sourceLabelsArray[i, 1].Text = dataSourceName;
					}
					else
					{
						sourceLabelsArray[i, 0].Visible = false;
						sourceLabelsArray[i, 1].Visible = false;
					}
				}
			}
		}

		private void MainReportDetail_BeforePrint(object sender, PrintEventArgs e)
		{
			var dataSourceSummaryRow = (MainDetailReport.GetCurrentRow() as DataRowView)?.Row;

			if (dataSourceSummaryRow == null) return;

			var orderNumber =
				((DataTable)LegendDetailReport.DataSource).Rows
					.IndexOf(dataSourceSummaryRow);

			// Index 0 becomes letter A and 1 becomes B, matching the alias the legend prints for
			// the same row.
			var dataSourceName =
				_isLegendVisible ?
					$"{Properties.Resources.MatchReportSourceLbl} {(char)(65 + orderNumber)}" :
					(string)dataSourceSummaryRow[SummaryReportFields.DataSourceName.ToString()];

			dataSourceNameXrLabel.Text = dataSourceName;

			// With two sources, the third column group is hidden and the second is shown.
			dataSource3NameXrLabel.Visible =
			countDataSource3XrLabel.Visible =
			dataSource3aNameXrLabel.Visible =
			percentDataSource3XrLabel.Visible =
				_dataSourceCount >= 3;

			dataSource2NameXrLabel.Visible =
			countDataSource2XrLabel.Visible =
			dataSource2aNameXrLabel.Visible =
			percentDataSource2XrLabel.Visible =
				_dataSourceCount >= 2;

			totalRecordXrLabel.Text =
				((int) dataSourceSummaryRow[SummaryReportFields.TotalRecords.ToString()]).ToString();
			countDataSource1XrLabel.Text =
				((int) dataSourceSummaryRow[SummaryReportFields.RecordsA.ToString()]).ToString();
			countDataSource2XrLabel.Text =
				((int)dataSourceSummaryRow[SummaryReportFields.RecordsB.ToString()]).ToString();
			countDataSource3XrLabel.Text =
				((int)dataSourceSummaryRow[SummaryReportFields.RecordsC.ToString()]).ToString();

			// The percent columns are cast to int, so the table must store them as integers; for
			// example, 42 prints as "42 %".
			percentDataSource1XrLabel.Text =
				$"{(int)dataSourceSummaryRow[SummaryReportFields.PercentA.ToString()]} %";
			percentDataSource2XrLabel.Text =
				$"{(int)dataSourceSummaryRow[SummaryReportFields.PercentB.ToString()]} %";
			percentDataSource3XrLabel.Text =
				$"{(int)dataSourceSummaryRow[SummaryReportFields.PercentC.ToString()]} %";
		}

		private void LegendReportDetail_BeforePrint(object sender, PrintEventArgs e)
		{
			var dataSourceSummaryRow = (LegendDetailReport.GetCurrentRow() as DataRowView)?.Row;

			if (dataSourceSummaryRow == null) return;

			var dataSourceName = (string)dataSourceSummaryRow[SummaryReportFields.DataSourceName.ToString()];

			var orderNumber =
				((DataTable) LegendDetailReport.DataSource).Rows
					.IndexOf(dataSourceSummaryRow);

			aliasXrLabel.Text = $"{Properties.Resources.MatchReportSourceLbl} {(char) (65 + orderNumber)}";

			realSourceNameXrLabel.Text = dataSourceName;
		}
	}
}
