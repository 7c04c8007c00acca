using System.Collections.Generic;
using System.Globalization;

namespace PatternBuilder.Converter.Patterns
{
    /// <summary>
    /// A way of writing a decimal number. Patterns lists them in the order they are tried: a dot
    /// or a comma for the decimals with no thousands separator ("1234.5", "1234,5"), then a dot
    /// with commas between thousands ("1,234.5"), then a comma with dots or spaces between
    /// thousands ("1.234,5", "1 234,5").
    /// </summary>
    public sealed class DecimalPattern
    {
        private readonly NumberFormatInfo format;
        private readonly NumberStyles styles;

        private DecimalPattern(string decimalSeparator, string groupSeparator)
        {
            format = new NumberFormatInfo { NumberDecimalSeparator = decimalSeparator, NumberGroupSeparator = groupSeparator ?? "\u0001" };
            styles = groupSeparator == null ? NumberStyles.Float : NumberStyles.Float | NumberStyles.AllowThousands;
        }

        public static IList<DecimalPattern> Patterns { get; } = new List<DecimalPattern>
        {
            new DecimalPattern(".", null),
            new DecimalPattern(",", null),
            new DecimalPattern(".", ","),
            new DecimalPattern(",", "."),
            new DecimalPattern(",", " ")
        };

        public bool TryParse(string s, out double value)
        {
            return double.TryParse(s, styles, format, out value);
        }
    }
}
