namespace PatternBuilder.BusinessLayer.Entities
{
    /// <summary>
    /// A category of the pattern list with the number of patterns in it.
    /// </summary>
    public class PatternCategory
    {
        public PatternCategory()
        {
        }

        public string CategoryName { get; set; }

        public int PatternCount { get; set; }
    }
}
