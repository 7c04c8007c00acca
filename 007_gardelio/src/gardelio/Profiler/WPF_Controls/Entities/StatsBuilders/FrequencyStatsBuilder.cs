using System;
using System.Collections.Generic;
using System.Globalization;
using gardelio.DataProfile;
using gardelio.DataProfileGUI.WPF_Controls.Entities.StatsUnits;
using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;

namespace gardelio.Profiler.WPF_Controls.Entities.StatsBuilders
{
    /// <summary>
    /// Builds the frequency chart of a column from its profile: for a column of whole numbers with
    /// more different values than bars, BarCount ranges of equal width from the smallest to the
    /// largest number; otherwise the BarCount most frequent values. Empty after a short profile.
    /// </summary>
    public static class FrequencyStatsBuilder
    {
        public const int BarCount = 10;

        public static FrequencyStatsUnit[] Build(ColumnProfile columnProfile)
        {
            var frequencies = columnProfile.Frequencies;
            if (frequencies == null || frequencies.RecordCount == 0)
                return new FrequencyStatsUnit[0];

            if (frequencies.RecordCount > BarCount && (columnProfile.Type.Type == ProfTypes.Digit || columnProfile.Type.Type == ProfTypes.Numeric)
                && columnProfile.Min is double min && columnProfile.Max is double max
                && min == Math.Floor(min) && max == Math.Floor(max) && min >= int.MinValue && max <= int.MaxValue)
                return BuildRanges(columnProfile, (long)min, (long)max);

            var units = new List<FrequencyStatsUnit>();
            for (var row = 0; row < frequencies.RecordCount && row < BarCount; row++)
                units.Add(new FrequencyStatsUnit(frequencies.GetData(row, 0), Convert.ToInt32(frequencies.GetData(row, 1)),
                    Convert.ToDouble(frequencies.GetData(row, 2))));
            return units.ToArray();
        }

        private static FrequencyStatsUnit[] BuildRanges(ColumnProfile columnProfile, long min, long max)
        {
            var width = (max - min) / BarCount + 1;
            var counts = new int[(max - min) / width + 1];
            var frequencies = columnProfile.Frequencies;
            for (var row = 0; row < frequencies.RecordCount; row++)
            {
                var number = double.Parse(Convert.ToString(frequencies.GetData(row, 0)), NumberStyles.Float | NumberStyles.AllowThousands,
                    CultureInfo.InvariantCulture);
                counts[((long)number - min) / width] += Convert.ToInt32(frequencies.GetData(row, 1));
            }

            var units = new FrequencyStatsUnit[counts.Length];
            for (var i = 0; i < counts.Length; i++)
            {
                var lower = min + i * width;
                units[i] = new IntRangeFrequencyStatsUnit((int)lower, (int)Math.Min(lower + width - 1, max), counts[i],
                    columnProfile.RecordCount == 0 ? 0 : 100.0 * counts[i] / columnProfile.RecordCount);
            }
            return units;
        }
    }
}
