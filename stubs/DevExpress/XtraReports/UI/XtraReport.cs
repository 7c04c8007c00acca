// Stand-in for the DevExpress WinForms suite (not served by any registry): a report holds its bands
// as its InitializeComponent builds them; CreateDocument prints them into the report's printing
// system (page header and footer on each page, report header, a detail band for each data row with
// the detail reports under it, report footer), which shows, saves and exports the pages.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report or a detail report: bands printed over the rows of a data source.</summary>
    public abstract class XtraReportBase : Band
    {
        private object _currentRow;

        protected XtraReportBase()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }

        /// <summary>The rows: a DataTable's or DataView's rows (as DataRowViews), any list's items, or one object.</summary>
        public object DataSource { get; set; }

        /// <summary>The data row being printed (null outside printing or without data).</summary>
        public object GetCurrentRow() => _currentRow;

        internal void SetCurrentRow(object row)
        {
            _currentRow = row;
        }

        /// <summary>The rows the detail band is printed for: one null row when there is no data source.</summary>
        internal IEnumerable<object> GetRows()
        {
            var source = DataSource is IListSource listSource ? listSource.GetList() : DataSource;
            if (source == null)
                return new object[] { null };
            if (source is IEnumerable items && !(source is string))
                return items.Cast<object>().ToList();
            return new[] { source };
        }
    }

    /// <summary>Bands printed over their own data source under each row of the report; detail reports print in the order of their Level.</summary>
    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }

    public class PrinterSettingsUsing
    {
        /// <summary>Kept: whether the printer's orientation would be taken over the report's (the stand-in prints on no printer).</summary>
        public bool UseLandscape { get; set; }
    }

    /// <summary>Kept with its name; the stand-in applies no formatting rules.</summary>
    public class FormattingRule
    {
        public string Name { get; set; }
    }

    public class FormattingRuleCollection : Collection<FormattingRule>
    {
        public void AddRange(FormattingRule[] rules)
        {
            foreach (var rule in rules)
                Add(rule);
        }
    }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        private PrintingSystem _printingSystem;

        public bool Landscape { get; set; }

        /// <summary>Page margins in hundredths of an inch.</summary>
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        /// <summary>Page size in hundredths of an inch (Letter by default); the orientation follows Landscape.</summary>
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;

        public string Version { get; set; }
        public PrinterSettingsUsing DefaultPrinterSettingsUsing { get; } = new PrinterSettingsUsing();
        public FormattingRuleCollection FormattingRuleSheet { get; } = new FormattingRuleCollection();

        public PrintingSystem PrintingSystem => _printingSystem ?? (_printingSystem = new PrintingSystem());

        /// <summary>Prints the bands into pages held by PrintingSystem, replacing the pages made before.</summary>
        public void CreateDocument()
        {
            PrintingSystem.PageSettings.Landscape = Landscape;
            var size = new SizeF(PageWidth, PageHeight);
            if (Landscape != size.Width > size.Height)
                size = new SizeF(size.Height, size.Width);
            var left = Margins.Left;

            BrickFlow Print<TBand>() where TBand : Band
            {
                var writer = new ReportWriter();
                foreach (var band in Bands.OfType<TBand>())
                    writer.WriteBand(band, left);
                return writer.Flow;
            }

            var body = new ReportWriter();
            body.WriteBody(this, left);
            PrintingSystem.SetPages(DocumentPage.Paginate(size, Margins, PrintingSystem.Document.AutoFitToPagesWidth,
                Print<TopMarginBand>(), Print<BottomMarginBand>(), Print<PageHeaderBand>(), Print<PageFooterBand>(), body.Flow));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _printingSystem?.Dispose();
            base.Dispose(disposing);
        }
    }
}
