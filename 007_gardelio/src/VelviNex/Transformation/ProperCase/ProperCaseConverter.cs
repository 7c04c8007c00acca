using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using gardelio.Data.DataTransformation;

namespace VelviNex.Transformation.ProperCase
{
    /// <summary>
    /// Writes a text in proper case: each word (a run of characters between delimiters) with a
    /// capital first letter and the rest in lower case, following a column's settings and the
    /// shared options.
    /// </summary>
    public static class ProperCaseConverter
    {
        /// <summary>The name particles that stay in lower case unless ToUpperDeLa is set.</summary>
        private static readonly HashSet<string> Particles = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "de", "la", "le", "del", "della", "des", "di", "da", "du", "van", "von", "der", "den"
        };

        /// <summary>
        /// The text in proper case; the text as it is when proper case is off or it is empty.
        /// Options may be null for the default ones.
        /// </summary>
        public static string Convert(string text, ProperCaseSettings settings, ProperCaseOptions options)
        {
            if (string.IsNullOrEmpty(text) || settings == null || !settings.UseProperCase)
            {
                return text;
            }

            var delimiters = options != null && options.Delimiters != null ? options.Delimiters : ProperCaseOptions.DefaultDelimiters;
            // In a text written all in capitals no word can be told for an abbreviation.
            var wholeTextInCapitals = !text.Any(char.IsLower);
            var result = new StringBuilder(text.Length);
            var firstWord = true;
            var i = 0;
            while (i < text.Length)
            {
                if (delimiters.IndexOf(text[i]) >= 0)
                {
                    result.Append(text[i]);
                    i++;
                    continue;
                }

                var end = i;
                while (end < text.Length && delimiters.IndexOf(text[end]) < 0)
                {
                    end++;
                }

                result.Append(ConvertWord(text.Substring(i, end - i), firstWord, wholeTextInCapitals, settings, options));
                firstWord = false;
                i = end;
            }

            return result.ToString();
        }

        private static string ConvertWord(string word, bool firstWord, bool wholeTextInCapitals, ProperCaseSettings settings, ProperCaseOptions options)
        {
            if (options != null && options.FindException(word) != null)
            {
                switch (options.ActionOnException)
                {
                    case ActionOnException.ConvertToUpperCase:
                        return word.ToUpper();
                    case ActionOnException.ConvertToLowerCase:
                        return word.ToLower();
                    default:
                        return word;
                }
            }

            if (settings.LeaveAbbreviations && !wholeTextInCapitals && word.Length > 1 && word.Any(char.IsLetter) && !word.Any(char.IsLower))
            {
                return word;
            }

            var lower = word.ToLower();
            if (!firstWord && !settings.ToUpperDeLa && Particles.Contains(lower))
            {
                return lower;
            }

            if (settings.ToUpperAfterMc && lower.Length > 2 && lower.StartsWith("mc", StringComparison.Ordinal) && char.IsLetter(lower[2]))
            {
                return "Mc" + char.ToUpper(lower[2]) + lower.Substring(3);
            }

            if (settings.ToUpperAfterO && lower.Length > 2 && lower.StartsWith("o'", StringComparison.Ordinal) && char.IsLetter(lower[2]))
            {
                return "O'" + char.ToUpper(lower[2]) + lower.Substring(3);
            }

            return char.ToUpper(lower[0]) + lower.Substring(1);
        }
    }
}
