namespace gardelio.FuzzyDups
{
	public partial class MatchesBetweenSourcesSubreport
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchesBetweenSourcesSubreport));
			Detail = new DevExpress.XtraReports.UI.DetailBand();
			PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
			bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
			xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
			xrLine2 = new DevExpress.XtraReports.UI.XRLine();
			LegendReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			aliasXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			realSourceNameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			LegendReportDetail = new DevExpress.XtraReports.UI.DetailBand();
			LegendDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			dataSource1aNameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
			dataSource3NameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			dataSource3aNameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			dataSource2aNameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			xrLine1 = new DevExpress.XtraReports.UI.XRLine();
			dataSource1NameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			dataSource2NameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
			xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
			MainReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			percentDataSource1XrLabel = new DevExpress.XtraReports.UI.XRLabel();
			countDataSource3XrLabel = new DevExpress.XtraReports.UI.XRLabel();
			countDataSource2XrLabel = new DevExpress.XtraReports.UI.XRLabel();
			countDataSource1XrLabel = new DevExpress.XtraReports.UI.XRLabel();
			totalRecordXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			percentDataSource3XrLabel = new DevExpress.XtraReports.UI.XRLabel();
			percentDataSource2XrLabel = new DevExpress.XtraReports.UI.XRLabel();
			dataSourceNameXrLabel = new DevExpress.XtraReports.UI.XRLabel();
			MainReportDetail = new DevExpress.XtraReports.UI.DetailBand();
			MainDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			resources.ApplyResources(Detail, "Detail");
			Detail.Name = "Detail";
			Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			// 
			// PageHeader
			// 
			resources.ApplyResources(PageHeader, "PageHeader");
			PageHeader.Name = "PageHeader";
			PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			PageHeader.StylePriority.UseFont = false;
			// 
			// PageFooter
			// 
			PageFooter.Expanded = false;
			resources.ApplyResources(PageFooter, "PageFooter");
			PageFooter.Name = "PageFooter";
			PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			// 
			// topMarginBand1
			// 
			resources.ApplyResources(topMarginBand1, "topMarginBand1");
			topMarginBand1.Name = "topMarginBand1";
			// 
			// bottomMarginBand1
			// 
			resources.ApplyResources(bottomMarginBand1, "bottomMarginBand1");
			bottomMarginBand1.Name = "bottomMarginBand1";
			// 
			// xrLabel3
			// 
			resources.ApplyResources(xrLabel3, "xrLabel3");
			xrLabel3.Name = "xrLabel3";
			xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel3.StylePriority.UseFont = false;
			// 
			// xrLabel4
			// 
			resources.ApplyResources(xrLabel4, "xrLabel4");
			xrLabel4.Name = "xrLabel4";
			xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLabel5
			// 
			resources.ApplyResources(xrLabel5, "xrLabel5");
			xrLabel5.Name = "xrLabel5";
			xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLine2
			// 
			resources.ApplyResources(xrLine2, "xrLine2");
			xrLine2.Name = "xrLine2";
			// 
			// LegendReportHeader
			// 
			LegendReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine2, xrLabel5, xrLabel4, xrLabel3 });
			resources.ApplyResources(LegendReportHeader, "LegendReportHeader");
			LegendReportHeader.Name = "LegendReportHeader";
			// 
			// aliasXrLabel
			// 
			resources.ApplyResources(aliasXrLabel, "aliasXrLabel");
			aliasXrLabel.Name = "aliasXrLabel";
			aliasXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// realSourceNameXrLabel
			// 
			resources.ApplyResources(realSourceNameXrLabel, "realSourceNameXrLabel");
			realSourceNameXrLabel.Name = "realSourceNameXrLabel";
			realSourceNameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// LegendReportDetail
			// 
			LegendReportDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { realSourceNameXrLabel, aliasXrLabel });
			resources.ApplyResources(LegendReportDetail, "LegendReportDetail");
			LegendReportDetail.Name = "LegendReportDetail";
			LegendReportDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(LegendReportDetail_BeforePrint);
			// 
			// LegendDetailReport
			// 
			LegendDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { LegendReportDetail, LegendReportHeader });
			LegendDetailReport.Level = 1;
			LegendDetailReport.Name = "LegendDetailReport";
			// 
			// dataSource1aNameXrLabel
			// 
			resources.ApplyResources(dataSource1aNameXrLabel, "dataSource1aNameXrLabel");
			dataSource1aNameXrLabel.Name = "dataSource1aNameXrLabel";
			dataSource1aNameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLabel8
			// 
			resources.ApplyResources(xrLabel8, "xrLabel8");
			xrLabel8.Name = "xrLabel8";
			xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			xrLabel8.StylePriority.UseFont = false;
			// 
			// dataSource3NameXrLabel
			// 
			resources.ApplyResources(dataSource3NameXrLabel, "dataSource3NameXrLabel");
			dataSource3NameXrLabel.Name = "dataSource3NameXrLabel";
			dataSource3NameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// dataSource3aNameXrLabel
			// 
			resources.ApplyResources(dataSource3aNameXrLabel, "dataSource3aNameXrLabel");
			dataSource3aNameXrLabel.Name = "dataSource3aNameXrLabel";
			dataSource3aNameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// dataSource2aNameXrLabel
			// 
			resources.ApplyResources(dataSource2aNameXrLabel, "dataSource2aNameXrLabel");
			dataSource2aNameXrLabel.Name = "dataSource2aNameXrLabel";
			dataSource2aNameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLine1
			// 
			resources.ApplyResources(xrLine1, "xrLine1");
			xrLine1.Name = "xrLine1";
			// 
			// dataSource1NameXrLabel
			// 
			resources.ApplyResources(dataSource1NameXrLabel, "dataSource1NameXrLabel");
			dataSource1NameXrLabel.Name = "dataSource1NameXrLabel";
			dataSource1NameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// dataSource2NameXrLabel
			// 
			resources.ApplyResources(dataSource2NameXrLabel, "dataSource2NameXrLabel");
			dataSource2NameXrLabel.Name = "dataSource2NameXrLabel";
			dataSource2NameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLabel2
			// 
			resources.ApplyResources(xrLabel2, "xrLabel2");
			xrLabel2.Name = "xrLabel2";
			xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLabel1
			// 
			resources.ApplyResources(xrLabel1, "xrLabel1");
			xrLabel1.Name = "xrLabel1";
			xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// MainReportHeader
			// 
			MainReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel1, xrLabel2, dataSource2NameXrLabel, dataSource1NameXrLabel, xrLine1, dataSource2aNameXrLabel, dataSource3aNameXrLabel, dataSource3NameXrLabel, xrLabel8, dataSource1aNameXrLabel });
			resources.ApplyResources(MainReportHeader, "MainReportHeader");
			MainReportHeader.Name = "MainReportHeader";
			// 
			// percentDataSource1XrLabel
			// 
			resources.ApplyResources(percentDataSource1XrLabel, "percentDataSource1XrLabel");
			percentDataSource1XrLabel.Name = "percentDataSource1XrLabel";
			percentDataSource1XrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// countDataSource3XrLabel
			// 
			resources.ApplyResources(countDataSource3XrLabel, "countDataSource3XrLabel");
			countDataSource3XrLabel.Name = "countDataSource3XrLabel";
			countDataSource3XrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// countDataSource2XrLabel
			// 
			resources.ApplyResources(countDataSource2XrLabel, "countDataSource2XrLabel");
			countDataSource2XrLabel.Name = "countDataSource2XrLabel";
			countDataSource2XrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// countDataSource1XrLabel
			// 
			resources.ApplyResources(countDataSource1XrLabel, "countDataSource1XrLabel");
			countDataSource1XrLabel.Name = "countDataSource1XrLabel";
			countDataSource1XrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// totalRecordXrLabel
			// 
			resources.ApplyResources(totalRecordXrLabel, "totalRecordXrLabel");
			totalRecordXrLabel.Name = "totalRecordXrLabel";
			totalRecordXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// percentDataSource3XrLabel
			// 
			resources.ApplyResources(percentDataSource3XrLabel, "percentDataSource3XrLabel");
			percentDataSource3XrLabel.Name = "percentDataSource3XrLabel";
			percentDataSource3XrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			percentDataSource3XrLabel.StylePriority.UseTextAlignment = false;
			// 
			// percentDataSource2XrLabel
			// 
			resources.ApplyResources(percentDataSource2XrLabel, "percentDataSource2XrLabel");
			percentDataSource2XrLabel.Name = "percentDataSource2XrLabel";
			percentDataSource2XrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			percentDataSource2XrLabel.StylePriority.UseTextAlignment = false;
			// 
			// dataSourceNameXrLabel
			// 
			resources.ApplyResources(dataSourceNameXrLabel, "dataSourceNameXrLabel");
			dataSourceNameXrLabel.Name = "dataSourceNameXrLabel";
			dataSourceNameXrLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// MainReportDetail
			// 
			MainReportDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { dataSourceNameXrLabel, percentDataSource2XrLabel, percentDataSource3XrLabel, totalRecordXrLabel, countDataSource1XrLabel, countDataSource2XrLabel, countDataSource3XrLabel, percentDataSource1XrLabel });
			resources.ApplyResources(MainReportDetail, "MainReportDetail");
			MainReportDetail.Name = "MainReportDetail";
			MainReportDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(MainReportDetail_BeforePrint);
			// 
			// MainDetailReport
			// 
			MainDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { MainReportDetail, MainReportHeader });
			MainDetailReport.Level = 0;
			MainDetailReport.Name = "MainDetailReport";
			// 
			// MatchesBetweenSourcesSubreport
			// 
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, PageHeader, PageFooter, topMarginBand1, bottomMarginBand1, LegendDetailReport, MainDetailReport });
			resources.ApplyResources(this, "$this");
			Version = "17.1";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
		private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel4;
		private DevExpress.XtraReports.UI.XRLabel xrLabel5;
		private DevExpress.XtraReports.UI.XRLine xrLine2;
		private DevExpress.XtraReports.UI.ReportHeaderBand LegendReportHeader;
		private DevExpress.XtraReports.UI.XRLabel aliasXrLabel;
		private DevExpress.XtraReports.UI.XRLabel realSourceNameXrLabel;
		private DevExpress.XtraReports.UI.DetailBand LegendReportDetail;
		private DevExpress.XtraReports.UI.DetailReportBand LegendDetailReport;
		private DevExpress.XtraReports.UI.XRLabel dataSource1aNameXrLabel;
		private DevExpress.XtraReports.UI.XRLabel xrLabel8;
		private DevExpress.XtraReports.UI.XRLabel dataSource3NameXrLabel;
		private DevExpress.XtraReports.UI.XRLabel dataSource3aNameXrLabel;
		private DevExpress.XtraReports.UI.XRLabel dataSource2aNameXrLabel;
		private DevExpress.XtraReports.UI.XRLine xrLine1;
		private DevExpress.XtraReports.UI.XRLabel dataSource1NameXrLabel;
		private DevExpress.XtraReports.UI.XRLabel dataSource2NameXrLabel;
		private DevExpress.XtraReports.UI.XRLabel xrLabel2;
		private DevExpress.XtraReports.UI.XRLabel xrLabel1;
		private DevExpress.XtraReports.UI.ReportHeaderBand MainReportHeader;
		private DevExpress.XtraReports.UI.XRLabel percentDataSource1XrLabel;
		private DevExpress.XtraReports.UI.XRLabel countDataSource3XrLabel;
		private DevExpress.XtraReports.UI.XRLabel countDataSource2XrLabel;
		private DevExpress.XtraReports.UI.XRLabel countDataSource1XrLabel;
		private DevExpress.XtraReports.UI.XRLabel totalRecordXrLabel;
		private DevExpress.XtraReports.UI.XRLabel percentDataSource3XrLabel;
		private DevExpress.XtraReports.UI.XRLabel percentDataSource2XrLabel;
		private DevExpress.XtraReports.UI.XRLabel dataSourceNameXrLabel;
		private DevExpress.XtraReports.UI.DetailBand MainReportDetail;
		private DevExpress.XtraReports.UI.DetailReportBand MainDetailReport;
	}
}
