/*
 * Splits one wide source-matches table into report-sized pieces and shows each piece as its own
 * nested subreport. The input table holds a source caption, a total, then one block of absolute
 * columns and one block of relative columns, one column per source. PrepareReportDataSources cuts
 * these into parts of at most six sources each, building an absolute table and a percentage table
 * per part and merging them into one DataSet. SetDataSources then adds one detail report band per
 * table, each holding a SourceMatchesPartialSubreport bound to that table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace gardelio.EngineGUI.ResultControls.Reports.XtraReports
{
    public class SourceMatchesSubreport : DevExpress.XtraReports.UI.XtraReport
    {
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrLabel2;
        private ReportFooterBand ReportFooter;
        private XRLine xrLine1;

        public SourceMatchesSubreport()
        {
            InitializeComponent();
        }

        // ReSharper disable PublicMembersMustHaveComments
        public void SetDataSources(DataTable dataTable)
        {
            // Tables are named "Absolute Stats (Part n)" and "Relative Stats (Part n)", so the
            // merge keeps them apart and each one gets a separate band below.
            var resultDataSource = this.PrepareReportDataSources(dataTable);
            foreach (DataTable table in resultDataSource.Tables)
            {
                var detailReportBand = new DetailReportBand();
                var detailBand = new DetailBand();
                detailReportBand.Bands.Add(detailBand);
                Bands.Add(detailReportBand);
                detailBand.HeightF = 35;
                // subreport
                var subreport = new SourceMatchesPartialSubreport();
                subreport.DataSource = table;
                subreport.SetCaptions();
                detailBand.Controls.Add(new XRSubreport { ReportSource = subreport });
            }
        }

        private DataSet PrepareReportDataSources(DataTable initialTable)
        {
            // With 2 + 2n input columns this yields n + 1, the index of the last absolute column.
            // For example, 8 columns give n = 3 and columnCount = 4, so absolute values sit in
            // columns 2..4 and relative values in columns 5..7.
            var columnCount = (initialTable.Columns.Count - 2) / 2 + 1; // Storing the number of columns of absolute columns
            const int subtableSize = 6; // Size of each sat of columns that fit into a table
            // For columnCount = 4 this gives 5 / 6 + 1 = 1 part; for columnCount = 11 it gives 12
            // / 6 + 1 = 3 parts.
            var amountOfSubtables = (columnCount + 1) / subtableSize + 1; // Storing the amount of tables
            var resultDataSource = new DataSet("Absolute stats");
            var resultDataSourceRelative = new DataSet("Relative stats");
            for (var subtableIndex = 0; subtableIndex < amountOfSubtables; subtableIndex++) // Creating a subtable for each section
            {
                var subtable = new DataTable(string.Format("Absolute Stats (Part {0})", subtableIndex + 1));
                var subtableRelative = new DataTable(string.Format("Relative Stats (Part {0})", subtableIndex + 1));
                // Add in first 2 columns of those of initial table
                subtable.Columns.Add(new DataColumn
                {
                    ColumnName = Properties.Resources.SummaryReportDataSourceColumnCaption
                });
                subtable.Columns.Add(new DataColumn
                {
                    ColumnName = Properties.Resources.SummaryReportTotalRecordColumnCaption
                });
                subtableRelative.Columns.Add(new DataColumn
                {
                    ColumnName = Properties.Resources.SummaryReportDataSourceColumnCaption
                });
                subtableRelative.Columns.Add(new DataColumn
                {
                    ColumnName = Properties.Resources.SummaryReportTotalRecordColumnCaption
                });

                // Creating columns for subtable
                for (var columnTypeIndex = 0;
                    (columnTypeIndex < subtableSize) && (columnTypeIndex + subtableIndex*subtableSize < initialTable.Rows.Count);
                    columnTypeIndex++)
                {
                    // Captions come from the first cell of input rows, so sources label both rows
                    // and columns; a repeated caption, or one equal to the two fixed captions,
                    // makes Columns.Add throw.
                    subtable.Columns.Add(new DataColumn
                    {
                        ColumnName = initialTable.Rows[columnTypeIndex + subtableIndex*subtableSize][0].ToString() // Column caption
                    });
                    subtableRelative.Columns.Add(new DataColumn
                    {
                        ColumnName =
                            initialTable.Rows[columnTypeIndex + subtableIndex*subtableSize][0].ToString() + " [%]" // Column caption
                    });
                }

                // Filling with all old data
                for (var tableIndex = 0; tableIndex < initialTable.Rows.Count; tableIndex++)
                {
                    // Every part receives all input rows; only the value columns differ per part.
                    // The columns have no DataType set, so they store values as strings.
                    var newRow = subtable.NewRow();
                    subtable.Rows.Add(newRow);
                    // Applying 1st and 2nd columns
                    newRow[0] = initialTable.Rows[tableIndex][0];
                    newRow[1] = initialTable.Rows[tableIndex][1];
                    var newRowRelative = subtableRelative.NewRow();
                    subtableRelative.Rows.Add(newRowRelative);
                    newRowRelative[0] = initialTable.Rows[tableIndex][0];
                    newRowRelative[1] = initialTable.Rows[tableIndex][1];

                    for (var columnTypeIndex = 2;
                        (columnTypeIndex < subtableSize + 2) && (columnTypeIndex + subtableIndex * subtableSize <= columnCount);
                        columnTypeIndex++)
                    {
                        // To resolve 1st col duplication
                        var initialTablePosition = -2 * subtableIndex;
                        // The source index reduces to columnTypeIndex + 6 * subtableIndex, so part
                        // k reads absolute columns 2 + 6k up to 7 + 6k, stopping at columnCount.
                        // The relative index starts at columnCount + 1, right after the absolute
                        // block, and uses the same offset within it.
                        newRow[columnTypeIndex] = initialTable.Rows[tableIndex][columnTypeIndex + subtableIndex * (subtableSize + 2) + initialTablePosition];
                        // For relative stats
                        newRowRelative[columnTypeIndex] = initialTable.Rows[tableIndex][columnCount + 1 + columnTypeIndex + subtableIndex*subtableSize - 2];
                    }
                }
                resultDataSource.Tables.Add(subtable);
                resultDataSourceRelative.Tables.Add(subtableRelative);
            }
            // Merging adds the relative tables to the absolute DataSet; the returned set holds
            // both kinds of table for every part.
            resultDataSource.Merge(resultDataSourceRelative);
            return resultDataSource;
        }

        // ReSharper restore PublicMembersMustHaveComments

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; bands and subreports added at run time
            // belong to the report's band collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The landscape page is 1100 wide, and margins of 100 on each side leave 900, the width of
        /// the footer line. The static Detail band and the bottom margin are hidden, so only the
        /// header, footer and generated bands print.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLabel2 = new XRLabel();
            this.ReportFooter = new ReportFooterBand();
            this.xrLine1 = new XRLine();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 24.99997F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.Visible = false;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 38.54167F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 29.1667F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.BottomMargin.Visible = false;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] {
            this.xrLabel2});
            this.ReportHeader.HeightF = 49.65279F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new Font("Arial", 9.75F, FontStyle.Bold | FontStyle.Underline);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 10.00001F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(255.5417F, 25F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.Text = "Matches Between Sources";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new XRControl[] {
            this.xrLine1});
            this.ReportFooter.HeightF = 35.41667F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // xrLine1
            // 
            this.xrLine1.LineWidth = 2;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(900F, 15.41665F);
            // 
            // SourceMatchesSubreport
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.ReportFooter});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 39, 29);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Version = "17.1";
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
