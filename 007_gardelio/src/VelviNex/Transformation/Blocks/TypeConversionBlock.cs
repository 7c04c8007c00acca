using System;
using System.Globalization;
using System.Linq;

namespace VelviNex.Transformation.Blocks
{
    /// <summary>Converts a column's transformed text to its transformation type.</summary>
    public static class TypeConversionBlock
    {
        private static readonly string[] TrueTexts = { "true", "yes", "y", "t", "1" };
        private static readonly string[] FalseTexts = { "false", "no", "n", "f", "0" };

        /// <summary>
        /// The text as a value of the type: null for no text, and for a text that is no value of
        /// a type other than String (the address parts stay text).
        /// </summary>
        public static object Convert(string text, TransformationTypes type)
        {
            if (text == null)
            {
                return null;
            }

            var trimmed = text.Trim();
            switch (type)
            {
                case TransformationTypes.Number:
                    decimal number;
                    return TryParse(trimmed, out number) ? (object)number : null;
                case TransformationTypes.Integer:
                    decimal integer;
                    return TryParse(trimmed, out integer) && integer == decimal.Truncate(integer)
                           && integer >= long.MinValue && integer <= long.MaxValue
                        ? (object)(long)integer
                        : null;
                case TransformationTypes.Date:
                    DateTime date;
                    return DateTime.TryParse(trimmed, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                           || DateTime.TryParse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                        ? (object)date.Date
                        : null;
                case TransformationTypes.Boolean:
                    var lower = trimmed.ToLowerInvariant();
                    return TrueTexts.Contains(lower) ? true : FalseTexts.Contains(lower) ? (object)false : null;
                case TransformationTypes.Phone:
                    var digits = new string(trimmed.Where(char.IsDigit).ToArray());
                    return digits.Length == 0 ? null : trimmed.StartsWith("+", StringComparison.Ordinal) ? "+" + digits : digits;
                case TransformationTypes.Email:
                    return trimmed.Length == 0 ? null : trimmed.ToLowerInvariant();
                default:
                    return text;
            }
        }

        private static bool TryParse(string text, out decimal value)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)
                   || decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
        }
    }
}
