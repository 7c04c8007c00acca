/*
 * Parses a number by trying each decimal pattern in turn and keeping the first result that
 * succeeds. When none matches, it returns false and leaves the value at zero.
 */
using PatternBuilder.Converter.Patterns;
using System;

namespace PatternBuilder.Converter.Parsers
{
    public static class UnitParser
    {
        public static bool TryParse(string valueStr, out double value)
        {
            value = 0;

            foreach (var pattern in DecimalPattern.Patterns)
            {
                double parsed;
                if (pattern.TryParse(valueStr, out parsed))
                {
                    value = parsed;
                    return true;
                }
            }

            return false;
        }        
    }
}
