using gardelio.DataProfileGUI.WPF_Controls.Entities;
using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;

namespace gardelio.Profiler.WPF_Controls.Entities
{
    /// <summary>
    /// The header of a column of the profile grid: the column's name (its text, which the header
    /// template selector looks the chart data up by) and its chart data.
    /// </summary>
    public class ProfileGridColumnHeader
    {
        private readonly ChartDataProvider _chartDataProvider;

        public ProfileGridColumnHeader(string name, ChartDataProvider chartDataProvider)
        {
            Name = name;
            _chartDataProvider = chartDataProvider;
        }

        public string Name { get; }

        public TypeStatsUnit TypeStats =>
            _chartDataProvider.HorizontalChartDataDictionary.TryGetValue(Name, out var unit) && unit.IsDataLoaded ? unit.Data[0] : null;

        public FrequencyStatsUnit[] Frequencies =>
            _chartDataProvider.VerticalChartDataDictionary.TryGetValue(Name, out var unit) ? unit.Data : null;

        public override string ToString()
        {
            return Name;
        }
    }
}
