/*
 * Builds a printable summary report of a finished matching run and exports it. The second
 * constructor captures the match engine and project, and fills a statistics record with counts and
 * the run duration taken from the engine's log table. Build must run next: it has ResultAnalyzer
 * compute statistics, then draws both charts, fills the header labels and hands tables to the
 * subreports, returning early when cancellation is requested. After that, the document can be
 * written to PDF or HTML, or auto-saved. Auto-saving writes PDF, CSV and native copies and appends
 * the statistics record to the project's XML report history.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using gardelio.App;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.EngineGUI.ResultControls.Reports.XtraReports;
using gardelio.Globalization;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.Properties;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using log4net;
using gardelio.Engine.ResultControls.Reports;

namespace gardelio.FuzzyDups
{
    public class MatchReport : XtraReport
    {
       



        public MatchReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the designer controls and subreports
        /// exist before any field is set.
        /// </summary>
        public MatchReport(MatchEngine matchEngine, ProjectInfo projectInfo,
            ResultAnalyzer.OnAnalyzerProgressDelegate onAnalyzerProgress, CancellationToken cancellationToken)
            : this()
        {
            _matchEngine = matchEngine;
            _projectInfo = projectInfo;
            _projectName = projectInfo.ProjectName;
            ResultAnalyzer = new ResultAnalyzer(matchEngine, onAnalyzerProgress, cancellationToken);
            CancellationToken = cancellationToken;
            _reportListStats.ProjectName = _projectName;
            _reportListStats.DataSourceCount = projectInfo.DataSourceCount;
            _reportListStats.MatchDefinitionCount = projectInfo.MatchDefinitionBuilder.MultipleMatchDefinitionsManager.Count;
            _reportListStats.RecordCount = matchEngine.FinalScoresGroupsTable.RecordCount;
            // The last column of the last log row is read as the run's elapsed time; for a table
            // of 5 rows and 4 columns that is record 4, column 3.
            var recordNo = matchEngine.MatchingStats.LogTable.RecordCount - 1;
            var columnIndex = matchEngine.MatchingStats.LogTable.ColumnCount - 1;
            TimeSpan dura;
            var result = TimeSpan.TryParse((string)matchEngine.MatchingStats.LogTable.GetData(recordNo, columnIndex),
                out dura);
            // If the cell does not parse as a TimeSpan, a zero duration is stored, so the history
            // entry still gets a value.
            _reportListStats.Duration = result ? dura : new TimeSpan(0);
        }

        /// <summary>
        /// ResultAnalyzer.CalculateStatistics runs first because the charts and labels read its
        /// results. On cancellation, the method returns before anything else is filled, leaving the
        /// charts and subreports empty.
        /// </summary>
        public void Build()
        {
            ResultAnalyzer.CalculateStatistics();
            if (CancellationToken.IsCancellationRequested) return;
            CreatePotentialDuplicatesChart(ResultAnalyzer.ProportonOfPotentialDuplicates);
            CreateRangeChart();
            // Stamped when the report is built, not when matching finished.
            _reportListStats.FinishTime = DateTime.Now;
            FillReportLabels();
            // Portrait layout and fit-to-one-page-width are set on the report, its default printer
            // settings and the printing system alike.
            Landscape = false;
            DefaultPrinterSettingsUsing.UseLandscape = false;
            PrintingSystem.PageSettings.Landscape = false;
            PrintingSystem.Document.AutoFitToPagesWidth = 1;
            var columnsSubreport =
                ColumnsXrSubreport.ReportSource as MatchingColumnsSubreport;
            // The columns subreport lists the matching columns from this builder.
            columnsSubreport.MatchDefinitionBuilder = _projectInfo.MatchDefinitionBuilder;
            var data = ResultAnalyzer.CalculateIntersectionCountCommon(_projectInfo.DataSourceCount);
            {
                var matchBetweenSources = SourceMatchesXrSubreport.ReportSource as SourceMatchesSubreport;
                matchBetweenSources.SetDataSources(data);
            }
            // Hidden until its bitmap and legend data are assigned below, so a cancelled build
            // prints without a half-filled diagram.
            VennDiagramXrSubreport.Visible = false;
            var data2 = ResultAnalyzer.CalculateIntersectionCount();
            // A table cut short by cancellation has no rows to draw a diagram from.
            if (CancellationToken.IsCancellationRequested) return;
            var betweenSources = (MatchesBetweenSourcesSubreport)MatchesBeetweenSourcesXrSubreport.ReportSource;
            betweenSources.SourceTable = data2;
            // The same intersection table feeds the between-sources table, its legend decision,
            // its captions and the Venn diagram.
            betweenSources.SetLegendVisibility(ResultAnalyzer.IsNecessaryToShowLegend(data2, 12));
            betweenSources.UpdateLabelCaptions(data2);
            var vennDiagramCreator = new VennDiagramCreator(data2);
            var bitmap = vennDiagramCreator.CreateDiagram();
            var matchVennDiagram =
                VennDiagramXrSubreport.ReportSource as MatchVennDiagramSubreport;
            matchVennDiagram.VennDiagram = bitmap;
            matchVennDiagram.LegendData = data2;
            VennDiagramXrSubreport.Visible = true;

            // Shown only when the engine's log table exists and has at least one row.
            MatchStatsXrSubreport.Visible = false;
            if (_matchEngine.MatchingStats != null && _matchEngine.MatchingStats.LogTable != null
                && _matchEngine.MatchingStats.LogTable.RecordCount > 0)
            {
                var matchStatsReport = MatchStatsXrSubreport.ReportSource as MatchStatsSubreport;
                matchStatsReport.DataSourceTable = _matchEngine.MatchingStats.LogTable;
                MatchStatsXrSubreport.Visible = true;
            }
        }

        /// <summary>
        /// Text for the page header and the statistics line comes from the registration info,
        /// localized strings and ResultAnalyzer totals.
        /// </summary>
        private void FillReportLabels()
        {
            productXrLabel.Text = Registration.ProductNameAndVersion + " ver. " + Registration.ProductFullVersion;
            projectXrLabel.Html = Localizer.MatchReport.ProjectText + ": <i>" + _projectName + "</i>";
            // Month/day/year with a 12-hour clock and an AM/PM marker.
            xrPageInfo2.Format = "{0:MM/dd/yyyy hh:mm tt}";
            statsXrLabel.Text =
                $"{Resources.MatchReportNumberOfRecordsLbl}: {ResultAnalyzer.NumberOfRecords}       " +
                $"{Resources.MatchReportNumberOfMatchingGroupsLbl}: {ResultAnalyzer.GroupCount}       " +
                $"{Resources.MatchReportEstimatedPotentialDeletionsLbl}: {ResultAnalyzer.PotentialDeletions}";
        }

        /// <summary>
        /// Draws two one-point bars, one per series, coloured in order from the two-colour palette.
        /// Under the Percent format, the total's value 1 shows as 100%, so percent is a fraction.
        /// For example, 0.256 is rounded to 0.26 and shown as 26%.
        /// </summary>
        private void CreatePotentialDuplicatesChart(double percent)
        {
            var brushPalette = new Palette("New palette");
            brushPalette.Add(Color.SteelBlue);
            brushPalette.Add(Color.ForestGreen);

            proportionalXrChart.Series.Clear();
            var series = GetOnePointSeries("", false);
            series.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;
            AddPointToSeries(series, Localizer.MatchReport.TotalText, 1);
            proportionalXrChart.Series.Add(series);

            series = GetOnePointSeries("", false);
            series.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;
            AddPointToSeries(series, Localizer.MatchReport.MatchesFoundText, Math.Round(percent, 2));
            proportionalXrChart.Series.Add(series);
            proportionalXrChart.PaletteRepository.RegisterPalette(brushPalette);
            proportionalXrChart.PaletteName = brushPalette.Name;
        }

        /// <summary>
        /// Adds one bar series per score range. Leading ranges with a zero count are skipped, and
        /// each skip removes the first palette colour. Each range therefore keeps its own colour
        /// whether or not earlier empty ranges are drawn. Once a non-empty range is seen, every
        /// later range is added, including ranges with a zero count. For counts [0,0,5,0,3], three
        /// series are drawn, starting at PaleVioletRed.
        /// </summary>
        private void CreateRangeChart()
        {
            var brushPalette = new Palette("New palette");
            brushPalette.Add(Color.LightBlue);
            brushPalette.Add(Color.LightYellow);
            brushPalette.Add(Color.PaleVioletRed);
            brushPalette.Add(Color.LightGreen);
            brushPalette.Add(Color.RosyBrown);
            brushPalette.Add(Color.DarkGray);
            brushPalette.Add(Color.LightGray);
            brushPalette.Add(Color.OrangeRed);
            brushPalette.Add(Color.MediumOrchid);
            brushPalette.Add(Color.DarkMagenta);
            brushPalette.Add(Color.Blue);
            brushPalette.Add(Color.Yellow);
            brushPalette.Add(Color.Red);
            brushPalette.Add(Color.Green);
            brushPalette.Add(Color.Brown);
            brushPalette.Add(Color.Black);
            brushPalette.Add(Color.Gray);
            brushPalette.Add(Color.Orange);
            brushPalette.Add(Color.Orchid);
            brushPalette.Add(Color.Magenta);
            brushPalette.Add(Color.DarkSeaGreen);
            scoresXrChart.Series.Clear();
            var isRangeFind = false;
            // Counts the series actually added; used below to scale the bar width.
            var x = 0;
            for (var i = 0; i < ResultAnalyzer.ScoreRangeList.Count; i++)
            {
                var scoreRange = ResultAnalyzer.ScoreRangeList[i];
                if (!isRangeFind)
                {
                    isRangeFind = scoreRange.Count > 0;
                }

                if (isRangeFind)
                {
                    var series = GetOnePointSeries(scoreRange.Text, true);
                    AddPointToSeries(series, scoreRange.Text, scoreRange.Count);
                    scoresXrChart.Series.Add(series);
                    x = x + 1;
                }
                else if (brushPalette.Count > 0)
                {
                    brushPalette.RemoveAt(0);
                }
            }
            // Bar width grows with the number of bars: 3 bars give 16 × 3/20 = 2.4, and 20 bars
            // give 16.
            var koefOfColumnWidth = 1.0 * x / 20;
            for (var i = 0; i < scoresXrChart.Series.Count; i++)
            {
                ((BarSeriesView)scoresXrChart.Series[i].View).BarWidth = 16 * koefOfColumnWidth;
            }
           var diagram = (XYDiagram)scoresXrChart.Diagram;
            if (diagram != null)
            {
                // A fixed side margin of 1 replaces automatic margins, so the outer bars are not
                // clipped against the axis ends.
                diagram.AxisX.VisualRange.SideMarginsValue = 1;
                diagram.AxisX.VisualRange.AutoSideMargins = false;
            }
            scoresXrChart.PaletteRepository.RegisterPalette(brushPalette);
            scoresXrChart.PaletteName = brushPalette.Name;
            // Each series is flagged for the legend, but the legend itself is hidden here.
            scoresXrChart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
        }

        /// <summary>
        /// Creates an empty bar series; its single point is added separately by AddPointToSeries.
        /// </summary>
        private Series GetOnePointSeries(string name, bool showInLegend)
        {
            var series = new Series(name, ViewType.Bar);
            series.ShowInLegend = showInLegend;
            return series;
        }

        private void AddPointToSeries(Series series, string Text, double value)
        {
            var point = new SeriesPoint(Text, value);
            // A qualitative scale treats the text argument as a category label instead of a
            // number.
            series.ArgumentScaleType = ScaleType.Qualitative;
            series.Points.Add(point);
        }


        /// <summary>
        /// Enables the Open and Save commands, zooms to 1.25 and writes a PDF; unlike
        /// AutoSaveMatchReport, it does not call CreateDocument itself.
        /// </summary>
        public void SaveMatchReport(string fullFileName)
        {
            PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.All);
            PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Save, CommandVisibility.All);
            PrintingSystem.ExecCommand(PrintingSystemCommand.Zoom, new object[] { 1.25 });
            PrintingSystem.ExportToPdf(fullFileName);
        }

        public string ConvertToHtml()
        {
            PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.All);
            PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Save, CommandVisibility.All);
            PrintingSystem.ExecCommand(PrintingSystemCommand.Zoom, new object[] { 1.25 });

            var text = string.Empty;

            using (var stream = new MemoryStream())
            {
                // Embedding images keeps charts and the diagram inside the returned HTML string.
                var htmlOptions = new HtmlExportOptions { EmbedImagesInHTML = true };
                PrintingSystem.ExportToHtml(stream, htmlOptions);
                using (var reader = new StreamReader(stream))
                {
                    // The export leaves the stream positioned at its end; without rewinding,
                    // ReadToEnd would return an empty string.
                    stream.Seek(0, SeekOrigin.Begin);
                    text = reader.ReadToEnd();
                }
            }

            return text;
        }

        /// <summary>
        /// Generates the document, writes PDF and CSV copies under the AutosaveReport data folder
        /// and a native copy in the project's reports folder, then records it in the history.
        /// Returns the PDF path.
        /// </summary>
        public string AutoSaveMatchReport()
        {
            CreateDocument();
            PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.All);
            PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Save, CommandVisibility.All);
            PrintingSystem.ExecCommand(PrintingSystemCommand.Zoom, new object[] { 1.25 });
            var reportDate = DateTime.Now;
            var autosavePdfPath = Path.Combine(Paths.DataPath, "AutosaveReport");
            if (!Directory.Exists(autosavePdfPath)) Directory.CreateDirectory(autosavePdfPath);
            // Timestamp parts are not zero-padded: a report made at 9:05:07 contributes "9_5_7".
            // Names have one-second resolution, so two saves of the same project in the same
            // second share a name.
            var fileName = string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}_MatchingReport.pdf",
                reportDate.Year, reportDate.Month, reportDate.Day, reportDate.Hour,
                reportDate.Minute, reportDate.Second, _projectName);
            var fullPdfFileName = Path.Combine(autosavePdfPath, fileName);
            PrintingSystem.ExportToPdf(fullPdfFileName);

            // The CSV copy sits next to the PDF with the same base name.
            PrintingSystem.ExportToCsv(Path.ChangeExtension(fullPdfFileName, "csv"));

            var reportFolder = Path.Combine(Paths.DataPath, _projectName, "reports");
            if (!Directory.Exists(reportFolder)) Directory.CreateDirectory(reportFolder);

            var reportFileName = Path.GetFileNameWithoutExtension(fullPdfFileName);
            var fullReportFileName = Path.Combine(reportFolder, reportFileName);
            // The native document takes the PDF's base name; its path is stored in the statistics
            // record that goes into the history.
            PrintingSystem.SaveDocument(fullReportFileName);
            _reportListStats.ReportPath = fullReportFileName;
            AddNewReportToHistory();
            return fullPdfFileName;
        }

        /// <summary>
        /// Reads the whole history table, appends one record and rewrites the file. A missing file
        /// is created empty first, and an empty file is not read, since it holds no XML to parse.
        /// </summary>
        private void AddNewReportToHistory()
        {
            var pathHistory = ReportsListHelper.GetHistoryFilePath(_projectName);

            ReportsListHelper reportsListHelper = new ReportsListHelper();
            var dataTable = reportsListHelper.CreateReportsDataTable();

            if (!File.Exists(pathHistory))
            {
                File.Create(pathHistory).Close();
            }
            var fi = new FileInfo(pathHistory);
            if (fi.Length != 0)
                dataTable.ReadXml(pathHistory);

            reportsListHelper.AddNewRecord(dataTable, _reportListStats);
            dataTable.WriteXml(pathHistory);
        }


        #region Private members

        /// <summary>
        /// The same token passed to ResultAnalyzer; Build checks it after each long calculation.
        /// </summary>
        private readonly CancellationToken CancellationToken;
        private static readonly ILog Log = LogManager.GetLogger(typeof(MatchReport));
        private string _projectName;
        /// <summary>
        /// Filled in steps by the constructor, Build and AutoSaveMatchReport, then written to the
        /// history by AddNewReportToHistory.
        /// </summary>
        private ReportListStats _reportListStats;
        private ProjectInfo _projectInfo;
        private MatchEngine _matchEngine;
        /// <summary>
        /// Created only by the four-argument constructor; Build and FillReportLabels read it.
        /// </summary>
        public readonly ResultAnalyzer ResultAnalyzer;

        #endregion

        #region Designer generated code

        private IContainer components;

        private DetailBand Detail;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private ReportHeaderBand ReportHeader;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;
        public XRSubreport ColumnsXrSubreport;
        private XRLabel statsXrLabel;
        private XRLabel xrLabel4;
        private XRChart proportionalXrChart;
        private XRPanel xrPanel1;
        private XRChart scoresXrChart;
        private XRLabel xrLabel3;
        public XRSubreport MatchesBeetweenSourcesXrSubreport;
        public XRSubreport VennDiagramXrSubreport;
        private XRPageBreak xrPageBreak1;
        public XRSubreport MatchStatsXrSubreport;
        private XRLabel productXrLabel;
        private XRLine xrLine1;
        private XRLine xrLine2;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel emailXrLabel;
        private XRPictureBox xrPictureBox1;
        private XRRichText projectXrLabel;
        private FormattingRule formattingRule1;
        private XRSubreport SourceMatchesXrSubreport;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           

           

            var xyDiagram2 = new XYDiagram();
            var series2 = new Series();
            var xyDiagram3 = new XYDiagram();
            var series3 = new Series();
            var series4 = new Series();
            var resources = new ComponentResourceManager(typeof(MatchReport));
            Detail = new DetailBand();
            statsXrLabel = new XRLabel();
            xrLabel4 = new XRLabel();
            proportionalXrChart = new XRChart();
            xrPanel1 = new XRPanel();
            scoresXrChart = new XRChart();
            xrLabel3 = new XRLabel();
            xrPageBreak1 = new XRPageBreak();
            PageHeader = new PageHeaderBand();
            productXrLabel = new XRLabel();
            xrLine1 = new XRLine();
            xrLine2 = new XRLine();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            emailXrLabel = new XRLabel();
            xrPictureBox1 = new XRPictureBox();
            projectXrLabel = new XRRichText();
            PageFooter = new PageFooterBand();
            xrPageInfo1 = new XRPageInfo();
            xrPageInfo2 = new XRPageInfo();
            ReportHeader = new ReportHeaderBand();
            topMarginBand1 = new TopMarginBand();
            bottomMarginBand1 = new BottomMarginBand();
            formattingRule1 = new FormattingRule();
            MatchStatsXrSubreport = new XRSubreport();
            ColumnsXrSubreport = new XRSubreport();
            MatchesBeetweenSourcesXrSubreport = new XRSubreport();
            VennDiagramXrSubreport = new XRSubreport();
            SourceMatchesXrSubreport = new XRSubreport();
            ((ISupportInitialize)proportionalXrChart).BeginInit();
            ((ISupportInitialize)xyDiagram2).BeginInit();
            ((ISupportInitialize)series2).BeginInit();
            ((ISupportInitialize)scoresXrChart).BeginInit();
            ((ISupportInitialize)xyDiagram3).BeginInit();
            ((ISupportInitialize)series3).BeginInit();
            ((ISupportInitialize)series4).BeginInit();
            ((ISupportInitialize)projectXrLabel).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            Detail.Controls.AddRange(new XRControl[] {
            SourceMatchesXrSubreport,
            MatchStatsXrSubreport,
            ColumnsXrSubreport,
            statsXrLabel,
            xrLabel4,
            proportionalXrChart,
            xrPanel1,
            MatchesBeetweenSourcesXrSubreport,
            VennDiagramXrSubreport,
            xrPageBreak1});
            resources.ApplyResources(Detail, "Detail");
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            resources.ApplyResources(statsXrLabel, "statsXrLabel");
            statsXrLabel.Name = "statsXrLabel";
            statsXrLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            resources.ApplyResources(xrLabel4, "xrLabel4");
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.StylePriority.UseFont = false;
            resources.ApplyResources(proportionalXrChart, "proportionalXrChart");
            proportionalXrChart.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowHide = ((bool)(resources.GetObject("resource.AllowHide")));
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.Label.ResolveOverlappingOptions.AllowHide = ((bool)(resources.GetObject("resource.AllowHide1")));
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram2.PaneLayoutDirection = PaneLayoutDirection.Horizontal;
            xyDiagram2.Rotated = true;
            proportionalXrChart.Diagram = xyDiagram2;
            proportionalXrChart.Legend.Name = "Default Legend";
            proportionalXrChart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            proportionalXrChart.Name = "proportionalXrChart";
            series2.ArgumentScaleType = ScaleType.Numerical;
            series2.LabelsVisibility = DefaultBoolean.False;
            resources.ApplyResources(series2, "series1");
            series2.ShowInLegend = false;
            series2.ValueDataMembersSerializable = "100";
            proportionalXrChart.SeriesSerializable = new Series[] {
            series2};
            xrPanel1.Controls.AddRange(new XRControl[] {
            scoresXrChart,
            xrLabel3});
            resources.ApplyResources(xrPanel1, "xrPanel1");
            xrPanel1.Name = "xrPanel1";
            resources.ApplyResources(scoresXrChart, "scoresXrChart");
            scoresXrChart.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xyDiagram3.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram3.AxisY.VisibleInPanesSerializable = "-1";
            scoresXrChart.Diagram = xyDiagram3;
            scoresXrChart.Legend.Name = "Default Legend";
            scoresXrChart.Name = "scoresXrChart";
            resources.ApplyResources(series3, "series2");
            resources.ApplyResources(series4, "series3");
            scoresXrChart.SeriesSerializable = new Series[] {
            series3,
            series4};
            resources.ApplyResources(xrLabel3, "xrLabel3");
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.StylePriority.UseFont = false;
            resources.ApplyResources(xrPageBreak1, "xrPageBreak1");
            xrPageBreak1.Name = "xrPageBreak1";
            PageHeader.Controls.AddRange(new XRControl[] {
            productXrLabel,
            xrLine1,
            xrLine2,
            xrLabel1,
            xrLabel2,
            emailXrLabel,
            xrPictureBox1,
            projectXrLabel});
            resources.ApplyResources(PageHeader, "PageHeader");
            PageHeader.Name = "PageHeader";
            PageHeader.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            resources.ApplyResources(productXrLabel, "productXrLabel");
            productXrLabel.Name = "productXrLabel";
            productXrLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            productXrLabel.StylePriority.UseFont = false;
            resources.ApplyResources(xrLine1, "xrLine1");
            xrLine1.Name = "xrLine1";
            resources.ApplyResources(xrLine2, "xrLine2");
            xrLine2.Name = "xrLine2";
            resources.ApplyResources(xrLabel1, "xrLabel1");
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.StylePriority.UseFont = false;
            resources.ApplyResources(xrLabel2, "xrLabel2");
            xrLabel2.Name = "xrLabel2";
            xrLabel2.NavigateUrl = "www.vendor.example";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseForeColor = false;
            resources.ApplyResources(emailXrLabel, "emailXrLabel");
            emailXrLabel.Name = "emailXrLabel";
            emailXrLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            emailXrLabel.StylePriority.UseFont = false;
            emailXrLabel.StylePriority.UseForeColor = false;
            xrPictureBox1.Image = ((Image)(resources.GetObject("xrPictureBox1.Image")));
            resources.ApplyResources(xrPictureBox1, "xrPictureBox1");
            xrPictureBox1.Name = "xrPictureBox1";
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            resources.ApplyResources(projectXrLabel, "projectXrLabel");
            projectXrLabel.Name = "projectXrLabel";
            projectXrLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            projectXrLabel.SerializableRtfString = ((string)(resources.GetObject("projectXrLabel.SerializableRtfString")));
            PageFooter.Controls.AddRange(new XRControl[] {
            xrPageInfo1,
            xrPageInfo2});
            resources.ApplyResources(PageFooter, "PageFooter");
            PageFooter.Name = "PageFooter";
            PageFooter.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            resources.ApplyResources(xrPageInfo1, "xrPageInfo1");
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.StylePriority.UseFont = false;
            resources.ApplyResources(xrPageInfo2, "xrPageInfo2");
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.StylePriority.UseFont = false;
            resources.ApplyResources(ReportHeader, "ReportHeader");
            ReportHeader.Name = "ReportHeader";
            resources.ApplyResources(topMarginBand1, "topMarginBand1");
            topMarginBand1.Name = "topMarginBand1";
            resources.ApplyResources(bottomMarginBand1, "bottomMarginBand1");
            bottomMarginBand1.Name = "bottomMarginBand1";
            formattingRule1.Name = "formattingRule1";
            resources.ApplyResources(MatchStatsXrSubreport, "MatchStatsXrSubreport");
            MatchStatsXrSubreport.Name = "MatchStatsXrSubreport";
            MatchStatsXrSubreport.ReportSource = new MatchStatsSubreport();
            resources.ApplyResources(ColumnsXrSubreport, "ColumnsXrSubreport");
            ColumnsXrSubreport.Name = "ColumnsXrSubreport";
            ColumnsXrSubreport.ReportSource = new MatchingColumnsSubreport();
            resources.ApplyResources(MatchesBeetweenSourcesXrSubreport, "MatchesBeetweenSourcesXrSubreport");
            MatchesBeetweenSourcesXrSubreport.Name = "MatchesBeetweenSourcesXrSubreport";
            MatchesBeetweenSourcesXrSubreport.ReportSource = new MatchesBetweenSourcesSubreport();
            resources.ApplyResources(VennDiagramXrSubreport, "VennDiagramXrSubreport");
            VennDiagramXrSubreport.Name = "VennDiagramXrSubreport";
            VennDiagramXrSubreport.ReportSource = new MatchVennDiagramSubreport();
            resources.ApplyResources(SourceMatchesXrSubreport, "SourceMatchesXrSubreport");
            SourceMatchesXrSubreport.Name = "SourceMatchesXrSubreport";
            SourceMatchesXrSubreport.ReportSource = new SourceMatchesSubreport();
            Bands.AddRange(new Band[] {
            Detail,
            PageHeader,
            PageFooter,
            ReportHeader,
            topMarginBand1,
            bottomMarginBand1});
            resources.ApplyResources(this, "$this");
            FormattingRuleSheet.AddRange(new FormattingRule[] {
            formattingRule1});
            Version = "17.1";
            ((ISupportInitialize)xyDiagram2).EndInit();
            ((ISupportInitialize)series2).EndInit();
            ((ISupportInitialize)proportionalXrChart).EndInit();
            ((ISupportInitialize)xyDiagram3).EndInit();
            ((ISupportInitialize)series3).EndInit();
            ((ISupportInitialize)series4).EndInit();
            ((ISupportInitialize)scoresXrChart).EndInit();
            ((ISupportInitialize)projectXrLabel).EndInit();
            ((ISupportInitialize)this).EndInit();

        }

        /// <summary>
        /// Disposes the designer container when present, then the report's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
