namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// The characters that have a meaning of their own in a regular expression.
    /// </summary>
    public static class RegexpSymbolsCatalog
    {
        /// <summary>
        /// The backslash comes first, so escaping one character after another never escapes the
        /// backslashes added before.
        /// </summary>
        public static char[] GetSpecSymbolArray()
        {
            return new[] { '\\', '.', '$', '^', '{', '}', '[', ']', '(', ')', '|', '*', '+', '?' };
        }
    }
}
