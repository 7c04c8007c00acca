// Stand-in for the DevExpress WinForms suite (not served by any registry): the choices a chart's
// series and diagram are given.
namespace DevExpress.XtraCharts
{
    /// <summary>How a series is drawn (the code asks only for bars).</summary>
    public enum ViewType { Bar }

    /// <summary>How arguments are placed: as numbers in their order, or as categories in the order they come.</summary>
    public enum ScaleType { Numerical, Qualitative }

    /// <summary>How point values are written: as they are, or as a percentage (0.12 is 12%).</summary>
    public enum NumericFormat { General, Percent }

    public enum PaneLayoutDirection { Horizontal }
}
