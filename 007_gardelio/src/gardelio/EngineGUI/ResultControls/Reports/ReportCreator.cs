/*
 * Builds match reports from a match engine and project. BuildAndSaveSummaryReport builds and
 * auto-saves a report, keeping the saved path in a shared static field. CreateReports builds a
 * portrait report that cannot be cancelled. It fills the subreports with intersection counts, a
 * Venn diagram, column definitions and optional matching stats, then renders the document.
 */
using System.Data;
using System.Threading;
using DevExpress.XtraReports.UI;
using gardelio.Matching;
using gardelio.Matching.Project;
using log4net;

namespace gardelio.EngineGUI.ResultControls.Reports
{
    class ReportCreator
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ReportCreator));
        
        /// <summary>
        /// Shared across calls. It stays empty until the first auto-save and is overwritten by each
        /// later one.
        /// </summary>
        public static string AutoSaveFullFileName = string.Empty;

        public static FuzzyDups.MatchReport BuildAndSaveSummaryReport(MatchEngine matchEngine, 
            ProjectInfo projectInfo, 
            FuzzyDups.ResultAnalyzer.OnAnalyzerProgressDelegate onAnalyzerProgress,
            CancellationToken cancellationToken)
        {
            Log.Info("Creating match report...");
            var report = new FuzzyDups.MatchReport(matchEngine, projectInfo, onAnalyzerProgress, cancellationToken);
            report.Build();
            AutoSaveFullFileName = report.AutoSaveMatchReport();
            Log.Info("Match report created.");
            return report;
        }

        public static FuzzyDups.MatchReport CreateReports(MatchEngine matchEngine, ProjectInfo projectInfo)
        {
            // There is no progress callback, and a default CancellationToken can never be
            // cancelled.
            var report = new FuzzyDups.MatchReport(matchEngine, projectInfo, null, new CancellationToken());
            report.Build();
            // Portrait orientation is set in three places: the report, its default printer
            // settings and the printing system page settings.
            report.Landscape = false;
            report.DefaultPrinterSettingsUsing.UseLandscape = false;
            report.PrintingSystem.PageSettings.Landscape = false;
            report.PrintingSystem.Document.AutoFitToPagesWidth = 1;
            // This one table feeds the diagram, the legend decision, the label captions and the
            // Venn legend.
            DataTable venDiagVennDiagramCountData = report.ResultAnalyzer.CalculateIntersectionCount();
            VennDiagramCreator vennDiagramCreator = new VennDiagramCreator(venDiagVennDiagramCountData);
            System.Drawing.Bitmap vennDiagram = vennDiagramCreator.CreateDiagram();
            ((FuzzyDups.MatchingColumnsSubreport)report.ColumnsXrSubreport.ReportSource).MatchDefinitionBuilder =
                projectInfo.MatchDefinitionBuilder;
            bool doShowLegend = report.ResultAnalyzer.IsNecessaryToShowLegend(venDiagVennDiagramCountData, 12);
            FuzzyDups.MatchesBetweenSourcesSubreport recordsFoundSource = report.MatchesBeetweenSourcesXrSubreport.ReportSource as FuzzyDups.MatchesBetweenSourcesSubreport;
            recordsFoundSource.SourceTable = venDiagVennDiagramCountData;
            recordsFoundSource.SetLegendVisibility(doShowLegend);
                recordsFoundSource.UpdateLabelCaptions(venDiagVennDiagramCountData);
            // The subreport is hidden while its diagram and legend data are assigned, then shown
            // again.
            report.VennDiagramXrSubreport.Visible = false;
            FuzzyDups.MatchVennDiagramSubreport vennDiagramSource = report.VennDiagramXrSubreport.ReportSource as FuzzyDups.MatchVennDiagramSubreport;
            vennDiagramSource.VennDiagram = vennDiagram;
            vennDiagramSource.LegendData = venDiagVennDiagramCountData;
            report.VennDiagramXrSubreport.Visible = true;
            // The stats subreport stays hidden unless the engine has a log table with at least one
            // record.
            report.MatchStatsXrSubreport.Visible = false;
            if (matchEngine.MatchingStats != null && matchEngine.MatchingStats.LogTable != null
                && matchEngine.MatchingStats.LogTable.RecordCount > 0)
            {
                FuzzyDups.MatchStatsSubreport statsSource = report.MatchStatsXrSubreport.ReportSource as FuzzyDups.MatchStatsSubreport;
                statsSource.DataSourceTable = matchEngine.MatchingStats.LogTable;
                report.MatchStatsXrSubreport.Visible = true;
            }
            // Runs only after every subreport is configured, so the rendered pages reflect those
            // settings.
            report.CreateDocument();
            return report;
        }
    }
}
