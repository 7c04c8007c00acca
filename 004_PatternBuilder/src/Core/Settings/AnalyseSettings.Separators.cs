namespace PatternBuilder.Core.Settings
{
    /// <summary>
    /// The separators and brackets words are split and normalised by.
    /// </summary>
    public partial class AnalyseSettings
    {
        private const string WORD_SEPARATORS = " \t\r\n.,;:!?-/\\()[]{}\"'";

        public const string DefaultWordsSeparator = " ";

        public const string DefaultpPointSeparator = ".";

        public const string TabulatorStr = "\t";

        public const string TabulatorStrL = "\n";

        public const string TabulatorStrLL = "\r\n";

        public const string DefaultLeftParenthesis = "(";

        public const string DefaultRightParenthesis = ")";

        public const string DefaultRoundBracket = "(";

        public const string DefaultSquareBracket = "[";
    }
}
