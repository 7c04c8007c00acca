using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;

namespace gardelio.Profiler.WPF_Controls.Entities.StatsBuilders
{
    /// <summary>Builds the type chart of a column from its profile.</summary>
    public static class TypeStatsBuilder
    {
        public static TypeStatsUnit Build(ColumnProfile columnProfile)
        {
            var records = columnProfile.RecordCount;
            var invalid = columnProfile.NonEmptyCount - columnProfile.ValidCount;
            return new TypeStatsUnit
            {
                ColumnType = columnProfile.Type.Type.ToString(),
                Description = columnProfile.Type.Description,
                ValidCount = columnProfile.ValidCount,
                InvalidCount = invalid,
                EmptyCount = columnProfile.EmptyCount,
                ValidPercent = Percent(columnProfile.ValidCount, records),
                InvalidPercent = Percent(invalid, records),
                EmptyPercent = Percent(columnProfile.EmptyCount, records)
            };
        }

        private static double Percent(int count, int records)
        {
            return records == 0 ? 0 : 100.0 * count / records;
        }
    }
}
