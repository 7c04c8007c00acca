// Stand-in for the DevExpress WinForms suite (not served by any registry): the bands of a report,
// each a strip as wide as the page holding its controls; BeforePrint is raised each time a band is
// about to be printed.
using System.Collections.ObjectModel;
using System.Drawing.Printing;

namespace DevExpress.XtraReports.UI
{
    public class BandCollection : Collection<Band>
    {
        private readonly XtraReportBase _owner;

        public BandCollection(XtraReportBase owner)
        {
            _owner = owner;
        }

        public void AddRange(Band[] bands)
        {
            foreach (var band in bands)
                Add(band);
        }

        protected override void InsertItem(int index, Band item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, Band item)
        {
            item.Parent = _owner;
            base.SetItem(index, item);
        }
    }

    public abstract class Band : XRControl
    {
        public float HeightF { get; set; }

        /// <summary>Kept: whether a designer shows the band open (printing does not depend on it).</summary>
        public bool Expanded { get; set; } = true;

        public event PrintEventHandler BeforePrint;

        /// <summary>Raises BeforePrint; false when a handler cancels the band's printing.</summary>
        internal bool RaiseBeforePrint()
        {
            var e = new PrintEventArgs();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    /// <summary>Printed once for each row of its report's data (once when the report has none).</summary>
    public class DetailBand : Band
    {
    }

    /// <summary>Printed at the top of each page.</summary>
    public class PageHeaderBand : Band
    {
    }

    /// <summary>Printed at the bottom of each page.</summary>
    public class PageFooterBand : Band
    {
    }

    /// <summary>Printed once before its report's rows.</summary>
    public class ReportHeaderBand : Band
    {
    }

    /// <summary>Printed once after its report's rows.</summary>
    public class ReportFooterBand : Band
    {
    }

    /// <summary>Printed in the top margin of each page.</summary>
    public class TopMarginBand : Band
    {
    }

    /// <summary>Printed in the bottom margin of each page.</summary>
    public class BottomMarginBand : Band
    {
    }
}
