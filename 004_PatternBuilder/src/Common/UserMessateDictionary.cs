namespace PatternBuilder.Common
{
    /// <summary>
    /// Texts given to the patterns the generator makes.
    /// </summary>
    public static class UserMessateDictionary
    {
        /// <summary>
        /// Category of generated patterns.
        /// </summary>
        public const string RegexpCategory = "Generated";

        /// <summary>
        /// Description of a pattern generated from a whole sample; {0} is the sample.
        /// </summary>
        public const string RegexpDescriptionTemplate = "Generated from the sample \"{0}\"";

        /// <summary>
        /// Description of a pattern generated for one word of a sample; {0} is the word.
        /// </summary>
        public const string RegexpDescriptionValue = "Matches \"{0}\"";
    }
}
