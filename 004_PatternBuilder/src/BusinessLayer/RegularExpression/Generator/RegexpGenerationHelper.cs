/*
 * Matches input phrases against stored regular expressions (custom, numeric, unit, delimiter and
 * user-input types) and builds a composite RegexpItem for each phrase, whose regex joins the
 * matched patterns, generated alternations for unmatched words and word-separator patterns. The
 * constructor wraps the supplied trees in a RegexpBaseCollection and caches one serialized option
 * set per word separator in avaliableOptions. GetGeneratedPatterns runs the matchers in a fixed
 * order and merges their hits per phrase through the list-merging Union. The building Union then
 * walks each phrase, adding relations through RecognizeSubRegexp and
 * MakeAvaliableWordSeparatorsForDelimiter, and renders the result with MakeWordSepaatorsRegexp.
 * Settings control case sensitivity, border separators and which word variations are generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml.Serialization;
using PatternBuilder.Core.Entities.Data;
using PatternBuilder.Core.Settings;
using PatternBuilder.Core.Trees;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Core.Helpers;
using PatternBuilder.Core.Entities.Data.PropertyObjects;

namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// Provide method for estimating regexp
    /// </summary>
    public class RegexpGenerationHelper
    {
        #region Private Fields
        /// <summary>
        /// Database rexexp collection
        /// </summary>
        private RegexpBaseCollection rbCollection;

        /// <summary>
        /// Database rexexps tree dictionary
        /// </summary>
        private Dictionary<Guid, RegexpTree> regexpDictionary;

        /// <summary>
        /// Settings application
        /// </summary>
        private GenerateSettings settings;

        /// <summary>
        /// Avaliable options for regexp generation
        /// </summary>
        private Dictionary<string, Dictionary<RegexpItem, string>> avaliableOptions = new Dictionary<string, Dictionary<RegexpItem, string>>();
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RegexpGenerationHelper" /> class.
        /// </summary>
        /// <param name="regexps"><see cref="System.Collections.Generic.Dictionary{RegexpItem}" /> tree dictionary</param>
        /// <param name="settings"><see cref="GenerateSettings" /> application settings</param>
        public RegexpGenerationHelper(Dictionary<Guid, RegexpTree> regexps, GenerateSettings settings)
        {
            // A null dictionary becomes an empty one, so later lookups and AddNewRegexp can run
            // without null checks.
            this.regexpDictionary = regexps ?? new Dictionary<Guid, RegexpTree>();
            // rbCollection gets its own list of the trees present at this point. AddNewRegexp
            // later adds to both stores so they stay in step.
            this.rbCollection = new RegexpBaseCollection(this.regexpDictionary.Values.ToList());
            this.SetSettings(settings);
            // Must run after rbCollection is built, because it reads the separators from it. It
            // runs only once, so separator trees added later through AddNewRegexp never appear in
            // avaliableOptions.
            this.DefineAvaliableOptionsCollection();
        }
        #endregion

        #region Getters
        /// <summary>
        /// Get settings
        /// </summary>
        private GenerateSettings GetSettings()
        {
            return this.settings;
        }

        /// <summary>
        /// Set settings
        /// </summary>
        private void SetSettings(GenerateSettings inputSettings)
        {
            this.settings = inputSettings;
        }

        /// <summary>
        /// Get full use regexp colletion
        /// </summary>
        private List<RegexpTree> GetAvaliableRegexpCollection()
        {
            // Builds a fresh list of trees whose root is flagged UseForMatch on every call, so
            // callers that call it several times filter the dictionary again each time.
            return this.regexpDictionary.Values.Where(r => r.Root.UseForMatch).ToList();
        }

        /// <summary>
        /// Get full system regexp colletion
        /// </summary>
        private List<RegexpTree> GetSystemAvaliableRegexpCollection()
        {
            // Builds a fresh list of trees whose root is flagged IsSystem;
            // GetCountMatchedExpressionForSystemPattern compiles its regexes from this list.
            return this.regexpDictionary.Values.Where(r => r.Root.IsSystem).ToList();
        }

        /// <summary>
        /// Generate base dictionary of available regexp
        /// </summary>
        private void DefineAvaliableOptionsCollection()
        {
            RegexProperties id;
            StringWriter stringWriter;
            RegexpItem ri;
            string resultWithoutKey;
            XmlSerializer serializer;

            // Fills avaliableOptions with one entry per word separator that has a root. Each entry
            // is keyed by the root name and holds a single pair: the root item and its serialized
            // RegexProperties. MakeAvaliableWordSeparatorsForDelimiter later takes the first pair
            // of an entry, and CheckBaseRegExp tests the keys.
            List<BaseRegularExpression> wsList = this.rbCollection.GetAllWordSeparators();
            foreach (var ws in wsList)
            {
                if (ws.RegularExpression != null && ws.RegularExpression.Root != null)
                {
                    id = new RegexProperties();

                    // The Empty separator is given no quantifier, while every other separator is
                    // tagged ZeroOrMore; the tag travels with each separator relation built from
                    // this entry.
                    if (ws.Name == WordSeparators.Empty)
                    {
                        id.Quantifier = RegexQuantifiers.None;
                    }
                    else
                    {
                        id.Quantifier = RegexQuantifiers.ZeroOrMore;
                    }

                    // Options are stored as XML text because relations keep them as strings;
                    // MakeWordSepaatorsRegexp reads them back with RegexProperties.FromXml.
                    serializer = new XmlSerializer(typeof(RegexProperties));
                    using (stringWriter = new StringWriter())
                    {
                        serializer.Serialize(stringWriter, id);
                        resultWithoutKey = stringWriter.ToString();
                    }

                    // Dictionary.Add throws ArgumentException when two separators share a root
                    // name, so separator names must be unique.
                    this.avaliableOptions.Add(ws.RegularExpression.Root.Name, new Dictionary<RegexpItem, string>());
                    ri = ws.RegularExpression.Root;
                    // The item's Regexp is reset to its BaseExpression, so a rendered separator
                    // uses its base form.
                    ri.Regexp = ws.RegularExpression.Root.BaseExpression;
                    this.avaliableOptions[ws.RegularExpression.Root.Name].Add(ri, resultWithoutKey);
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Allow add new regexp to regexp base
        /// </summary>
        /// <param name="regexp">New regexp</param>
        public void AddNewRegexp(RegexpTree regexp)
        {
            // Null trees, trees without a root and ids that are already present are ignored
            // without error, so the first registration of an id wins.
            if (regexp != null && regexp.Root != null && !this.regexpDictionary.ContainsKey(regexp.Root.Id))
            {
                this.regexpDictionary.Add(regexp.Root.Id, regexp);
                // Adding the tree to both stores keeps the dictionary-based matchers and the
                // type-based rbCollection lookups in agreement.
                this.rbCollection.AddExpression(regexp);
            }
        }

        /// <summary>
        /// Get avaliable regexp using for generation list
        /// </summary>
        public List<RegexpTree> GetUsingRegexpsList()
        {
            // Unlike the UseForMatch filter, this returns every tree that has a root.
            return this.regexpDictionary.Values.Where(r => r.Root != null).ToList();
        }

        /// <summary>
        /// Get avaliable regexp using for generation list
        /// </summary>
        public List<RegexpItem> GetWordSeparatorsRegexp()
        {
            // This getter and the two after it project the separator lists from rbCollection (all,
            // word-begin and word-end) onto their root items.
            return this.rbCollection.GetWordSeparators().Select(r => (RegexpItem)r.RegularExpression.Root).ToList();
        }

        /// <summary>
        /// Get avaliable regexp using for generation list
        /// </summary>
        public List<RegexpItem> GetWordSeparatorsBeginRegexp()
        {
            return this.rbCollection.GetWordBeginSeparators().Select(r => (RegexpItem)r.RegularExpression.Root).ToList();
        }

        /// <summary>
        /// Get avaliable regexp using for generation list
        /// </summary>
        public List<RegexpItem> GetWordSeparatorsEndRegexp()
        {
            return this.rbCollection.GetWordEndSeparators().Select(r => (RegexpItem)r.RegularExpression.Root).ToList();
        }

        /// <summary>
        /// Get count of regexp matched with patterns
        /// </summary>
        public int GetCountMatchedExpressionForCurrentPattern(List<string> sourceExpressions)
        {
            // A null result from the matcher (no UseForMatch trees) counts as 0. Otherwise the
            // count is the number of distinct phrases hit by at least one tree, not the number of
            // hits.
            var matchedDict = this.GetMatchedExpressionForCurrentPattern(sourceExpressions);
            if (matchedDict != null)
            {
                return matchedDict.Count;
            }

            return 0;
        }

        /// <summary>
        /// Get matched regexp maped to words list for current pattern
        /// </summary>
        /// <param name="sourceExpressions">Source words list</param>
        public Dictionary<string, List<RegexpTree>> GetMatchedExpressionForCurrentPattern(List<string> sourceExpressions)
        {
            Dictionary<string, List<RegexpTree>> result = new Dictionary<string, List<RegexpTree>>();

            // Returns null rather than an empty dictionary when there is nothing to match against.
            // The list is rebuilt by each of the calls here and in the loop.
            if (this.GetAvaliableRegexpCollection() == null || this.GetAvaliableRegexpCollection().Count == 0)
            {
                return null;
            }

            Regex currentRegex;
            foreach (RegexpTree currentTree in this.GetAvaliableRegexpCollection())
            {
                // Compiles the root's Regexp with default options, so matching is case-sensitive,
                // unlike the IgnoreCase matchers below. For example, a Regexp of "kg" matches "5
                // kg" but not "5 KG".
                currentRegex = new Regex(currentTree.Root.Regexp);

                foreach (var expression in sourceExpressions)
                {
                    // Phrases with no hit get no key. A phrase that appears twice in the input
                    // adds the same tree twice to its list.
                    if (currentRegex.Matches(expression).Count > 0)
                    {
                        if (result.ContainsKey(expression))
                        {
                            result[expression].Add(currentTree);
                        }
                        else
                        {
                            result.Add(expression, new List<RegexpTree>() { currentTree });
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get matched expression result maped to source words list for current pattern
        /// </summary>
        /// <param name="sourceExpressions">Source words list</param>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedResultForCurrentPattern(List<string> sourceExpressions)
        {
            RegexpMatchedExpression match;
            Dictionary<string, List<RegexpMatchedExpression>> result = new Dictionary<string, List<RegexpMatchedExpression>>();
            // Only Custom-type base expressions are tried. If there are none, an empty dictionary
            // is returned, not null.
            List<BaseRegularExpression> curerntTypeRegularExpressions = this.rbCollection.GetBaseRegularExpressionByType(RegexpType.Custom);
            if (curerntTypeRegularExpressions == null || curerntTypeRegularExpressions.Count == 0)
            {
                return result;
            }

            MatchCollection matches;
            Regex currentRegex;
            foreach (var re in curerntTypeRegularExpressions)
            {
                // The expression is compiled without options, so this matcher is case-sensitive.
                currentRegex = new Regex(re.Expression);

                foreach (var expression in sourceExpressions)
                {
                    matches = currentRegex.Matches(expression);
                    if (matches.Count > 0)
                    {
                        match = new RegexpMatchedExpression();
                        // The first match in the phrase is recorded with the index where the
                        // regex found it.
                        match.MatchedResult = matches[0].Value;
                        match.Position = matches[0].Index;
                        match.Expression = re;
                        // IsEqual is true only when the first hit covers the whole phrase,
                        // ignoring case. For example, "total" found in "Total" gives true, while
                        // "total" found in "Total 5" gives false.
                        match.IsEqual = string.Compare(match.MatchedResult, expression, StringComparison.OrdinalIgnoreCase) == 0;
                        if (result.ContainsKey(expression))
                        {
                            result[expression].Add(match);
                        }
                        else
                        {
                            result.Add(expression, new List<RegexpMatchedExpression>() { match });
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get count of regexp matched with patterns
        /// </summary>
        public int GetCountMatchedExpressionForSystemPattern(List<string> sourceExpressions)
        {
            // Counts the distinct expressions that at least one system pattern matches.
            var systemRegexps = this.GetSystemAvaliableRegexpCollection().Select(t => new Regex(t.Root.Regexp)).ToList();
            // Each system regex is compiled once per call and reused for every phrase. Duplicate
            // phrases count once, and with no system trees Any is false for every phrase, so the
            // result is 0.
            return sourceExpressions.Distinct().Count(expression => systemRegexps.Any(r => r.IsMatch(expression)));
        }

        /// <summary>
        /// Get matched regexp maped to words list
        /// </summary>
        /// <param name="sourceExpressions">Source words list</param>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedExpressionForSystemPattern(List<string> sourceExpressions, RegexpType type, bool addWordBorder)
        {
            RegexpMatchedExpression match;
            Dictionary<string, List<RegexpMatchedExpression>> result = new Dictionary<string, List<RegexpMatchedExpression>>();
            int ind;
            // Scans every phrase with every base expression of the requested type and records
            // successive hits. GetGeneratedPatterns calls it for Custom without a border and for
            // UserInput with one. When the type has no expressions, it returns an empty
            // dictionary.
            List<BaseRegularExpression> curerntTypeRegularExpressions = this.rbCollection.GetBaseRegularExpressionByType(type);
            if (curerntTypeRegularExpressions == null || curerntTypeRegularExpressions.Count == 0)
            {
                return result;
            }

            Match rex;
            Regex currentRegex;
            foreach (var re in curerntTypeRegularExpressions)
            {
                if (addWordBorder)
                {
                    // With addWordBorder, the expression is grouped and passed through
                    // RegexpConstuctor.MakeWordLimiter before compiling; both branches ignore
                    // case.
                    currentRegex = new Regex(
                        RegexpConstuctor.MakeWordLimiter(RegexpConstuctor.MakeGroup(re.Expression, 0, 0), 0, 0), RegexOptions.IgnoreCase);
                }
                else
                {
                    currentRegex = new Regex(re.Expression, RegexOptions.IgnoreCase);
                }

                foreach (var expression in sourceExpressions)
                {
                    ind = 0;
                    // Each pass from ind either records one hit and moves past it, or ends the
                    // scan of this phrase.
                    while (ind < expression.Length)
                    {
                        rex = currentRegex.Match(expression, ind);
                        // A failed or zero-length match ends the scan, so the loop cannot keep
                        // re-finding an empty match at the same index.
                        if (rex.Success && rex.Length > 0)
                        {
                            match = new RegexpMatchedExpression();
                            match.MatchedResult = rex.ToString();
                            // Position is found by searching for the matched text, ignoring case,
                            // starting at ind, rather than being read from rex.Index.
                            match.Position = expression.IndexOf(match.MatchedResult, ind, StringComparison.OrdinalIgnoreCase);
                            match.Expression = re;
                            match.IsEqual = string.Compare(match.MatchedResult, expression, StringComparison.OrdinalIgnoreCase) == 0;
                            // The scan resumes one character past the end of the hit. For example,
                            // "ab ab" with pattern "ab" gives a hit at 0, then ind = 0+2+1 = 3, a
                            // hit at 3, then ind = 6 ≥ 5, for two entries. For "abab", the search
                            // from 3 sees only "b", so there is one entry.
                            ind = match.Position + match.MatchedResult.Length + 1;
                            if (result.ContainsKey(expression))
                            {
                                result[expression].Add(match);
                            }
                            else
                            {
                                result.Add(expression, new List<RegexpMatchedExpression>() { match });
                            }
                        }
                        else
                        {
                            ind = expression.Length;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get matched unit maped to words list
        /// </summary>
        /// <param name="sourceExpressions">Source words list</param>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedExpressionForUnitPattern(List<string> sourceExpressions)
        {
            RegexpMatchedExpression match;
            Dictionary<string, List<RegexpMatchedExpression>> result = new Dictionary<string, List<RegexpMatchedExpression>>();
            bool addSeparator;
            RegexpType regexpType = RegexpType.Unit;
            // Only phrases containing at least one digit are scanned for units; other phrases
            // never get a unit entry.
            List<string> currentSourceExpressions = sourceExpressions
                .Where(expression => expression.Any(ch => char.IsDigit(ch))).ToList();
            List<BaseRegularExpression> curerntTypeRegularExpressions =
                this.rbCollection.GetBaseRegularExpressionByType(regexpType);
            // Returns null when the collection returns null, or when there are no Unit expressions
            // but there is input. With no Unit expressions and an empty input list, it continues
            // and returns an empty dictionary.
            if (curerntTypeRegularExpressions == null ||
                (curerntTypeRegularExpressions.Count == 0 &&
                sourceExpressions != null &&
                sourceExpressions.Count > 0))
            {
                return null;
            }

            Regex currentRegex;
            foreach (var re in curerntTypeRegularExpressions)
            {
                currentRegex = new Regex(re.Expression, RegexOptions.IgnoreCase);

                foreach (var expression in currentSourceExpressions)
                {
                    int ind = 0;
                    // Uses the same scanning scheme as the system matcher, but resumes exactly at
                    // the end of the trimmed hit instead of one character past it.
                    while (ind < expression.Length)
                    {
                        Match rex = currentRegex.Match(expression, ind);
                        addSeparator = true;

                        if (rex.Success && rex.Length > 0)
                        {
                            match = new RegexpMatchedExpression();
                            // The hit is trimmed so that surrounding whitespace captured by the
                            // unit pattern does not count toward position or length. A hit made
                            // only of whitespace advances ind by one.
                            match.MatchedResult = rex.ToString().Trim();
                            if (!string.IsNullOrEmpty(match.MatchedResult))
                            {
                                match.Position = expression.IndexOf(match.MatchedResult, ind, StringComparison.OrdinalIgnoreCase);
                                // ind moves past the hit before the boundary checks, so a rejected
                                // hit is skipped as well.
                                ind = match.Position + match.MatchedResult.Length;

                                // A unit is kept only if the character before it is punctuation, a
                                // separator or a digit (or the unit starts the phrase), and the
                                // character after it is punctuation or a separator (or the unit
                                // ends the phrase). For example, "kg" at index 2 of "10kg," has
                                // '0' before and ',' after, so it is kept; in "10kgs" the
                                // following 's' rejects it.
                                if (match.Position > 0)
                                {
                                    addSeparator = char.IsPunctuation(expression[match.Position - 1]) ||
                                              char.IsSeparator(expression[match.Position - 1]) ||
                                              char.IsDigit(expression[match.Position - 1]);
                                }

                                if (ind < expression.Length)
                                {
                                    addSeparator &= char.IsPunctuation(expression[ind]) ||
                                              char.IsSeparator(expression[ind]);
                                }

                                if (addSeparator)
                                {
                                    match.Expression = re;
                                    match.IsEqual = string.Compare(match.MatchedResult, expression, StringComparison.OrdinalIgnoreCase) == 0;
                                    if (result.ContainsKey(expression))
                                    {
                                        result[expression].Add(match);
                                    }
                                    else
                                    {
                                        result.Add(expression, new List<RegexpMatchedExpression>() { match });
                                    }
                                }
                            }
                            else
                            {
                                ind++;
                            }
                        }
                        else
                        {
                            ind = expression.Length;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get matched delimeter maped to words list
        /// </summary>
        /// <param name="sourceExpressions">Source words list</param>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedExpressionForDelimeterPattern(List<string> sourceExpressions)
        {
            RegexpMatchedExpression match;
            Dictionary<string, List<RegexpMatchedExpression>> result = new Dictionary<string, List<RegexpMatchedExpression>>();
            int ind;
            // Returns null under the same conditions as the unit matcher.
            List<BaseRegularExpression> curerntTypeRegularExpressions =
                this.rbCollection.GetBaseRegularExpressionByType(RegexpType.Delimeter);
            if (curerntTypeRegularExpressions == null ||
                (curerntTypeRegularExpressions.Count == 0 && sourceExpressions != null && sourceExpressions.Count > 0))
            {
                return null;
            }

            MatchCollection matches;
            Regex currentRegex;
            foreach (var re in curerntTypeRegularExpressions)
            {
                // Each delimiter expression is passed through MakeWordLimiter and compiled to
                // ignore case.
                currentRegex = new Regex(
                    RegexpConstuctor.MakeWordLimiter(re.Expression, 0, 0), RegexOptions.IgnoreCase);

                foreach (var expression in sourceExpressions)
                {
                    ind = 0;

                    while (ind < expression.Length)
                    {
                        // Matches from ind returns every hit up to the end of the phrase. Only the
                        // longest non-empty hit is kept per pass, then the scan resumes at its end
                        // and repeats.
                        matches = currentRegex.Matches(expression, ind);
                        if (matches != null && matches.Count > 0)
                        {
                            match = new RegexpMatchedExpression();

                            foreach (Match currentMatch in matches)
                            {
                                if (!string.IsNullOrEmpty(currentMatch.Value))
                                {
                                    if (string.IsNullOrEmpty(match.MatchedResult))
                                    {
                                        match.MatchedResult = currentMatch.Value;
                                        match.Position = expression.IndexOf(match.MatchedResult, ind, StringComparison.OrdinalIgnoreCase);
                                        match.Expression = re;
                                        match.IsEqual = string.Compare(match.MatchedResult, expression, StringComparison.OrdinalIgnoreCase) == 0;
                                    }
                                    else if (currentMatch.Value.Length > match.MatchedResult.Length)
                                    {
                                        match.MatchedResult = currentMatch.Value;
                                        match.Position = expression.IndexOf(match.MatchedResult, ind, StringComparison.OrdinalIgnoreCase);
                                        match.Expression = re;
                                        match.IsEqual = string.Compare(match.MatchedResult, expression, StringComparison.OrdinalIgnoreCase) == 0;
                                    }
                                }
                            }

                            // If no non-empty hit set MatchedResult, ind advances by one character
                            // so the loop still makes progress.
                            if (match.MatchedResult != null)
                            {
                                ind = match.Position + match.MatchedResult.Length;
                                if (result.ContainsKey(expression))
                                {
                                    result[expression].Add(match);
                                }
                                else
                                {
                                    result.Add(expression, new List<RegexpMatchedExpression>() { match });
                                }
                            }
                            else
                            {
                                ind++;
                            }
                        }
                        else
                        {
                            ind = expression.Length;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Generat new regular expression for selected words
        /// </summary>
        /// <param name="sourceExpressions">Words list</param>
        /// <param name="entirelyNew">Allow always generate new pattern</param>
        /// <param name="excludeCustomPatterns">Allow exclude custom patterns</param>
        public Dictionary<string, RegexpItem> GetGeneratedPatterns(List<string> sourceExpressions, bool entirelyNew = false, bool excludeCustomPatterns = false)
        {
            Dictionary<string, List<RegexpMatchedExpression>> matchedCustomRegexps;
            List<string> currentSourceExpressions = new List<string>();
            // Works on a copy, so phrases can be removed after a custom match without changing the
            // caller's list.
            currentSourceExpressions.AddRange(sourceExpressions);

            Dictionary<string, RegexpItem> result = new Dictionary<string, RegexpItem>();
            // Custom patterns are matched first, ignoring case and without a word border. They are
            // skipped entirely when excludeCustomPatterns is set.
            matchedCustomRegexps = excludeCustomPatterns
                ? new Dictionary<string, List<RegexpMatchedExpression>>()
                : this.GetMatchedExpressionForSystemPattern(currentSourceExpressions, RegexpType.Custom, false);
            if (matchedCustomRegexps != null)
            {
                foreach (var incomingRegexp in matchedCustomRegexps.Keys)
                {
                    if (matchedCustomRegexps[incomingRegexp] != null)
                    {
                        foreach (var foundedRegexp in
                                    matchedCustomRegexps[incomingRegexp].Where(regexp => regexp.Expression != null))
                        {
                            if (foundedRegexp.Expression?.RegularExpression?.Root != null)
                            {
                                // Each custom expression found in any phrase is returned as is,
                                // keyed by its expression text and mapped to its root item. The
                                // first phrase that hits an expression fills its key.
                                if (!result.ContainsKey(foundedRegexp.Expression.Expression))
                                {
                                    result.Add(foundedRegexp.Expression.Expression, foundedRegexp.Expression.RegularExpression.Root);
                                }

                                // A phrase hit by a custom pattern is dropped from later matching
                                // and building, so it yields only the custom pattern.
                                currentSourceExpressions.Remove(incomingRegexp);
                            }
                        }
                    }
                }
            }

            // Cleared so the custom hits do not feed into building; the same emptied dictionary
            // then collects the results of the following matchers.
            matchedCustomRegexps?.Clear();

            // Numeric hits are collected first. The list-merging Union appends hits per phrase, so
            // each phrase ends up with hits from every matcher, and a null result from the unit or
            // delimiter matcher leaves the accumulator unchanged.
            matchedCustomRegexps = this.Union(matchedCustomRegexps, this.GetMatchedExpressionForSystemPattern(currentSourceExpressions, RegexpType.Numeric, false));

            // Matching of words that may match to more than one pattern, which is why we do it before the input patterns
            matchedCustomRegexps = this.Union(matchedCustomRegexps, this.GetMatchedExpressionForUnitPattern(currentSourceExpressions));

            // Исключительно из соображений производительности заранее работаем с маской тех слов, которые могут совпадать с несколькими шаблонами
            matchedCustomRegexps = this.Union(matchedCustomRegexps, this.GetMatchedExpressionForDelimeterPattern(currentSourceExpressions));

            // Соответствие оставшихся оставшихся слов шаблонам на вход
            matchedCustomRegexps = this.Union(matchedCustomRegexps, this.GetMatchedExpressionForSystemPattern(currentSourceExpressions, RegexpType.UserInput, true));

            // Builds composite items for the remaining phrases and adds only those whose regex
            // text is not already a key, so custom entries win on key clashes.
            result = this.Union(result, this.Union(matchedCustomRegexps, currentSourceExpressions, entirelyNew));

            return result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Generate regex from word separators
        /// </summary>
        /// <param name="relations">List of regexp relations</param>
        /// <param name="regexpDictionary">Regexp dictionary</param>
        private string MakeWordSepaatorsRegexp(List<RegexpItemRelations> relations, Dictionary<Guid, RegexpItem> regexpDictionary)
        {
            // Renders the composite regex by appending each relation's child Regexp after applying
            // the options deserialized from the relation's XML. OrderBy is stable, so relations
            // that share an IndexX are appended in insertion order, which is IndexY order.
            StringBuilder wsRegexp = new StringBuilder();
            foreach (RegexpItemRelations ri in relations.OrderBy(r => r.IndexX))
            {
                if (regexpDictionary.ContainsKey(ri.ChildId))
                {
                    RegexpItem rItem = regexpDictionary[ri.ChildId];
                    wsRegexp.AppendFormat(
                        @"{0}",
                        RegexHelper.ApplyRegexPropertiesToRegex(rItem.Regexp, RegexProperties.FromXml(ri.Options)));
                }
                else
                {
                    // If any relation's child is missing from the dictionary, the whole result is
                    // an empty string and the text built so far is discarded.
                    return string.Empty;
                }
            }

            return wsRegexp.ToString();
        }

        /// <summary>
        /// Search avaliable separator to delimiter
        /// </summary>
        /// <param name="ws">Word separator type</param>
        /// <param name="currentItem">Current regexp item</param>
        /// <param name="regexpDictionary">Regexp dictionary</param>
        /// <param name="indexX">Global iterator for regexp relations</param>
        private bool MakeAvaliableWordSeparatorsForDelimiter(string ws, RegexpItem currentItem, Dictionary<string, RegexpItem> allFoundedHashedList, Dictionary<Guid, RegexpItem> regexpDictionary, ref int indexX)
        {
            // Adds a relation from currentItem to the first separator stored under the name ws in
            // avaliableOptions, carrying that separator's options and using up one IndexX. Returns
            // false and adds nothing when ws is null or is not a separator name in
            // avaliableOptions.
            if (ws != null && this.avaliableOptions.ContainsKey(ws) &&
                this.avaliableOptions[ws] != null && this.avaliableOptions[ws].Keys.Count > 0)
            {
                var simpleWs = this.avaliableOptions[ws].Keys.First();
                var wsRelation = new RegexpItemRelations
                {
                    ParentId = currentItem.Id,
                    IndexX = indexX++,
                    IndexY = 0,
                    ChildId = simpleWs.Id,
                    Options = this.avaliableOptions[ws][simpleWs]
                };

                currentItem.Relations.Add(wsRelation);
                // Each child is registered once per building dictionary, so
                // MakeWordSepaatorsRegexp can resolve it.
                if (!regexpDictionary.ContainsKey(wsRelation.ChildId))
                {
                    regexpDictionary.Add(wsRelation.ChildId, simpleWs);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to check current generated regular expression
        /// with the base expression of the regular expression, this is useful for static expressions
        /// </summary>
        /// <param name="currentItem">Current regexp item</param>
        private bool CheckBaseRegExp(RegexpItem currentItem)
        {
            // Returns true only when the Guid from currentItem.GetLastRegexpGuid() names a tree in
            // regexpDictionary whose root name is a separator key in avaliableOptions. The
            // building Union uses this to avoid placing two separators in a row.
            if (currentItem == null)
            {
                return false;
            }

            Guid endGuid = currentItem.GetLastRegexpGuid();
            // Guid.Empty gives false, so a separator may still be added.
            if (endGuid == Guid.Empty)
            {
                return false;
            }

            // Ids that are not in regexpDictionary, such as items generated by RecognizeSubRegexp,
            // count as not being a separator.
            if (this.regexpDictionary.ContainsKey(endGuid))
            {
                RegexpItem matchedItemRegexp = this.regexpDictionary[endGuid].Root;
                return this.avaliableOptions.ContainsKey(matchedItemRegexp.Name);
            }

            return false;
        }

        /// <summary>
        /// Get regexp строку by разделенную space
        /// </summary>
        /// <param name="strExpr">regexp строку</param>
        /// <param name="useAbr">Allow use for match</param>
        private string GetRegexpBySpace(string strExpr, bool useAbr)
        {
            // Builds the alternation for one word. AddInitialStr is always set, and Plurals,
            // RemoveVowels and SingleAbridgment are added according to settings before calling
            // GenerateVariations.
            GenerationOptions go = GenerationOptions.None;
            go |= GenerationOptions.AddInitialStr;
            strExpr = strExpr.Trim();

            if (this.GetSettings().Regex.RegexGeneratePlurals)
            {
                go |= GenerationOptions.Plurals;
            }

            if (this.GetSettings().Regex.RegexGenerateRemoveVowels)
            {
                go |= GenerationOptions.RemoveVowels;
            }

            if (this.GetSettings().Regex.RegexGenerateSingleAbridgment)
            {
                go |= GenerationOptions.SingleAbridgment;
            }

            var exprs = strExpr.GenerateVariations(go).ToList();
            string result;
            List<string> listExpression = new List<string>();
            listExpression.AddRange(exprs);

            // With useAbr, the first character is added as an extra alternative. For example, if
            // the only variation were "kilo", the parts joined would be "kilo" and "k".
            if (useAbr)
            {
                listExpression.Add(strExpr[0].ToString());
            }

            result = string.Empty;
            // Each alternative is escaped through AddEscapeCharacter; the empty-result test puts
            // '|' only between entries.
            foreach (var currentEr in listExpression)
            {
                if (result != string.Empty)
                {
                    result += @"|";
                }

                result += RegexpConstuctor.AddEscapeCharacter(currentEr);
            }

            return result;
        }

        /// <summary>
        /// Get regrexp disjunction for words
        /// </summary>
        private void RecognizeSubRegexp(string strExpr, RegexpItem parentRegexp, string curOptions, Dictionary<string, RegexpItem> allFoundedHashedList, Dictionary<Guid, RegexpItem> regexpDictionary, ref int indexX)
        {
            // Only AddInitialStr is used here. The joined variations are split on spaces, so each
            // token, which may contain '|' from the join, becomes a separate child.
            GenerationOptions go = GenerationOptions.None;
            go |= GenerationOptions.AddInitialStr;
            strExpr = string.Join(@"|", strExpr.GenerateVariations(go));
            string[] splitIngExpressionsArray = strExpr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            RegexpItem founedRegexp = null;

            // To check an empty split request
            if (splitIngExpressionsArray.Length != 0)
            {
                for (int ind = 0; ind < splitIngExpressionsArray.Length; ind++)
                {
                    // The acronym alternative is offered only when there is more than one token
                    // and RegexGenerateAcronym is on.
                    bool useAbr = splitIngExpressionsArray.Length > 1 && this.GetSettings().Regex.RegexGenerateAcronym;
                    string expr = this.GetRegexpBySpace(splitIngExpressionsArray[ind], useAbr);
                    founedRegexp = null;

                    // Items are reused in this order: the cache of items generated during this
                    // build, then a base regexp whose BaseExpression equals the generated text
                    // exactly, and otherwise a new item. The same word in several phrases
                    // therefore shares one item.
                    if (allFoundedHashedList.ContainsKey(expr))
                    {
                        founedRegexp = allFoundedHashedList[expr];
                    }
                    else
                    {
                        // Search regexp in regexp base
                        foreach (var currentRegexp in this.regexpDictionary.Values.Where(r => r.Root != null))
                        {
                            if (expr == currentRegexp.Root.BaseExpression)
                            {
                                founedRegexp = currentRegexp.Root;
                                // The found base item's Regexp is reset to its BaseExpression
                                // before it is linked.
                                founedRegexp.Regexp = currentRegexp.Root.BaseExpression;
                                break;
                            }
                        }
                    }

                    // Not found regexp - generate it
                    if (founedRegexp == null)
                    {
                        // New items are marked IsNew with UseForMatch false, named after the
                        // token, given the generated alternation as Regexp, and cached under that
                        // text.
                        founedRegexp = new RegexpItem()
                        {
                            Id = Guid.NewGuid(),
                            Name = splitIngExpressionsArray[ind],
                            Alias = splitIngExpressionsArray[ind],
                            IsSystem = false,
                            Regexp = expr,
                            MatchExample = splitIngExpressionsArray[ind],
                            UseForMatch = false,
                            ShowInUi = true,
                            CategoryName = Common.UserMessateDictionary.RegexpCategory,
                            Description = string.Format(Common.UserMessateDictionary.RegexpDescriptionValue, splitIngExpressionsArray[ind]),
                            IsNew = true
                        };

                        allFoundedHashedList.Add(expr, founedRegexp);
                    }

                    // Each token takes its own IndexX and carries the options the caller passed
                    // in.
                    RegexpItemRelations riRelations = new RegexpItemRelations()
                    {
                        ParentId = parentRegexp.Id,
                        IndexX = indexX++,
                        IndexY = 0,
                        ChildId = founedRegexp.Id,
                        Options = curOptions
                    };

                    parentRegexp.Relations.Add(riRelations);
                    if (!regexpDictionary.ContainsKey(riRelations.ChildId))
                    {
                        regexpDictionary.Add(riRelations.ChildId, founedRegexp);
                    }

                    // A whitespace separator goes between tokens but not after the last one. For
                    // example, "big red box" gives big, ws, red, ws, box and uses five IndexX
                    // values when Whitespace is a known separator.
                    if (ind + 1 < splitIngExpressionsArray.Length)
                    {
                        this.MakeAvaliableWordSeparatorsForDelimiter(
                            this.rbCollection.Whitespace,
                            parentRegexp,
                            allFoundedHashedList,
                            regexpDictionary,
                            ref indexX);
                    }
                }
            }
        }

        /// <summary>
        /// Make string of allowed punctuations
        /// </summary>
        private string GetOptionForPunctituation()
        {
            // Serializes a default RegexProperties to XML, giving the same text as
            // MakePunctualOptions does for a new RegexProperties.
            XmlSerializer serializer = new XmlSerializer(typeof(RegexProperties));
            RegexProperties currentResult = new RegexProperties();
            string curOptions;

            using (StringWriter stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, currentResult);
                curOptions = stringWriter.ToString();
            }

            return curOptions;
        }

        /// <summary>
        /// Make punctuation options
        /// </summary>
        /// <param name="currentOption">Current options</param>
        private string MakePunctualOptions(RegexProperties currentOption)
        {
            // Serializes the given properties to the XML string stored in
            // RegexpItemRelations.Options.
            XmlSerializer serializer = new XmlSerializer(typeof(RegexProperties));
            string result;

            using (StringWriter stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, currentOption);
                result = stringWriter.ToString();
            }

            return result;
        }

        /// <summary>
        /// Public method for estimating regexp
        /// </summary>
        private Dictionary<string, RegexpItem> Union(Dictionary<string, List<RegexpMatchedExpression>> matchedCustomRegexps, List<string> sourceExpressions, bool entirelyNew)
        {
            // A null or empty phrase list yields an empty dictionary.
            if (sourceExpressions == null || sourceExpressions.Count == 0)
            {
                return new Dictionary<string, RegexpItem>();
            }

            // endUnknown marks the end of the text already covered by a hit or by generated words.
            int endUnknown = 0;
            Dictionary<string, RegexpItem> result = new Dictionary<string, RegexpItem>();
            Dictionary<string, RegexpItem> allFoundedHashedList = new Dictionary<string, RegexpItem>();
            string currentOptions;
            // Sets the case option: UseCaseSensitivity off gives None; when it is on, IgnoreCase
            // gives Insensitive and otherwise Sensitive. This option goes on every content
            // relation, while separators carry their own options.
            currentOptions = this.MakePunctualOptions(new RegexProperties() { CaseSensitivity = this.GetSettings().Regex.UseCaseSensitivity ? (this.GetSettings().Regex.IgnoreCase ? CaseSensitivity.Insensitive : CaseSensitivity.Sensitive) : CaseSensitivity.None });

            // Longest phrases are handled first. Phrases without hits are skipped unless
            // entirelyNew is set, in which case they take the else branch and are built entirely
            // from generated words.
            foreach (var expression in sourceExpressions.OrderByDescending(r => r.Length))
            {
                if (matchedCustomRegexps.ContainsKey(expression) || entirelyNew)
                {
                    #region Объединение регэкспов
                    // Root regexp
                    var root = new RegexpItem()
                    {
                        Id = Guid.NewGuid(),
                        Name = string.Empty,
                        Alias = string.Empty,
                        IsSystem = false,
                        UseForMatch = false,
                        ShowInUi = true,
                        MatchExample = expression,
                        CategoryName = Common.UserMessateDictionary.RegexpCategory,
                        Description = string.Format(Common.UserMessateDictionary.RegexpDescriptionTemplate, expression),
                        IsNew = true,
                        Relations = new List<RegexpItemRelations>()
                    };

                    // tempList maps child ids to the items of this phrase only. It becomes
                    // root.ChildItems and resolves relations when rendering, and iterator supplies
                    // the IndexX values.
                    Dictionary<Guid, RegexpItem> tempList = new Dictionary<Guid, RegexpItem>();

                    int iterator = 0;
                    if (matchedCustomRegexps.ContainsKey(expression) && matchedCustomRegexps[expression].Count > 0)
                    {
                        // An optional start-border separator comes first.
                        if (!string.IsNullOrEmpty(this.GetSettings().Regex.AtStartBorderRegexName))
                        {
                            this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.AtStartBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                        }

                        endUnknown = 0;
                        int i;
                        for (i = 0; i < expression.Length; i++)
                        {
                            // Only hits that start exactly at i are used, so hits whose Position
                            // falls inside a span jumped over are ignored.
                            List<RegexpMatchedExpression> reMatched = matchedCustomRegexps[expression].Where(r => r.Position == i).ToList();
                            if (reMatched != null && reMatched.Count > 0)
                            {
                                // A between-border separator goes before the hit, unless root
                                // already ends with a separator.
                                if (!this.CheckBaseRegExp(root))
                                {
                                    this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                                }

                                // Processing the unrecognized part before the match
                                if (endUnknown < i)
                                {
                                    // Gap text between endUnknown and i is turned into generated
                                    // words. A whitespace-only gap leaves endUnknown where it was.
                                    string unknownString = expression.Substring(endUnknown, i - endUnknown);
                                    if (!string.IsNullOrWhiteSpace(unknownString))
                                    {
                                        this.RecognizeSubRegexp(unknownString, root, currentOptions, allFoundedHashedList, tempList, ref iterator);
                                        endUnknown = i;
                                    }
                                }

                                if (!this.CheckBaseRegExp(root))
                                {
                                    if (string.IsNullOrWhiteSpace(this.GetSettings().Regex.BetweenBorderRegexName))
                                    {
                                        this.MakeAvaliableWordSeparatorsForDelimiter(this.rbCollection.Whitespace, root, allFoundedHashedList, tempList, ref iterator);
                                    }
                                    else
                                    {
                                        // Otherwise setting by the settings
                                        this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                                    }
                                }

                                // The longest match at this position wins. Length is compared
                                // after TrimEnd here and in the filters below.
                                int lenOfAllFindedExpression = reMatched.Max(res => res.MatchedResult.TrimEnd().Length);
                                if (lenOfAllFindedExpression > 0)
                                {
                                    // Among the longest hits, the lowest Priority value wins, and
                                    // all tied hits share one IndexX with IndexY 0, 1 and so on.
                                    // For example, hits "kg" (Priority 2) and "kg " (Priority 1)
                                    // both have a trimmed length of 2, so only the Priority 1 hit
                                    // is kept.
                                    var bestPriority = reMatched.Where(rm => rm.MatchedResult.TrimEnd().Length == lenOfAllFindedExpression).Min(rm => rm.Expression.Priority);
                                    var listRegexp = reMatched.Where(rm => rm.MatchedResult.TrimEnd().Length == lenOfAllFindedExpression && rm.Expression.Priority == bestPriority).ToArray();

                                    for (int k = 0; k < listRegexp.Length; k++)
                                    {
                                        RegexpItemRelations riP = new RegexpItemRelations()
                                        {
                                            ParentId = root.Id,
                                            IndexX = iterator,
                                            IndexY = k,
                                            ChildId = listRegexp[k].Expression.RegularExpression.Root.RootId,
                                            Options = currentOptions
                                        };

                                        // The relation points to the hit's RootId, and tempList
                                        // stores its root item with Regexp reset to
                                        // BaseExpression.
                                        root.Relations.Add(riP);
                                        if (!tempList.ContainsKey(riP.ChildId))
                                        {
                                            tempList.Add(riP.ChildId, listRegexp[k].Expression.RegularExpression.Root);
                                            tempList[riP.ChildId].Regexp =
                                                listRegexp[k].Expression.RegularExpression.Root.BaseExpression;
                                        }
                                    }

                                    // IndexX advances once after all alternatives at this
                                    // position.
                                    iterator++;
                                    // For example, in "12 kg" a Numeric hit "12" at 0 with length
                                    // 2 sets endUnknown to 2 and i to 1; the loop's i++ then makes
                                    // i equal 2.
                                    i = endUnknown = i + lenOfAllFindedExpression;

                                    // The minus one offsets the for loop's i++, so the next check
                                    // lands on the first character after the hit.
                                    i = i - 1;
                                    // Adding word separators
                                    if (!this.CheckBaseRegExp(root))
                                    {
                                        // If empty
                                        if (string.IsNullOrWhiteSpace(this.GetSettings().Regex.BetweenBorderRegexName))
                                        {
                                            // With no between-border name, a whitespace separator
                                            // is added only if the next character is a space.
                                            if (endUnknown < expression.Length &&
                                                expression[endUnknown] == ' ')
                                            {
                                                this.MakeAvaliableWordSeparatorsForDelimiter(this.rbCollection.Whitespace, root, allFoundedHashedList, tempList, ref iterator);
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise setting by the settings
                                            this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                                        }
                                    }
                                }
                                else
                                {
                                    // When every hit is empty after TrimEnd, i does not jump and
                                    // only a whitespace separator is added.
                                    if (!this.CheckBaseRegExp(root))
                                    {
                                        this.MakeAvaliableWordSeparatorsForDelimiter(this.rbCollection.Whitespace, root, allFoundedHashedList, tempList, ref iterator);
                                    }
                                }
                            }
                        }

                        // Processing the rest of the line
                        if (endUnknown < i)
                        {
                            // After the loop, i equals expression.Length, so any trailing text
                            // from endUnknown onward is handled here, with a separator placed
                            // first.
                            if (!this.CheckBaseRegExp(root))
                            {
                                if (string.IsNullOrEmpty(this.GetSettings().Regex.BetweenBorderRegexName))
                                {
                                    this.MakeAvaliableWordSeparatorsForDelimiter(this.rbCollection.Whitespace, root, allFoundedHashedList, tempList, ref iterator);
                                }
                                else
                                {
                                    // Otherwise setting by the settings
                                    this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                                }
                            }

                            var lastString = expression.Substring(endUnknown, i - endUnknown);

                            if (!string.IsNullOrWhiteSpace(lastString))
                            {
                                this.RecognizeSubRegexp(lastString, root, currentOptions, allFoundedHashedList, tempList, ref iterator);
                            }
                        }

                        // The end border is handled only when AtEndBorderRegexName equals
                        // rbCollection.WordBoundary; any other name adds nothing here. The check
                        // runs when root does not end with a separator, or when the end name
                        // differs from the between name.
                        if (!string.IsNullOrEmpty(this.GetSettings().Regex.AtEndBorderRegexName))
                        {
                            if (!this.CheckBaseRegExp(root) ||
                                this.GetSettings().Regex.AtEndBorderRegexName != this.GetSettings().Regex.BetweenBorderRegexName)
                            {
                                if (this.GetSettings().Regex.AtEndBorderRegexName == this.rbCollection.WordBoundary)
                                {
                                    // If the phrase ends with a sentence delimiter, the between
                                    // separator is used in place of the word boundary.
                                    if (WordSeparators.SentenceDelimeters.Contains(expression[expression.Length - 1]))
                                    {
                                        this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                                    }
                                    else
                                    {
                                        // If any child's name is in GetNotCompatibleWordBoundary,
                                        // the word boundary is not added. The between separator is
                                        // added instead, unless root already ends with a
                                        // separator.
                                        if (tempList.Values.Any(r => this.IsNotCompatibleWordBoundary(r)))
                                        {
                                            if (!this.CheckBaseRegExp(root))
                                            {
                                                this.MakeAvaliableWordSeparatorsForDelimiter(
                                                    this.GetSettings().Regex.BetweenBorderRegexName,
                                                    root,
                                                    allFoundedHashedList,
                                                    tempList,
                                                    ref iterator);
                                            }
                                        }
                                        else
                                        {
                                            this.MakeAvaliableWordSeparatorsForDelimiter(
                                                this.GetSettings().Regex.AtEndBorderRegexName,
                                                root,
                                                allFoundedHashedList,
                                                tempList,
                                                ref iterator);
                                        }
                                    }
                                }
                            }
                        }

                        // Renders the regex; it is empty if any child is missing. A rendered regex
                        // equal to one from a longer phrase is dropped, because the first one
                        // added keeps the key.
                        root.Regexp = this.MakeWordSepaatorsRegexp(root.Relations, tempList);
                        root.ChildItems = tempList.Values.ToList();
                        if (!result.ContainsKey(root.Regexp))
                        {
                            result.Add(root.Regexp, root);
                        }
                    }
                    else
                    {
                        // In the no-hit branch, the whole phrase goes to RecognizeSubRegexp
                        // between the optional start and between separators.
                        if (!string.IsNullOrEmpty(this.GetSettings().Regex.AtStartBorderRegexName))
                        {
                            this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.AtStartBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                        }

                        if (!this.CheckBaseRegExp(root))
                        {
                            this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                        }

                        string lastString = expression;
                        if (!string.IsNullOrWhiteSpace(lastString))
                        {
                            this.RecognizeSubRegexp(lastString, root, currentOptions, allFoundedHashedList, tempList, ref iterator);
                        }

                        if (!this.CheckBaseRegExp(root))
                        {
                            if (string.IsNullOrWhiteSpace(this.GetSettings().Regex.BetweenBorderRegexName))
                            {
                                if (endUnknown < expression.Length &&
                                    expression[endUnknown] == ' ')
                                {
                                    this.MakeAvaliableWordSeparatorsForDelimiter(this.rbCollection.Whitespace, root, allFoundedHashedList, tempList, ref iterator);
                                }
                            }
                            else
                            {
                                // Otherwise setting by the settings
                                this.MakeAvaliableWordSeparatorsForDelimiter(this.GetSettings().Regex.BetweenBorderRegexName, root, allFoundedHashedList, tempList, ref iterator);
                            }
                        }

                        if (!string.IsNullOrEmpty(this.GetSettings().Regex.AtEndBorderRegexName))
                        {
                            // This branch compares the end name with the start name, not with the
                            // between name.
                            if (!this.CheckBaseRegExp(root) ||
                                this.GetSettings().Regex.AtEndBorderRegexName != this.GetSettings().Regex.AtStartBorderRegexName)
                            {
                                if (this.GetSettings().Regex.AtEndBorderRegexName == this.rbCollection.WordBoundary)
                                {
                                    if (WordSeparators.SentenceDelimeters.Contains(expression[expression.Length - 1]))
                                    {
                                        this.MakeAvaliableWordSeparatorsForDelimiter(
                                            this.GetSettings().Regex.BetweenBorderRegexName,
                                            root,
                                            allFoundedHashedList,
                                            tempList,
                                            ref iterator);
                                    }
                                    else
                                    {
                                        // CheckAtEndExpression performs the same name test as
                                        // IsNotCompatibleWordBoundary.
                                        if (tempList.Values.Any(r => this.CheckAtEndExpression(r)))
                                        {
                                            if (!this.CheckBaseRegExp(root))
                                            {
                                                this.MakeAvaliableWordSeparatorsForDelimiter(
                                                    this.GetSettings().Regex.BetweenBorderRegexName,
                                                    root,
                                                    allFoundedHashedList,
                                                    tempList,
                                                    ref iterator);
                                            }
                                        }
                                        else
                                        {
                                            this.MakeAvaliableWordSeparatorsForDelimiter(
                                                this.GetSettings().Regex.AtEndBorderRegexName,
                                                root,
                                                allFoundedHashedList,
                                                tempList,
                                                ref iterator);
                                        }
                                    }
                                }
                            }
                        }

                        // Rendered and stored exactly as in the branch with hits.
                        root.Regexp = this.MakeWordSepaatorsRegexp(root.Relations, tempList);
                        root.ChildItems = tempList.Values.ToList();
                        if (!result.ContainsKey(root.Regexp))
                        {
                            result.Add(root.Regexp, root);
                        }
                    }
                    #endregion
                }
            }

            return result;
        }

        /// <summary>
        /// Merging two dictionaries
        /// </summary>
        /// <param name="src1">Target dictionary</param>
        /// <param name="src2">Dictionary to append</param>
        private Dictionary<string, RegexpItem> Union(Dictionary<string, RegexpItem> src1, Dictionary<string, RegexpItem> src2)
        {
            // If one side is null, the other is returned. Entries of src2 whose keys are missing
            // from src1 are added to src1, which is changed in place and returned; existing keys
            // keep src1's item.
            if (src2 == null)
            {
                return src1;
            }

            if (src1 == null)
            {
                return src2;
            }

            foreach (var item in src2)
            {
                if (!src1.ContainsKey(item.Key))
                {
                    src1.Add(item.Key, item.Value);
                }
            }

            return src1;
        }

        /// <summary>
        /// Merging two dictionaries
        /// </summary>
        /// <param name="src1">Target dictionary</param>
        /// <param name="src2">Dictionary to append</param>
        private Dictionary<string, List<RegexpMatchedExpression>> Union(Dictionary<string, List<RegexpMatchedExpression>> src1, Dictionary<string, List<RegexpMatchedExpression>> src2)
        {
            // Lists are concatenated per key. For a new key, src2's list object itself is placed
            // in src1, so later appends to that key change that same list.
            if (src2 == null)
            {
                return src1;
            }

            if (src1 == null)
            {
                return src2;
            }

            foreach (var item in src2)
            {
                if (src1.ContainsKey(item.Key))
                {
                    src1[item.Key].AddRange(item.Value);
                }
                else
                {
                    src1.Add(item.Key, item.Value);
                }
            }

            return src1;
        }

        /// <summary>
        /// Check item name equale some regexp
        /// </summary>
        private bool IsNotCompatibleWordBoundary(RegexpItem ri)
        {
            // Compares names against the list GetNotCompatibleWordBoundary returns, which is
            // fetched again on each call.
            return this.rbCollection.GetNotCompatibleWordBoundary().Select(r => r.Name).Contains(ri.Name);
        }

        /// <summary>
        /// Check item name equale some regexp
        /// </summary>
        private bool CheckAtEndExpression(RegexpItem ri)
        {
            // Runs the same name test against the same list as IsNotCompatibleWordBoundary.
            return this.rbCollection.GetNotCompatibleWordBoundary().Select(r => r.Name).Contains(ri.Name);
        }
        #endregion
    }
}
