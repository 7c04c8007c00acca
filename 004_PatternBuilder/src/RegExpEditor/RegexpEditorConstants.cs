namespace PatternBuilder.RegExpEditor
{
    /// <summary>
    /// RegexpEditor constants
    /// </summary>
    public static class RegexpEditorConstants
    {
        /// <summary>
        /// Regexp file name.
        /// </summary>
        public const string RegexpFileName = "regexp.xml";

        /// <summary>
        /// Regexp relation file name.
        /// </summary>
        public const string RegexpRelationFileName = "regexp_relation.xml";
    }
}
