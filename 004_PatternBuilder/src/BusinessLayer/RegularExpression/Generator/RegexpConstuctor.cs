/*
 * Builds regular-expression text by inserting characters into strings: plain, named and
 * non-capturing groups, {min,max} quantifiers, word-boundary anchors, backslash escapes,
 * alternation with |, and inline case modifiers. Each method is static, shares no state and
 * returns a new string. Offsets passed in refer to the string before insertion, so each method
 * shifts the closing index by the length of what it has already inserted. An end of zero means the
 * group closes at the end of the string.
 */
using System.Collections.Generic;
using System.Text;


namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    public static class RegexpConstuctor
    {
        public static string MakeGroup(string reg, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, "(");
            // Inserting "(" shifts later characters by one, so end+1 closes after the same
            // original character. Example: "abc", begin 1, end 2 gives "a(bc", then ")" at 3 gives
            // "a(b)c".
            end = end == 0 ? reg.Length : end + 1;
            reg = reg.Insert(end, ")");
            return reg;
        }
        public static string MakeCaptureGroup(string reg, string capture, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, "(?<");
            reg = reg.Insert(begin + 3, capture);
            reg = reg.Insert(begin + 3 + capture.Length, ">");
            // The prefix "(?<" + capture + ">" adds 4 + capture.Length characters. Example: "abc",
            // capture "n", begin 0, end 2 gives "(?<n>abc", end becomes 7, result "(?<n>ab)c".
            end = end == 0 ? reg.Length : end + 4 + capture.Length;
            reg = reg.Insert(end, ")");
            return reg;
        }
        public static string MakeNoncapturingGroup(string reg, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, "(?:");
            // The "(?:" prefix is three characters, hence the shift of three.
            end = end == 0 ? reg.Length : end + 3;
            reg = reg.Insert(end, ")");
            return reg;
        }
        public static string AddQuantifiers(string reg, int end = 0, int min = 0, int max = 0)
        {
            // Unlike the group methods, end is not shifted here because nothing is inserted before
            // it.
            int normalEnd = end == 0 ? reg.Length : end;
            // Returns the input unchanged when both bounds are zero, or when end lies past the
            // string.
            if ((min == max && min == 0) || normalEnd > reg.Length)
                return reg;

            // Equal bounds give "{n}", max 0 gives the open-ended "{n,}", otherwise "{min,max}".
            // Example: min 2, max 5 appends "{2,5}".
            if (min == max)
                reg = reg.Insert(normalEnd, "{" + string.Format("{0}", min) + "}");
            else if (max == 0)
                reg = reg.Insert(normalEnd, "{" + string.Format("{0},", min) + "}");
            else
                reg = reg.Insert(normalEnd, "{" + string.Format("{0},{1}", min, max) + "}");
            return reg;
        }
        public static string MakeWordLimiter(string reg, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, @"\b");
            // "\b" is two characters, so the end shifts by two.
            end = end == 0 ? reg.Length : end + 2;
            reg = reg.Insert(end, @"\b");
            return reg;
        }
        public static string AddEscapeCharacter(string reg)
        {
            int index = 0;
            int start = 0;
            // Each special symbol from the catalog is scanned separately, and every occurrence
            // gets a backslash in front of it.
            foreach (char item in RegexpSymbolsCatalog.GetSpecSymbolArray())
            {
                start = 0;
                while (start < reg.Length)
                {
                    index = reg.IndexOf(item, start);
                    if (index > -1)
                    {
                        reg = reg.Insert(index, @"\");
                        // Skips both the inserted backslash and the symbol, so the same occurrence
                        // is not escaped again.
                        start = index + 2;
                    }
                    else
                        start = reg.Length;
                }
            }
            return reg;
        }
        public static string MakeOrFunction(List<string> variants)
        {
            StringBuilder builder = new StringBuilder();
            int i;
            // Appends every variant but the last with a "|" after it. Example: ["a","b","c"] gives
            // "a|b|c". An empty list makes variants[0] throw ArgumentOutOfRangeException.
            for (i = 0; i < variants.Count - 1; i++)
            {
                builder.Append(variants[i]);
                builder.Append('|');
            }
            builder.Append(variants[i]);
            return builder.ToString();
        }

        public static string AddGroup(string reg, string insertExp, int begin = 0)
        {
            reg = reg.Insert(begin, "(");
            reg = reg.Insert(begin + 1, insertExp);
            reg = reg.Insert(begin + 1 + insertExp.Length, ")");
            return reg;
        }
        public static string AddCaptureGroup(string reg, string capture, string insertExp, int begin = 0)
        {
            reg = reg.Insert(begin, "(?<");
            reg = reg.Insert(begin + 3, capture);
            reg = reg.Insert(begin + 3 + capture.Length, ">");
            // The inner expression starts after the 4 + capture.Length prefix characters.
            reg = reg.Insert(begin + 4 + capture.Length, insertExp);
            reg = reg.Insert(begin + 4 + capture.Length + insertExp.Length, ")");
            return reg;
        }
        public static string AddNoncapturingGroup(string reg, string insertExp, int begin = 0)
        {
            reg = reg.Insert(begin, "(?:");
            reg = reg.Insert(begin + 3, insertExp);
            reg = reg.Insert(begin + 3 + insertExp.Length, ")");
            return reg;
        }
        public static string AddModifierCase(string reg, bool modifierCase, int begin = 0)
        {
            // True inserts the match-case prefix "(?-i:", false the ignore-case prefix "(?i:". No
            // closing parenthesis is added.
            reg = reg.Insert(begin, modifierCase ? "(?-i:" : "(?i:");
            return reg;
        }

        public static bool IsModifierCase(string reg)
        {
            // Looks only at the very start of the string.
            if (reg.StartsWith("(?-i:") || reg.StartsWith("(?i:"))
                return true;
            return false;
        }
        public static bool IsModifierIgnoreCase(string reg)
        {
            if (reg.StartsWith("(?i:"))
                return true;
            return false;
        }
        public static bool IsModifierMatchCase(string reg)
        {
            if (reg.StartsWith("(?-i:"))
                return true;
            return false;
        }
        public static string RemoveModifierCase(string reg, int begin = 0)
        {
            // Removes only a prefix that starts exactly at begin. Any closing ")" is left in
            // place.
            if (reg.IndexOf("(?i:", begin, System.StringComparison.OrdinalIgnoreCase) == begin)
                reg = reg.Remove(begin, 4);
            else if (reg.IndexOf("(?-i:", begin, System.StringComparison.OrdinalIgnoreCase) == begin)
                reg = reg.Remove(begin, 5);
            return reg;
        }
        public static string MergeExpressionByGroup(string firstExpression, string secondExpression)
        {
            // Each operand gets its own plain group. Example: "a" and "b" give "(a)(b)".
            return AddGroup(string.Empty, firstExpression) + AddGroup(string.Empty, secondExpression);
        }
        public static string MergeExpressionWithoutGroup(string firstExpression, string secondExpression)
        {
            return firstExpression + secondExpression;
        }
        public static string AddBorderByGroup(string prefixExpression, string mainExpression, string suffixExpression)
        {
            return AddGroup(string.Empty, prefixExpression) + AddGroup(string.Empty, mainExpression) + AddGroup(string.Empty, suffixExpression);
        }
        public static string AddBorderWithoutGroup(string prefixExpression, string mainExpression, string suffixExpression)
        {
            return prefixExpression + mainExpression + suffixExpression;
        }
    }
}
