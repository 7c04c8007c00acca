namespace gardelio.Profiler.WPF_Controls.Entities.StatsUnits
{
    /// <summary>
    /// The bar of a column's type chart: the type (the name of its ProfTypes value) and how many
    /// records are of it, are not, and are empty, with their shares of all records in percent.
    /// </summary>
    public class TypeStatsUnit
    {
        public string ColumnType { get; set; }

        /// <summary>The text the type is shown under.</summary>
        public string Description { get; set; }

        public int ValidCount { get; set; }
        public int InvalidCount { get; set; }
        public int EmptyCount { get; set; }

        public double ValidPercent { get; set; }
        public double InvalidPercent { get; set; }
        public double EmptyPercent { get; set; }
    }
}
