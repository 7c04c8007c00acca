// ReSharper disable once CheckNamespace
namespace VelviNex.Engine
{
    /// <summary>
    /// Progress counters a task fills in; the counts are doubles and Stage is free text.
    /// </summary>
    public class TaskProgressData
    {
        public string Stage { get; set; }
        public double AllItemsCount { get; set; }
        public double ProcessedItemsCount { get; set; }
    }
}
