using System.Globalization;

namespace PatternBuilder.Core.Utils
{
    /// <summary>
    /// Tells digits and numbers from other text.
    /// </summary>
    public static class NumberUtils
    {
        public static bool IsNumber(char c)
        {
            return char.IsDigit(c);
        }

        /// <summary>
        /// True for a whole or decimal number written with the invariant culture.
        /// </summary>
        public static bool IsNumber(string s)
        {
            double value;
            return !string.IsNullOrWhiteSpace(s) &&
                double.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
        }
    }
}
