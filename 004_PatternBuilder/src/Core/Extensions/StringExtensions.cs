/*
 * Supplies string helpers for pattern building: digit and regex checks, splitting text into
 * positioned word parts, joining adjacent words into phrases, cleaning line breaks and punctuation
 * spacing, and generating abbreviated forms of a term. GenerateVariations is the largest piece. It
 * runs each enabled option on its own, calling NormalizeString separately for most of them, and
 * pools every result in one set so duplicates across options collapse. SplitString chains
 * RemoveLineBreaks into SplitWordParts, so WordPart positions refer to the cleaned text. Separator
 * and punctuation strings come from AnalyseSettings, either as constants or through
 * AnalyseSettings.Current.
 */
using PatternBuilder.Core.Entities;
using PatternBuilder.Core.Settings;
using PatternBuilder.Core.Utils;
using System;
using System.Collections.Generic;
using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PatternBuilder.Core.Extensions
{
    /// <summary>
    ///     Extension methods for System.String
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Default upper bound on phrase length in GetCombinedWords, which builds phrases from two
        /// up to this many adjacent words.
        /// </summary>
        public const int MaxCombinedWordsCount = 3;

        /// <summary>
        /// Split characters GetCombinedWords uses when the caller passes null.
        /// </summary>
        public static readonly char[] DefaultSeparators = {' '};

        /// <summary>
        ///     Check whether a string contains digits
        /// </summary>
        /// <param name="str">Input string to separate into word parts</param>
        /// <returns>Return true if string is not null and contains at least one digit, otherwise false</returns>
        public static bool HasDigit(this string str)
        {
            // The null-conditional access makes a null string give false instead of throwing.
            return str?.Any(char.IsDigit) ?? false;
        }

        /// <summary>
        ///     Checks if a string is valid regex.
        ///     @param pattern The regex pattern to check.
        /// </summary>
        public static bool IsValidRegex(this string pattern)
        {
            // Null or empty patterns are reported invalid before any parsing.
            if (string.IsNullOrEmpty(pattern)) return false;

            try
            {
                // Matching against the empty string forces the pattern to be parsed, and the match
                // result itself is ignored.
                Regex.Match(string.Empty, pattern);
            }
            catch (ArgumentException)
            {
                // A parse failure surfaces as ArgumentException, and any other exception type
                // propagates to the caller.
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Get combined words
        /// </summary>
        /// <param name="text">Text to separate into words</param>
        /// <param name="maxCount">The maximum amount of words to combine</param>
        /// <param name="separator">Text separator (delimiter)</param>
        /// <param name="includeFullText">If true then the text will be always appended to the collection, otherwise the text will be appended (if the text words number will be more than maxCount)</param>
        /// <returns></returns>
        public static string[] GetCombinedWords(this string text, int maxCount = MaxCombinedWordsCount, char[] separator = null, bool includeFullText = true)
        {
            if (separator == null)
            {
                separator = DefaultSeparators;
            }

            // Split with an empty separator array would fall back to splitting on whitespace, so
            // that case is treated like empty text and gives an empty result.
            if (string.IsNullOrEmpty(text) || separator.Count() == 0)
            {
                return new string[0];
            }

            string[] words = text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            // With zero or one word there is nothing to combine, so the split result is returned
            // as is and the full text is not appended even when includeFullText is true.
            if (words.Length <= 1)
            {
                return words;
            }

            // The result holds every single word, plus words.Length - i + 1 windows for each
            // phrase size i from 2 to maxCount that fits. For four words and maxCount 3 that is 4
            // + 3 + 2 = 9, plus one slot for the full text = 10.
            var resultLength = words.Length;
            for (var i = 2; i <= maxCount; i++)
            {
                if (i <= words.Length)
                {
                    resultLength += words.Length - i + 1;
                }
            }

            // The full text only gets its own extra slot when it has more words than the longest
            // phrase, because otherwise the longest phrase already spans all words.
            if (includeFullText && words.Length > maxCount)
            {
                resultLength++;
            }

            int j;
            var comWords = new string[resultLength];
            if (includeFullText)
            {
                // The full text goes in the last slot. When words.Length <= maxCount that slot is
                // also the last window, so the loop below overwrites it with the words rejoined by
                // single spaces.
                comWords[resultLength - 1] = text;
            }

            // The single words fill the first slots in their original order.
            Array.Copy(words, comWords, words.Length);
            var index = words.Length;
            // Windows are written by size, then by start position. For "a b c" with maxCount 3 the
            // array is a, b, c, "a b", "b c", "a b c".
            for (var count = 2; count <= maxCount; count++)
            {
                for (var startIndex = 0; startIndex <= words.Length - count; startIndex++)
                {
                    var comWord = new StringBuilder();
                    for (j = 0; j < count; j++)
                    {
                        comWord.Append(words[startIndex + j]);
                        if (j < count - 1)
                        {
                            // Combined words are always joined with one space, whatever separator
                            // split them.
                            comWord.Append(' ');
                        }
                    }

                    comWords[index] = comWord.ToString();
                    index++;
                }
            }

            return comWords;
        }

        /// <param name="s"> String that needs to be abbreviated </param>
        /// <param name="options"> All SearchBehavior pattern variations that needs to be generated (all are used by default). </param>
        /// <returns> Collection of generated variations. </returns>
        /// <remarks>
        ///     Available variations: Abridgment, Acronym, AddDotToTheEnd, AddInitialStr, Plurals, RemoveVowels,
        ///     SingleAbridgment.
        /// </remarks>
        public static IEnumerable<string> GenerateVariations(this string s, GenerationOptions options = GenerationOptions.All)
        {
            // Both cases are listed because the lookup is case sensitive, and y counts as a vowel.
            var vowels = new List<char> {'i', 'e', 'a', 'y', 'u', 'o', 'I', 'E', 'A', 'Y', 'U', 'O'};
            // A set is used, so a variation produced by more than one option or step is returned
            // once.
            var variations = new HashSet<string>();
            // Whitespace-only input, or GenerationOptions.None, gives an empty set.
            if (!string.IsNullOrWhiteSpace(s) && options != GenerationOptions.None)
            {
                if ((options & GenerationOptions.AddInitialStr) == GenerationOptions.AddInitialStr)
                {
                    // AddInitialStr contributes the title-cased form from NormalizeString.
                    variations.Add(NormalizeString(s));
                }

                if ((options & GenerationOptions.Acronym) == GenerationOptions.Acronym)
                {
                    // The acronym works on the raw input rather than the normalized one. Only
                    // inputs with two or more words yield one, built from each word's first
                    // character and then upper-cased.
                    string[] splitWords = s.Split(new[] {AnalyseSettings.DefaultWordsSeparator, AnalyseSettings.TabulatorStr, AnalyseSettings.TabulatorStrLL, AnalyseSettings.TabulatorStrL},
                                                  StringSplitOptions.RemoveEmptyEntries);
                    if (splitWords.Length > 1)
                    {
                        var acronym = new StringBuilder();
                        foreach (string word in splitWords)
                        {
                            acronym.Append(word[0]);
                        }

                        string acronymStr = acronym.ToString().ToUpper();
                        variations.Add(acronymStr);
                    }
                }

                if ((options & GenerationOptions.RemoveVowels) == GenerationOptions.RemoveVowels)
                {
                    // Each word longer than three characters repeatedly loses its last vowel, and
                    // after every single removal the whole phrase is added, with earlier words
                    // already shortened. For "table", the normalized "Table" gives "Tabl", then
                    // "Tbl", and stops at three characters.
                    var initialWords = NormalizeString(s).Split(new[] {AnalyseSettings.DefaultWordsSeparator, AnalyseSettings.TabulatorStr, AnalyseSettings.TabulatorStrLL, AnalyseSettings.TabulatorStrL},
                                                                StringSplitOptions.RemoveEmptyEntries)
                                                         .ToList();
                    for (var i = 0; i < initialWords.Count; i++)
                    {
                        bool shouldRemove = true;
                        while (initialWords[i].Length > 3 && shouldRemove)
                        {
                            shouldRemove = false;
                            var index = -1;
                            for (int j = initialWords[i].Length - 1; j >= 0; j--)
                            {
                                if (vowels.Contains(initialWords[i][j]))
                                {
                                    index = j;
                                    break;
                                }
                            }

                            // A vowel at index 0, or no vowel at all, ends work on this word, so
                            // its first letter is always kept.
                            if (index > 0)
                            {
                                initialWords[i] = initialWords[i].Remove(index, 1);
                                variations.Add(string.Join(AnalyseSettings.DefaultWordsSeparator, initialWords));
                                shouldRemove = true;
                            }
                        }
                    }
                }

                if ((options & GenerationOptions.Abridgment) == GenerationOptions.Abridgment)
                {
                    var initialWords = NormalizeString(s).Split(new[] {AnalyseSettings.DefaultWordsSeparator, AnalyseSettings.TabulatorStr, AnalyseSettings.TabulatorStrLL, AnalyseSettings.TabulatorStrL},
                                                                StringSplitOptions.RemoveEmptyEntries)
                                                         .ToList();
                    int[] initialWordsLength = initialWords.Select(x => x.Length).ToArray();
                    // Each pass cuts one character from the end of every word longer than three,
                    // until no word has four or more characters.
                    while (initialWords.Max(x => x.Length) >= 4)
                    {
                        for (var i = 0; i < initialWords.Count; i++)
                        {
                            if (initialWords[i].Length > 3)
                            {
                                initialWords[i] = initialWords[i].Remove(initialWords[i].Length - 1);
                                // A phrase is only added when the word just cut consists solely of
                                // letters and digits; the cut still stays in place otherwise.
                                if (Regex.IsMatch(initialWords[i], @"^[A-Za-z0-9]+$", RegexOptions.IgnoreCase))
                                {
                                    variations.Add(string.Join(AnalyseSettings.DefaultWordsSeparator, initialWords));

                                    if ((options & GenerationOptions.AddDotToTheEnd) == GenerationOptions.AddDotToTheEnd)
                                    {
                                        // The dot variant is built on a copy, so dots never feed
                                        // into later cuts. For "Table" the passes give "Tabl" and
                                        // then "Tab", plus "Tab" with a dot, since 3 < 5 - 1.
                                        var variationWords = new List<string>(initialWords);
                                        for (int j = 0; j < variationWords.Count; j++)
                                        {
                                            // initialWordsLength holds the lengths before any cut,
                                            // by index. The indexes stay aligned because words are
                                            // only shortened and never removed.
                                            if (variationWords[j].Length < initialWordsLength[j] - 1)
                                            {
                                                variationWords[j] += AnalyseSettings.DefaultpPointSeparator;
                                            }
                                        }

                                        variations.Add(string.Join(AnalyseSettings.DefaultWordsSeparator, variationWords));
                                    }
                                }
                            }
                        }
                    }
                }

                if ((options & GenerationOptions.SingleAbridgment) == GenerationOptions.SingleAbridgment)
                {
                    string normalizedS = NormalizeString(s);
                    // SingleAbridgment applies only when the normalized input splits into exactly
                    // one word.
                    if (normalizedS.Split(new[] {AnalyseSettings.DefaultWordsSeparator, AnalyseSettings.TabulatorStr, AnalyseSettings.TabulatorStrLL, AnalyseSettings.TabulatorStrL},
                                          StringSplitOptions.RemoveEmptyEntries)
                                   .Length
                        == 1)
                    {
                        // Scanning starts at the third character and skips vowels, then cuts just
                        // after the first non-vowel, so at least three characters are kept.
                        // "Table" gives "Tab", while "Boat" reaches its end at the t and is added
                        // whole.
                        var i = 2;
                        while (i < normalizedS.Length)
                        {
                            if (vowels.Contains(normalizedS[i]))
                            {
                                i++;
                            }
                            else
                            {
                                i++;
                                if (i == normalizedS.Length)
                                {
                                    variations.Add(normalizedS);
                                }
                                else
                                {
                                    variations.Add(normalizedS.Remove(i));
                                }

                                // Setting i to the length ends the scan after the first cut. If
                                // every character from index 2 on is a vowel, nothing is added.
                                i = normalizedS.Length;
                            }
                        }
                    }
                }

                if ((options & GenerationOptions.Plurals) == GenerationOptions.Plurals)
                {
                    // Pluralization uses the original input, not the normalized form, with an
                    // English (United States) culture.
                    PluralizationService ps = PluralizationService.CreateService(new CultureInfo("en-US"));
                    variations.Add(ps.Pluralize(s));
                }
            }

            return variations;
        }

        /// <summary>
        /// Lower-cases the input, then upper-cases the first character and each character that
        /// follows one of the four settings separators, taking that character from the original
        /// string, and finally trims. A null input throws on ToLower, and an empty one returns an
        /// empty string.
        /// </summary>
        public static string NormalizeString(string s)
        {
            var storeCase = 0;
            var delimeters = new List<string> {AnalyseSettings.DefaultWordsSeparator, AnalyseSettings.TabulatorStr, AnalyseSettings.TabulatorStrLL, AnalyseSettings.TabulatorStrL};
            string str = s.ToLower();

            for (var i = 0; i < str.Length; i++)
            {
                // storeCase starts at 0 and is only ever set to i + 1, so this always runs and
                // re-applies the latest capital each pass, which gives the same result every time.
                if (storeCase >= 0)
                {
                    char tChar = char.ToUpper(s[storeCase]);
                    str = str.Remove(storeCase, 1);
                    str = str.Insert(storeCase, tChar.ToString());
                }

                // Characters are compared as one-character strings, so only a single-character
                // separator can trigger a capital.
                if (delimeters.Contains(str[i].ToString()))
                {
                    // The character after a separator is capitalized from the next pass on. A
                    // separator as the last character ends the loop before that index is read.
                    storeCase = i + 1;
                }
            }

            return str.Trim();
        }

        /// <summary>
        /// Inserts DefaultWordsSeparator right after a punctuation mark when the character before
        /// it is not a number by NumberUtils.IsNumber and the character after it is neither a
        /// separator nor another punctuation mark. The first and last characters are never treated
        /// as the punctuation mark, and the result is trimmed.
        /// </summary>
        public static string NormalizePunctuation(this string s)
        {
            var delimeters = new List<string> {AnalyseSettings.DefaultWordsSeparator, AnalyseSettings.TabulatorStr, AnalyseSettings.TabulatorStrLL, AnalyseSettings.TabulatorStrL};
            var puncs = new List<string>
                        {
                            AnalyseSettings.DefaultpPointSeparator,
                            AnalyseSettings.DefaultLeftParenthesis,
                            AnalyseSettings.DefaultRightParenthesis,
                            AnalyseSettings.DefaultRoundBracket,
                            AnalyseSettings.DefaultSquareBracket
                        };
            string t = s;
            for (var i = 0; i < t.Length; i++)
            {
                if (i + 1 < t.Length && i > 0 && t.Length > 1)
                {
                    if (!NumberUtils.IsNumber(t[i - 1]) && puncs.Contains(t[i].ToString()) && !delimeters.Contains(t[i + 1].ToString()) && !puncs.Contains(t[i + 1].ToString()))
                    {
                        // Moving i past the punctuation mark before inserting puts the separator
                        // after it. t.Length is re-read on every pass, so the loop covers the
                        // inserted text too.
                        i++;
                        t = t.Insert(i, AnalyseSettings.DefaultWordsSeparator);
                    }
                }
            }

            return t.Trim();
        }

        public static string RemoveLineBreaks(this string source)
        {
            // Each TabulatorStr becomes DefaultWordsSeparator, and each \r and \n becomes a single
            // space. TabulatorStrLL and TabulatorStrL are left as they are, and a null source
            // throws.
            source = source.Replace(AnalyseSettings.TabulatorStr, AnalyseSettings.DefaultWordsSeparator)
                           .Replace('\r', ' ')
                           .Replace('\n', ' ');
            return source;
        }

        /// <summary>
        /// Replaces TabulatorStr before the two positions while keeping the positions in step with
        /// the edited text. A negative position resets both to 0 and falls back to
        /// RemoveLineBreaks, which also replaces \r and \n.
        /// </summary>
        public static string RemoveLineBreaksWithPositions(this string source, ref int attributesPosition, ref int descriptionPosition)
        {
            if (attributesPosition < 0 || descriptionPosition < 0)
            {
                attributesPosition = 0;
                descriptionPosition = 0;
                return source.RemoveLineBreaks();
            }

            int i;
            var sb = new StringBuilder(source);
            // The positions are sorted so the text is scanned in two ranges, from 0 to the smaller
            // position and then on to the larger one. Occurrences after the larger position are
            // not replaced.
            int[] inds =
                    new[]
                    {
                            attributesPosition,
                            descriptionPosition
                    }.OrderBy(x => x)
                     .ToArray();
            var lastPos = 0;
            for (int j = 0, ind; j < inds.Count(); j++)
            {
                ind = lastPos;
                while (ind >= 0)
                {
                    // The search is limited to the range ending at the current position, and a
                    // position past the end of the text makes IndexOf throw.
                    ind = sb.ToString().IndexOf(AnalyseSettings.TabulatorStr, ind, inds[j] - ind);
                    if (ind >= 0)
                    {
                        // The two characters at the match are replaced by DefaultWordsSeparator.
                        // This position and every later one move back by one, which keeps them on
                        // the same character when the replacement is one character shorter than
                        // the match.
                        sb.Replace(AnalyseSettings.TabulatorStr, AnalyseSettings.DefaultWordsSeparator, ind, 2);
                        for (i = j; i < inds.Count(); i++)
                        {
                            inds[i]--;
                        }
                    }
                }

                // The next range starts at the adjusted position.
                lastPos = inds[j];
            }

            // The smaller result is always written to attributesPosition, so positions passed in
            // the reverse order come back swapped.
            attributesPosition = inds.Min();
            descriptionPosition = inds.Max();
            // TabulatorStrLL and TabulatorStrL are then replaced everywhere without adjusting the
            // positions, and \r and \n are left in place.
            return sb.Replace(AnalyseSettings.TabulatorStrLL, AnalyseSettings.DefaultWordsSeparator).Replace(AnalyseSettings.TabulatorStrL, AnalyseSettings.DefaultWordsSeparator).ToString();
        }

        public static WordPart[] SplitString(this string source)
        {
            // Every character of AnalyseSettings.Current.WordsSeparators counts as a separator.
            return source.SplitString(AnalyseSettings.Current.WordsSeparators.ToCharArray(0, AnalyseSettings.Current.WordsSeparators.Length));
        }

        public static WordPart[] SplitString(this string source, char[] separators)
        {
            // Line breaks are replaced before splitting, so word positions refer to the cleaned
            // text rather than to source.
            return source.RemoveLineBreaks().SplitWordParts(separators);
        }

        /// <summary>
        /// Returns one WordPart per run of non-separator characters. StartPos is its first index,
        /// FinishPos the index just past its end, and Order its 1-based rank. "ab  cd" split on
        /// space gives (0, 2, "ab", 1) and (4, 6, "cd", 2).
        /// </summary>
        private static WordPart[] SplitWordParts(this string description, char[] separators)
        {
            var wordList = new List<WordPart>();
            char[] charArr = description.ToCharArray();
            var indexes = new List<int>(charArr.Length);
            int i;
            for (i = 0; i < charArr.Length; i++)
            {
                for (int j = 0; j < separators.Length; j++)
                {
                    if (separators[j] == charArr[i])
                    {
                        indexes.Add(i);
                        break;
                    }
                }
            }

            var startIndex = 0;
            var arrInd = 0;
            // Sized for the largest possible number of parts, one more than the separator count.
            // Empty runs leave unused slots that are trimmed later.
            var parts = new WordPart[indexes.Count + 1];
            for (var k = 0; k < indexes.Count; k++)
            {
                // Adjacent separators, or a separator at the start, give a zero-length run that is
                // skipped.
                if (indexes[k] - startIndex > 0)
                {
                    // Order is 1-based because arrInd++ in the array index runs before the
                    // initializer reads arrInd.
                    parts[arrInd++] = new WordPart
                                      {
                                              StartPos = startIndex, FinishPos = indexes[k], Word = description.Substring(startIndex, indexes[k] - startIndex), Order = arrInd
                                      };
                }

                startIndex = indexes[k] + 1;
            }

            // Text after the last separator becomes the final part.
            if (startIndex < description.Length)
            {
                parts[arrInd++] = new WordPart
                                  {
                                          StartPos = startIndex, FinishPos = description.Length, Word = description.Substring(startIndex), Order = arrInd
                                  };
            }

            WordPart[] list = parts;
            // trim empty items from array
            if (arrInd != parts.Length)
            {
                list = new WordPart[arrInd];
                for (i = 0; i < arrInd; i++)
                {
                    list[i] = parts[i];
                }
            }

            // An empty description, or one made only of separators, gives an empty array.
            return list;
        }
    }
}
