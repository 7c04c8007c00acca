// Stand-in for the DevExpress WinForms suite (not served by any registry): a chart series is a
// named list of points (an argument and a value each), drawn by its view.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class SeriesPoint
    {
        public SeriesPoint(string argument, double value)
        {
            Argument = argument;
            Value = value;
        }

        public string Argument { get; }
        public double Value { get; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
    }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }

        /// <summary>A value written in this format.</summary>
        internal string ToText(double value) =>
            Format == NumericFormat.Percent
                ? (value * 100).ToString("0.##", CultureInfo.CurrentCulture) + "%"
                : value.ToString("G", CultureInfo.CurrentCulture);
    }

    public class PointOptions
    {
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
    }

    public abstract class SeriesViewBase
    {
    }

    public class BarSeriesView : SeriesViewBase
    {
        /// <summary>The share of an argument's room that its bars take (the painter keeps it between 0.05 and 1).</summary>
        public double BarWidth { get; set; } = 0.6;
    }

    public class Series : ISupportInitialize
    {
        public Series()
            : this(null, ViewType.Bar)
        {
        }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = new BarSeriesView();
        }

        public string Name { get; set; }
        public SeriesViewBase View { get; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public ScaleType ArgumentScaleType { get; set; }
        public DefaultBoolean LabelsVisibility { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public PointOptions PointOptions { get; } = new PointOptions();

        /// <summary>Kept: the names of the data fields the values would be bound to (the stand-in charts bind no data).</summary>
        public string ValueDataMembersSerializable { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SeriesCollection : Collection<Series>
    {
    }
}
