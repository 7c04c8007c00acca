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

        /// <summary>
        /// The same count under the name the category grid's column binds.
        /// </summary>
        public int PatternsCount
        {
            get { return PatternCount; }
        }
    }
}
