/*
 * Hold one column's chart statistics. IsDataLoaded is true only when Data is non-null and has at
 * least one element.
 */
using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;

namespace gardelio.DataProfileGUI.WPF_Controls.Entities.StatsUnits
{
    public class VerticalChartDataUnit
    {        
        public FrequencyStatsUnit[] Data { get; set; }

        public bool IsDataLoaded => Data !=null && Data.Length >0;
    }

    public class HorizontalChartDataUnit
    {
        public TypeStatsUnit[] Data { get; set; }

        public bool IsDataLoaded => Data != null && Data.Length > 0;
    }         
}
