namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// An entry of a WordSmith dictionary: the words (one or more) it looks for, what replaces
    /// them, the new column they go to, whether they are deleted, and its priority (1 first,
    /// 100 last).
    /// </summary>
    public class ReplacingStep
    {
        public ReplacingStep()
        {
            Words = string.Empty;
            Replacement = string.Empty;
            NewColumnName = string.Empty;
            Priority = WordSmithVisualizator.DefaultPriority;
        }

        public string Words { get; set; }

        public string Replacement { get; set; }

        public string NewColumnName { get; set; }

        public int Priority { get; set; }

        public bool ToDelete { get; set; }
    }
}
