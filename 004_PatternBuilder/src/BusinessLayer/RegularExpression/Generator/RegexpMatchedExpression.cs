namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// A catalogue block found in a sample: the text it matched, where, and whether it matched
    /// the whole sample.
    /// </summary>
    public class RegexpMatchedExpression
    {
        public RegexpMatchedExpression()
        {
        }

        public BaseRegularExpression Expression { get; set; }

        public string MatchedResult { get; set; }

        public int Position { get; set; }

        public bool IsEqual { get; set; }
    }
}
