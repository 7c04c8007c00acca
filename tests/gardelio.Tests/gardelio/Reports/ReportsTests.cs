using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraReports.UI;
using gardelio.Data.MatchControl;
using gardelio.Engine.ResultControls.Reports;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.FuzzyDups;
using gardelio.Matching;
using gardelio.Matching.Controls;
using gardelio.Matching.Forms;
using gardelio.Matching.Project;
using QuaneVan;
using Xunit;
using static gardelio.Tests.gardelio.MatchingTabs.MatchingTestData;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.Reports
{
    /// <summary>
    /// The summary match report as the program builds it after a match (ReportCreator), the report
    /// window the results tab opens, and the report history with its open and delete.
    /// </summary>
    [Collection("Matching")]
    public class ReportsTests
    {
        /// <summary>Mary Jones once more, as a third source would hold her.</summary>
        private const string PartnersCsv =
            "First,Last,Phone,City\n" +
            "Mary,Jones,555-0199,Denver\n" +
            "Ann,Lee,555-0400,Miami\n" +
            "Bo,Chan,555-0500,Tulsa\n";

        /// <summary>The known duplicates of customers and leads, with partners as a third source (fields mapped by name, first and last name a crossed group).</summary>
        private static ProjectInfo ThreeSourcesProject()
        {
            var project = NewProject();
            AddSource(project, "customers", CustomersCsv);
            AddSource(project, "leads", LeadsCsv);
            AddSource(project, "partners", PartnersCsv);
            DefineKnownDuplicatesScenario(project);
            return project;
        }

        private static MatchReport BuildReport(MatchEngine engine, ProjectInfo project) =>
            ReportCreator.BuildAndSaveSummaryReport(engine, project, null, CancellationToken.None);

        /// <summary>The rows of the intersection table as "name: total, records in A, B, C".</summary>
        private static List<string> Rows(DataTable table) => table.Rows.Cast<DataRow>()
            .Select(r => $"{r["DataSourceName"]}: {r["TotalRecords"]}, {r["RecordsA"]} {r["RecordsB"]} {r["RecordsC"]}").ToList();

        /// <summary>The texts of a printing system's pages, a line for each printed line.</summary>
        private static string[] Texts(DevExpress.XtraPrinting.PrintingSystem printingSystem)
        {
            var csv = Path.Combine(TestEnvironment.TempDir(), "pages.csv");
            printingSystem.ExportToCsv(csv);
            return File.ReadAllLines(csv);
        }

        [Fact]
        public void TheSummaryReportOfAMatchHoldsItsFiguresAndIsSavedAsPdfCsvAndDocumentInTheHistory()
        {
            using (var project = KnownDuplicatesProject())
            {
                var report = BuildReport(Run(project), project);

                var pdf = ReportCreator.AutoSaveFullFileName;
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                var csv = File.ReadAllLines(Path.ChangeExtension(pdf, "csv"));
                // 8 records, of which 6 in 2 groups: 4 could go.
                Assert.Contains(csv, l => l.Contains("8") && l.Contains("2") && l.Contains("4") && l.StartsWith(Properties.Resources.MatchReportNumberOfRecordsLbl));
                Assert.Equal(new[] { 8, 2, 4 }, new[] { report.ResultAnalyzer.NumberOfRecords, report.ResultAnalyzer.GroupCount, report.ResultAnalyzer.PotentialDeletions });
                Assert.Equal(0.75, report.ResultAnalyzer.ProportonOfPotentialDuplicates);
                Assert.Contains("First,FirstName", csv);
                Assert.Contains("City,Town", csv);
                Assert.Contains(csv, l => l.StartsWith("matching,"));

                var history = new ReportsListHelper().GetReports(project.ProjectName).Rows.Cast<DataRow>().Single();
                var document = (string)history["Report Path"];
                Assert.Equal(Path.GetFileNameWithoutExtension(pdf), Path.GetFileName(document));
                Assert.True(new FileInfo(document).Length > 0);
                Assert.Equal(new object[] { project.ProjectName, 2, 1, 6 },
                    new[] { history["Project"], history["Data Sources"], history["Match Definitions"], history["Matched Records"] });
            }
        }

        [Fact]
        public void AMatchWithTheReportOptionSetBuildsAndSavesTheSummaryReport()
        {
            using (var project = KnownDuplicatesProject())
            using (var form = new Form())
            using (var control = new MatchDefinitionBuilderControl { Dock = DockStyle.Fill })
            {
                project.MatchDefinitionBuilder.AutogenerateReport = true;
                form.Controls.Add(control);
                form.Show();
                control.AssignProject(project);
                // As the tab's match button runs it.
                var match = control.DoMatch();
                while (!match.IsCompleted)
                    Application.DoEvents();
                Assert.True(match.Result);

                var history = new ReportsListHelper().GetReports(project.ProjectName).Rows.Cast<DataRow>().Single();
                Assert.Equal(6, history["Matched Records"]);
                Assert.Equal(Path.GetFileNameWithoutExtension(ReportCreator.AutoSaveFullFileName), Path.GetFileName((string)history["Report Path"]));
                Assert.Contains(File.ReadAllLines(Path.ChangeExtension(ReportCreator.AutoSaveFullFileName, "csv")),
                    l => l.StartsWith(Properties.Resources.MatchReportNumberOfRecordsLbl + ": 8"));
            }
        }

        [Fact]
        public void TheReportOfThreeSourcesCountsTheMatchesBetweenEachPairAndTheGroupsSpanningAllThree()
        {
            using (var project = ThreeSourcesProject())
            {
                var report = BuildReport(Run(project), project);
                var table = report.ResultAnalyzer.CalculateIntersectionCount();

                // Largest source first. Customers 3 and 4, lead 0 and partner 0 are one Mary Jones.
                Assert.Equal(new[] { "customers: 6, 5 2 2", "partners: 3, 1 0 1", "leads: 2, 1 1 0" }, Rows(table));
                Assert.Equal(new[] { 1, 4 }, new[] { (int)table.Rows[0]["GroupsABC"], (int)table.Rows[0]["RecordsABC"] });
                // Two of the customers' six records are found in the leads: 33 %.
                Assert.Equal(33, (int)table.Rows[0]["PercentC"]);
                var csv = File.ReadAllLines(Path.ChangeExtension(ReportCreator.AutoSaveFullFileName, "csv"));
                // The matches between sources in the order of the sources: customers, leads, partners.
                Assert.Contains("leads,2,1,0,1", csv);
            }
        }

        /// <summary>Runs a job on the results tab showing the results of a match, as the main window sets it up.</summary>
        private static void OnResultsTab(ProjectInfo project, MatchEngine engine, Action<MatchingResultsControl> job)
        {
            using (var form = new Form())
            using (var control = new MatchingResultsControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(control);
                form.Show();
                control.AssignProject(project);
                control.MatchEngine = engine;
                control.SetButtonsEnabledState();
                job(control);
            }
        }

        [Fact]
        public void TheSummaryReportButtonOfTheResultsTabShowsTheReportOfTheResults()
        {
            using (var project = KnownDuplicatesProject())
            {
                var engine = Run(project);
                string[] shown = null;
                OnResultsTab(project, engine, control => Run(() => Click(control, "Summary report"),
                    // The window shows while the report is built, then again as a dialog.
                    () => Open<ReportsXtraForm>()?.Modal == true && On<ReportsXtraForm>(form =>
                    {
                        var printControl = Field<List<PrintControl>>(form, "PrintControlsList").Single();
                        Assert.True(printControl.Visible && printControl.AutoScrollMinSize.Height > 1000);
                        shown = Texts(printControl.PrintingSystem);
                        form.Close();
                    })()));
                Assert.Contains(shown, l => l.StartsWith(Properties.Resources.MatchReportNumberOfRecordsLbl + ": 8"));
                Assert.Single(new ReportsListHelper().GetReports(project.ProjectName).Rows);
            }
        }

        [Fact]
        public void TheReportHistoryButtonListsTheSavedReportAndOpensItInTheReportWindow()
        {
            using (var project = KnownDuplicatesProject())
            {
                var engine = Run(project);
                BuildReport(engine, project);
                var opened = false;
                var listed = 0;
                OnResultsTab(project, engine, control => Run(() => Click(control, "Report history"),
                    On<ReportsListForm>(form =>
                    {
                        listed = ((DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "reportsGridControl").DataSource).Rows.Count;
                        Click(form, "Open");
                    }),
                    On<ReportsXtraForm>(form =>
                    {
                        var printControl = Field<List<PrintControl>>(form, "PrintControlsList").Single();
                        opened = printControl.AutoScrollMinSize.Height > 1000;
                        form.Close();
                    }),
                    On<ReportsListForm>(form => form.Close())));
                Assert.Equal(1, listed);
                Assert.True(opened);
            }
        }

        [Fact]
        public void TheReportHistoryOfAProjectWithoutReportsIsNotShown()
        {
            using (var project = KnownDuplicatesProject())
            {
                var engine = Run(project);
                OnResultsTab(project, engine, control => Run(() => Click(control, "Report history"), Answer("OK")));
                Assert.Null(Open<ReportsListForm>());
            }
        }

        [Fact]
        public void DeletingAReportInTheHistoryRemovesItsRowAndItsDocument()
        {
            using (var project = KnownDuplicatesProject())
            {
                BuildReport(Run(project), project);
                var helper = new ReportsListHelper();
                var document = (string)helper.GetReports(project.ProjectName).Rows[0]["Report Path"];
                int rowsShown = -1;
                Run(() =>
                    {
                        using (var form = new ReportsListForm(project))
                        {
                            form.Populate(helper.GetReports(project.ProjectName));
                            form.ShowDialog();
                        }
                    },
                    On<ReportsListForm>(form =>
                    {
                        Click(form, "Delete");
                        rowsShown = ((DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "reportsGridControl").DataSource).Rows.Count;
                        form.Close();
                    }));
                Assert.Equal(0, rowsShown);
                Assert.False(File.Exists(document));
                Assert.Empty(helper.GetReports(project.ProjectName).Rows);
            }
        }

        [Fact]
        public void TheVennDiagramsCirclesHaveTheAreasOfTheSourcesAndOfTheirOverlap()
        {
            using (var project = KnownDuplicatesProject())
            {
                var report = BuildReport(Run(project), project);
                var creator = new VennDiagramCreator(report.ResultAnalyzer.CalculateIntersectionCount());
                var builder = Field<VennDiagramBuilder>(creator, "_diagramBuilder");

                var a = builder.CircleData.Single(c => c.DataSourceName == "customers");
                var b = builder.CircleData.Single(c => c.DataSourceName == "leads");
                // customers 6 records, leads 2, and 2 customers found in the leads.
                Assert.Equal(6.0 / 2, Math.Pow(a.R / b.R, 2), 2);
                var distance = Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
                Assert.Equal(2.0 / 6, Lens(a.R, b.R, distance) / (Math.PI * a.R * a.R), 2);
                // Labels: each source's records, and the records on both sides of the overlap (2 customers, 1 lead).
                Assert.Equal(new[] { "6", "2", "3" }, builder.Marks.Select(m => m.Text));
                Assert.NotNull(creator.CreateDiagram());
            }
        }

        /// <summary>The area two circles of radii r1, r2 share when their centres are d apart.</summary>
        private static double Lens(double r1, double r2, double d)
        {
            if (d <= Math.Abs(r1 - r2))
                return Math.PI * Math.Min(r1, r2) * Math.Min(r1, r2);
            var a1 = r1 * r1 * Math.Acos((d * d + r1 * r1 - r2 * r2) / (2 * d * r1));
            var a2 = r2 * r2 * Math.Acos((d * d + r2 * r2 - r1 * r1) / (2 * d * r2));
            return a1 + a2 - 0.5 * Math.Sqrt((-d + r1 + r2) * (d + r1 - r2) * (d - r1 + r2) * (d + r1 + r2));
        }

        [Fact]
        public void ScoresFallInTwentyEqualBandsBelowOneHundredAndABandOfTheirOwnAtOneHundred()
        {
            var list = new ScoreRangeList(20);
            foreach (var score in new[] { 0, 4.9, 5, 5.01, 99.5, 100, 100, 101, -1 })
                list.Add(score);

            Assert.Equal(21, list.Count);
            // A score on a boundary counts in the lower band; scores outside 0-100 in none.
            Assert.Equal(new[] { 3, 1 }, new[] { list[0].Count, list[1].Count });
            Assert.Equal(new[] { 1, 2 }, new[] { list[19].Count, list[20].Count });
            Assert.Equal(7, Enumerable.Range(0, list.Count).Sum(i => list[i].Count));
            Assert.Equal("100%", list[20].Text);
        }

        [Fact]
        public void TheScoreChartStartsAtTheFirstBandWithScores()
        {
            using (var project = KnownDuplicatesProject())
            {
                var report = BuildReport(Run(project), project);
                // The grouped records' scores: Jon Smith's 95.83, the others' 100; the bands 95-99.9999 and 100 only.
                var chart = Field<XRChart>(report, "scoresXrChart");
                Assert.Equal(new[] { "99.9999%", "100%" }, chart.Series.Select(s => s.Points[0].Argument));
                Assert.Equal(new[] { 1.0, 5.0 }, chart.Series.Select(s => s.Points[0].Value));
            }
        }

        [Fact]
        public void AMatchBetweenTwoSourcesCountsARecordOfEachSide()
        {
            using (var project = KnownDuplicatesProject())
            {
                var report = BuildReport(Run(project), project);
                // Lead 0 is found among the customers (3 and 4), and they in the leads.
                Assert.Equal(new[] { "customers: 6, 5 2 0", "leads: 2, 1 0 0" }, Rows(report.ResultAnalyzer.CalculateIntersectionCount()));
                var common = report.ResultAnalyzer.CalculateIntersectionCountCommon(2);
                Assert.Equal(new[] { 1, 0 }, new[] { (int)common.Rows[1]["RecordsA"], (int)common.Rows[1]["RecordsB"] });
            }
        }

        [Fact]
        public void ACancelledReportIsNotShownAndCountsNoGroups()
        {
            using (var project = KnownDuplicatesProject())
            {
                var engine = Run(project);
                var report = new MatchReport(engine, project, null, new CancellationToken(true));
                report.Build();
                Assert.Equal(0, report.ResultAnalyzer.GroupCount);
                Assert.Equal(8, report.ResultAnalyzer.NumberOfRecords);
                using (var form = new ReportsXtraForm())
                {
                    Field<CancellationTokenSource>(form, "CancellationTokenSource").Cancel();
                    Assert.False(form.DrawReports(engine, project));
                }
            }
        }

        [Fact]
        public void AReportCancelledWhileTheSourcesOverlapsAreCountedStopsBeforeTheDiagram()
        {
            using (var project = KnownDuplicatesProject())
            using (var cancellation = new CancellationTokenSource())
            {
                var engine = Run(project);
                // As the report window's Cancel button does, once the analysis reaches the overlaps.
                var report = new MatchReport(engine, project, (step, percent) =>
                {
                    if (step == "Calculating Data Sources in Groups")
                        cancellation.Cancel();
                }, cancellation.Token);
                report.Build();
                Assert.Equal(2, report.ResultAnalyzer.GroupCount);
                Assert.Null(((MatchVennDiagramSubreport)report.VennDiagramXrSubreport.ReportSource).VennDiagram);
                Assert.False(report.VennDiagramXrSubreport.Visible);
            }
        }

        [Fact]
        public void DeletingWithoutAProjectOrPathIsRefusedAndAnUnreadableReportIsNotOpened()
        {
            using (var project = KnownDuplicatesProject())
            {
                var helper = new ReportsListHelper();
                Assert.Throws<ArgumentException>(() => helper.DeleteReport(project.ProjectName, ""));
                Assert.Throws<ArgumentException>(() => helper.DeleteReport("", "x"));
                Assert.Empty(helper.GetReports(project.ProjectName).Rows);

                var reports = helper.CreateReportsDataTable();
                var notADocument = Path.Combine(TestEnvironment.TempDir(), "report");
                File.WriteAllText(notADocument, "text");
                reports.Rows.Add(project.ProjectName, DateTime.Now, DateTime.Now, TimeSpan.Zero, 1, 1, 0, notADocument);
                Run(() =>
                    {
                        using (var form = new ReportsListForm(project))
                        {
                            form.Populate(reports);
                            form.ShowDialog();
                        }
                    },
                    On<ReportsListForm>(form => Click(form, "Open")),
                    Answer("OK"),
                    On<ReportsListForm>(form => form.Close()));
                Assert.Null(Open<ReportsXtraForm>());
            }
        }

        [Fact]
        public void TheSavedReportListsTheRecordsOfEachSourceFoundInTheOthers()
        {
            using (var project = ThreeSourcesProject())
            {
                BuildReport(Run(project), project);

                var csv = File.ReadAllLines(Path.ChangeExtension(ReportCreator.AutoSaveFullFileName, "csv")).ToList();
                var table = csv.IndexOf("Data Source,Total Records,customers,partners,leads,customers,partners,leads");
                Assert.Equal(new[] { "customers,6,5,2,2,83 %,33 %,33 %", "partners,3,1,0,1,33 %,0 %,33 %", "leads,2,1,1,0,50 %,50 %,0 %" },
                    csv.Skip(table + 1).Take(3));
            }
        }

        [Fact]
        public void TheMatchesOfThirteenSourcesArePrintedUnderTheirSourcesInThreeParts()
        {
            var table = new DataTable();
            table.Columns.Add("Data Source");
            table.Columns.Add("Total Records", typeof(int));
            for (var i = 0; i < 26; i++)
                table.Columns.Add("Column " + i, typeof(int));
            for (var row = 0; row < 13; row++)
                table.Rows.Add(new object[] { "Source " + row, 100 }.Concat(Enumerable.Range(0, 26).Select(i => (object)(i < 13 ? row * 100 + i : -1))).ToArray());

            using (var report = new EngineGUI.ResultControls.Reports.XtraReports.SourceMatchesSubreport())
            {
                report.SetDataSources(table);

                var third = report.Bands.OfType<DetailReportBand>().Select(b => (DataTable)((XRSubreport)b.Bands[0].Controls[0]).ReportSource.DataSource)
                    .Single(t => t.TableName == "Absolute Stats (Part 3)");
                Assert.Equal("Source 12", third.Columns[2].ColumnName);
                Assert.Equal("112", third.Rows[1][2].ToString());
            }
        }

        [Fact]
        public void TheGroupsGridScrolledToTheRightShowsItsRowsAfterTheColumnsAreToggled()
        {
            using (var project = KnownDuplicatesProject())
                OnResultsTab(project, Run(project), control =>
                {
                    var grid = Field<XtraComponents.GridViewFilteredExport>(control, "groupsGridView").GridControl.Grid;
                    var bar = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                    bar.Value = bar.Maximum - bar.LargeChange + 1;
                    typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value) });
                    Field<RadioButton>(control, "compactRadioButton").Checked = true;
                    Field<RadioButton>(control, "allRadioButton").Checked = true;

                    using (var picture = new System.Drawing.Bitmap(grid.Width, grid.Height))
                        grid.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
                });
        }
    }
}
