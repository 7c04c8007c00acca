// Stand-in for the AccuZip address-verification engine (a commercial postal engine with monthly postal data, not
// served by any registry): how the stand-in writes the parts of an address in one standard way before it compares
// them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AccuZip
{
    /// <summary>
    /// Upper case, punctuation dropped, one space between words, and the usual words of street
    /// names, directions and units written short ("North Main Street" → "N MAIN ST").
    /// </summary>
    internal static class Standardizer
    {
        private static readonly Dictionary<string, string> ShortWords = new Dictionary<string, string>
        {
            { "NORTH", "N" }, { "SOUTH", "S" }, { "EAST", "E" }, { "WEST", "W" },
            { "NORTHEAST", "NE" }, { "NORTHWEST", "NW" }, { "SOUTHEAST", "SE" }, { "SOUTHWEST", "SW" },
            { "STREET", "ST" }, { "AVENUE", "AVE" }, { "AV", "AVE" }, { "ROAD", "RD" }, { "DRIVE", "DR" },
            { "BOULEVARD", "BLVD" }, { "LANE", "LN" }, { "COURT", "CT" }, { "PLACE", "PL" }, { "TERRACE", "TER" },
            { "PARKWAY", "PKWY" }, { "HIGHWAY", "HWY" }, { "CIRCLE", "CIR" }, { "SQUARE", "SQ" },
            { "APARTMENT", "APT" }, { "SUITE", "STE" }, { "FLOOR", "FL" }, { "ROOM", "RM" }
        };

        /// <summary>The text in standard form; empty for null.</summary>
        public static string Standardize(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            var letters = new StringBuilder(text.Length);
            foreach (var c in text.ToUpperInvariant())
                letters.Append(char.IsLetterOrDigit(c) || c == '-' || c == '/' ? c : ' ');
            var words = letters.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => { string s; return ShortWords.TryGetValue(w, out s) ? s : w; });
            return string.Join(" ", words);
        }

        /// <summary>A standardised delivery line split into its house number (the first word when it starts with a digit) and street.</summary>
        public static KeyValuePair<string, string> SplitDeliveryLine(string line)
        {
            var space = line.IndexOf(' ');
            if (line.Length > 0 && char.IsDigit(line[0]))
                return space < 0
                    ? new KeyValuePair<string, string>(line, string.Empty)
                    : new KeyValuePair<string, string>(line.Substring(0, space), line.Substring(space + 1));
            return new KeyValuePair<string, string>(string.Empty, line);
        }

        /// <summary>The digits of the text.</summary>
        public static string Digits(string text)
        {
            return text == null ? string.Empty : new string(text.Where(char.IsDigit).ToArray());
        }

        /// <summary>The number of letters to insert, delete, change or swap with the next to make one text the other.</summary>
        public static int Distance(string a, string b)
        {
            var d = new int[a.Length + 1, b.Length + 1];
            for (var i = 0; i <= a.Length; i++)
                d[i, 0] = i;
            for (var j = 0; j <= b.Length; j++)
                d[0, j] = j;
            for (var i = 1; i <= a.Length; i++)
            {
                for (var j = 1; j <= b.Length; j++)
                {
                    d[i, j] = Math.Min(Math.Min(d[i, j - 1] + 1, d[i - 1, j] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                }
            }
            return d[a.Length, b.Length];
        }
    }
}
