using System;
using System.Globalization;

namespace gardelio.Data
{
    /// <summary>Compares cell values of any type.</summary>
    public static class Comparison
    {
        /// <summary>
        /// Orders two values: null and DBNull first (equal to each other), numbers by value,
        /// values of one comparable type by their own order, the rest by their invariant text.
        /// </summary>
        public static int CompareObjects(object a, object b)
        {
            var aEmpty = a == null || a is DBNull;
            var bEmpty = b == null || b is DBNull;
            if (aEmpty || bEmpty)
                return aEmpty == bEmpty ? 0 : aEmpty ? -1 : 1;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            if (a.GetType() == b.GetType() && a is IComparable comparable)
                return comparable.CompareTo(b);
            return string.CompareOrdinal(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
        }

        private static bool IsNumber(object value) =>
            value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal;
    }
}
