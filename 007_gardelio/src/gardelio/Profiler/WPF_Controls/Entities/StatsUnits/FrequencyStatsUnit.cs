namespace gardelio.Profiler.WPF_Controls.Entities.StatsUnits
{
    /// <summary>A bar of a column's frequency chart: a value (or a range of values), its records and their share in percent.</summary>
    public class FrequencyStatsUnit
    {
        public FrequencyStatsUnit(object value, int count, double frequency)
        {
            Value = value;
            Count = count;
            Frequency = frequency;
        }

        public object Value { get; set; }

        public int Count { get; }

        /// <summary>The share of all records, in percent.</summary>
        public double Frequency { get; }
    }
}
