/*
 * Frequency statistics entry for a bucket of integer values. It keeps the bounds as an
 * IntValueRange alongside the count and frequency handed to FrequencyStatsUnit.
 */
using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;

namespace gardelio.DataProfileGUI.WPF_Controls.Entities.StatsUnits
{
    internal struct IntValueRange
    {
        public int LowerBound { get; set; }
        public int UpperBound { get; set; }

        /// <summary>
        /// Gives the bucket's display text; for example, bounds 1 and 5 give "1 - 5".
        /// </summary>
        public override string ToString()
        {
            return $"{LowerBound} - {UpperBound}";
        }
    }

    internal class IntRangeFrequencyStatsUnit : FrequencyStatsUnit
    {
        public IntValueRange ValueRange { get; }

        /// <summary>
        /// Passes null as the base value, then sets Value to the range text once ValueRange exists.
        /// For example, bounds 10 and 19 make Value "10 - 19".
        /// </summary>
        public IntRangeFrequencyStatsUnit(int lowerBound, int upperBound, int count, double frequency) : base(null,
            count, frequency)
        {
            ValueRange = new IntValueRange {LowerBound = lowerBound, UpperBound = upperBound};
            Value = ValueRange.ToString();
        }

        /// <summary>
        /// This overload passes the range struct itself as the value and also stores it in
        /// ValueRange.
        /// </summary>
        public IntRangeFrequencyStatsUnit(IntValueRange valueRange, int count, double frequency) : base(valueRange, count, frequency)
        {
            ValueRange = valueRange;
           
        }
    }
}
