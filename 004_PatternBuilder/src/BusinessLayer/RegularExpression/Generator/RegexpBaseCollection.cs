/*
 * Builds and queries an in-memory catalogue of named regular-expression building blocks, each a
 * BaseRegularExpression. Both constructors end in a full reseed: a fixed set of twelve
 * pipe-delimited built-in entries is added, some of them are linked to one another through their
 * Contains lists, and, when trees are supplied, entries are added for configured delimiter,
 * number, text, size, unit and file-type names and for every user-input and separator tree, after
 * which each tree is attached to the entry that shares its name. All state lives in one list that
 * every lookup, filter and add reads. Entries added through the BaseRegularExpression overload are
 * deduplicated by name and by expression text, so the order of additions decides which entry
 * survives a clash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PatternBuilder.Core.Trees;
using PatternBuilder.Core.Configuration;

namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// Usable right after either constructor, because both finish with a reseed that leaves at
    /// least the twelve built-in entries in place.
    /// </summary>
    public class RegexpBaseCollection
    {
        /// <summary>
        /// The live catalogue. A reseed replaces it with a new list rather than clearing it, and
        /// GetBaseRegularExpression hands out this same reference, so a caller that edits that list
        /// edits the collection.
        /// </summary>
        private List<BaseRegularExpression> regexpList;

        public RegexpBaseCollection()
        {            
            // A null dictionary means built-ins only: the reseed returns before any tree lookup.
            // The cast picks the dictionary overload of _ResetBaseExpressions, because a bare null
            // would fit both overloads and not compile.
            _ResetBaseExpressions((Dictionary<String, RegexpTree>)null);
        }
        /// <summary>
        /// Builds the catalogue from the given trees; a null list throws on the Where call before
        /// anything is built.
        /// </summary>
        public RegexpBaseCollection(List<RegexpTree> allRegexpTrees)
        {
            System.Collections.Generic.Dictionary<String, RegexpTree> treeDictionary = new System.Collections.Generic.Dictionary<string, RegexpTree>();
            // Trees without a root are dropped here, so every value the reseed later reads has a
            // non-null Root and its e.Root.Name lambdas never dereference null.
            foreach (RegexpTree tree in allRegexpTrees.Where(e => e.Root != null))
            {
                // Keeps only the first tree for each root name. If two trees are both rooted at
                // the name X, the second is ignored, so every lookup by name downstream sees one
                // tree per name.
                if (!treeDictionary.ContainsKey(tree.Root.Name))
                {
                    treeDictionary.Add(tree.Root.Name, tree);
                }
            }
            _ResetBaseExpressions(treeDictionary);
        }
        /// <summary>
        /// These three names are used both as entry names in the reseed and as filter keys in the
        /// word-separator getters, so the two always refer to the same entries.
        /// </summary>
        public String Whitespace
        {
            get
            {
                return "|Whitespace|";
            }
        }
        public String NotAlphanumeric
        {
            get
            {
                return "|NotAlphanumeric|";
            }
        }
        public String WordBoundary
        {
            get
            {
                return "|WordBoundary|";
            }
        }

        /// <summary>
        /// Private names for the other built-ins. Each one differs from the public names, for
        /// example |Whitespace_1| against |Whitespace|, so the related entries can coexist under
        /// the name-uniqueness rule of AddExpression.
        /// </summary>
        private String Whitespace_Disp()
        {
            return "|Whitespace_1|";
        }
        private String Whitespace_2_Disp()
        {
            return "|Whitespace_2|";
        }
        private String WordBoundary_disp()
        {
            return "|WordBoundary_1|";
        }
        private String DocumentBegin_Disp()
        {
            return "|DocumentBegin|";
        }
        private String DocumentEnd_Disp()
        {
            return "|DocumentEnd|";
        }

        private String Alphabetic_Disp()
        {
            return "|Alphabetic|";
        }
        private String Numeric_Disp()
        {
            return "|Numeric|";
        }
        private String AlphaNumeric_Disp()
        {
            return "|AlphaNumeric|";
        }
        private String NotAlphanumeric_Disp()
        {
            return "|NotAlphanumeric_1|";
        }

        /// <summary>
        /// Single accessor for the list field; every read and add in the class goes through it and
        /// gets the live list, not a copy.
        /// </summary>
        private List<BaseRegularExpression> _baseExpressions()
        {
            return regexpList;
        }
        /// <summary>
        /// Swaps in the given list; the reseed calls it with a new empty list before adding
        /// anything.
        /// </summary>
        private void _ResetBaseExpressions(List<BaseRegularExpression> regexp)
        {
            regexpList = regexp;
        }
        /// <summary>
        /// Linear scan that returns the first entry whose name is exactly equal, or null when none
        /// matches. The reseed depends on a non-null result for every built-in name it links.
        /// </summary>
        public BaseRegularExpression GetBaseExpressionByName(String name)
        {
            return _baseExpressions().FirstOrDefault(e => e.Name == name);
        }
        /// <summary>
        /// Same scan on the expression text using ordinal string equality, so \W and [\W] are
        /// different keys even though they match the same characters.
        /// </summary>
        public BaseRegularExpression GetBaseExpressionByExpression(String expression)
        {
            return _baseExpressions().FirstOrDefault(e => e.BaseExpression== expression);
        }
        /// <summary>
        /// Adds only when no existing entry has the same name and none has the same expression
        /// text; a clash on either is silently ignored. Example: with |WordBoundary_1| already
        /// holding \b, a new entry named Foo with expression \b is dropped, and so is a new entry
        /// named |WordBoundary_1| with any expression.
        /// </summary>
        public void AddExpression(BaseRegularExpression exp)
        {
            if(_baseExpressions().All(e=> e.Name != exp.Name && e.BaseExpression != exp.BaseExpression))
                _baseExpressions().Add(exp);
        }
        /// <summary>
        /// Skips trees without a root, maps the root's category to a type and links the new entry
        /// to its tree at once. Unlike the other overload it makes no duplicate check, so adding
        /// the same tree twice gives two entries with the same name.
        /// </summary>
        public void AddExpression(RegexpTree regexp)
        {
            if (regexp.Root != null)
            {
                // Any category not listed below keeps the UserInput default.
                RegexpType type = RegexpType.UserInput;
                // Matching is exact and case-sensitive. Both the English and the Russian separator
                // category strings map to Custom.
                switch (regexp.Root.CategoryName)
                {
                    case "Unit": type = RegexpType.Unit; break;
                    case "Separator": type = RegexpType.Custom; break;
                    case "Разделитель": type = RegexpType.Custom; break;
                    case "Delimeters": type = RegexpType.Delimeter; break;
                    case "Строка символов": type = RegexpType.Basic; break;
                    case "Numbers": type = RegexpType.Numeric; break;
                    case "Texts": type = RegexpType.Text; break;
                }
                // The last constructor argument is always 0 on this path, whatever the category.
                BaseRegularExpression exp = new BaseRegularExpression(regexp.Root.Name, regexp.Root.CategoryName, regexp.Root.MatchExample, regexp.Root.BaseExpression, type, 0);
                exp.RegularExpression = regexp;
                _baseExpressions().Add(exp);
            }
        }
        /// <summary>
        /// Reseeds only when the list has become empty, for example after a caller clears the list
        /// this method returns. That reseed passes no dictionary, so any entries that came from
        /// trees are not restored.
        /// </summary>
        public List<BaseRegularExpression> GetBaseRegularExpression()
        {
            if (_baseExpressions().Count == 0) _ResetBaseExpressions((Dictionary<String, RegexpTree>)null);
            return _baseExpressions();
        }
        /// <summary>
        /// Same empty-list guard, then returns a new filtered list, so callers may edit the result
        /// without changing the collection.
        /// </summary>
        public List<BaseRegularExpression> GetBaseRegularExpressionByType(RegexpType type)
        {
            if (_baseExpressions().Count == 0) _ResetBaseExpressions((Dictionary<String, RegexpTree>)null);
            return _baseExpressions().Where(e => e.Type == type).ToList();
        }
        /// <summary>
        /// Result order follows the catalogue, not this name list: after a reseed it yields
        /// |WordBoundary|, |Whitespace|, |NotAlphanumeric| in that order, because that is the order
        /// in which they were added.
        /// </summary>
        public List<BaseRegularExpression> GetAllWordSeparators()
        {
            List<String> allSeparators = new List<string> { Whitespace, NotAlphanumeric, WordBoundary };
            return _baseExpressions().Where(e => allSeparators.Contains(e.Name)).ToList();
        }
        /// <summary>
        /// Same filter without WordBoundary, so after a reseed it yields only the |Whitespace| and
        /// |NotAlphanumeric| entries.
        /// </summary>
        public List<BaseRegularExpression> GetWordSeparators()
        {
            List<String> Separators = new List<string> { Whitespace, NotAlphanumeric };
            return _baseExpressions().Where(e => Separators.Contains(e.Name)).ToList();
        }
        /// <summary>
        /// Uses the same three names as GetAllWordSeparators, so both methods return the same
        /// entries in the same order.
        /// </summary>
        public List<BaseRegularExpression> GetWordBeginSeparators()
        {
            List<String> Separators = new List<string> { Whitespace, NotAlphanumeric, WordBoundary };
            return _baseExpressions().Where(e => Separators.Contains(e.Name)).ToList();
        }
        /// <summary>
        /// Only entries of type Custom qualify. The seeded entries with these three names are of
        /// type Basic, so after a reseed alone this returns an empty list. A match needs an entry
        /// with one of these names added as Custom, for example through the tree overload with a
        /// separator category.
        /// </summary>
        public List<BaseRegularExpression> GetWordEndSeparators()
        {
            List<String> Separators = new List<string> { Whitespace, NotAlphanumeric, WordBoundary };
            return _baseExpressions().Where(e => e.Type == RegexpType.Custom && Separators.Contains(e.Name)).ToList(); 
        }
        /// <summary>
        /// Matches the one configured cubic-meter unit name. It is present only if the tree list
        /// held a tree with that root name and the reseed's AddExpression accepted it.
        /// </summary>
        public List<BaseRegularExpression> GetNotCompatibleWordBoundary()
        {
            List<String> Separators = new List<string> { RegexpConfiguration.Unit.cubicmeter };
            return _baseExpressions().Where(e => Separators.Contains(e.Name)).ToList();
        }

        /// <summary>
        /// Rebuilds the catalogue in a fixed order: the twelve built-ins, the Contains links, then,
        /// if trees were supplied, the configured names, user-input trees, separator trees and
        /// finally attaching trees by name. Because AddExpression rejects later clashes, an entry
        /// added in an earlier step always beats a later one with the same name or expression.
        /// </summary>
        private void _ResetBaseExpressions(Dictionary<String, RegexpTree> regexpTreeDictionary)
        {
            // Starting from a new list means that Contains links and attached trees from an
            // earlier build are never carried into this one.
            _ResetBaseExpressions(new List<BaseRegularExpression>());
            // All twelve built-in names and expression strings differ from one another, so every
            // one of these adds is accepted. The last argument, 0, 1 or 2 here, is passed through
            // unchanged.
            AddExpression(new BaseRegularExpression(Whitespace_Disp(), "Строка символов", "", @"[ ]", RegexpType.Basic, 0));            
            AddExpression(new BaseRegularExpression(Whitespace_2_Disp(), "Строка символов", "", @"[\t]", RegexpType.Basic, 0));            
            AddExpression(new BaseRegularExpression(WordBoundary_disp(), "Строка символов", "", @"\b", RegexpType.Basic, 0));
            AddExpression(new BaseRegularExpression(WordBoundary, "Строка символов", "", @"(?:\b)", RegexpType.Basic, 0));
            AddExpression(new BaseRegularExpression(Whitespace, "Строка символов", "", @"[\s]", RegexpType.Basic, 1));
            AddExpression(new BaseRegularExpression(DocumentBegin_Disp(), "Строка символов", "", @"^", RegexpType.Basic, 1));
            AddExpression(new BaseRegularExpression(DocumentEnd_Disp(), "Строка символов", "", @"$", RegexpType.Basic, 1));
            AddExpression(new BaseRegularExpression(Alphabetic_Disp(), "Строка символов", "", @"[a-zA-Z]", RegexpType.Basic, 2));
            AddExpression(new BaseRegularExpression(Numeric_Disp(), "Строка символов", "", @"[0-9]", RegexpType.Basic, 1));
            AddExpression(new BaseRegularExpression(NotAlphanumeric, "Строка символов", "", @"[\W]", RegexpType.Basic, 2));
            AddExpression(new BaseRegularExpression(AlphaNumeric_Disp(), "Строка символов", "", @"[a-zA-Z0-9]", RegexpType.Basic, 2));
            AddExpression(new BaseRegularExpression(NotAlphanumeric_Disp(), "Строка символов", "", @"\W", RegexpType.Basic, 2));

            // The links are built only after all twelve entries exist, because
            // GetBaseExpressionByName returns null for a name not yet added. The Add call would
            // then throw on a missing owner or store a null link.
            BaseRegularExpression wordBoundaryDisp = GetBaseExpressionByName(WordBoundary_disp());
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(Whitespace));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(Alphabetic_Disp()));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(DocumentBegin_Disp()));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(NotAlphanumeric));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(Numeric_Disp()));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(NotAlphanumeric_Disp()));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(DocumentEnd_Disp()));
            wordBoundaryDisp.Contains.Add(GetBaseExpressionByName(AlphaNumeric_Disp()));

            // The document-begin entry is linked only to the numeric and document-end entries.
            BaseRegularExpression docBeg = GetBaseExpressionByName(DocumentBegin_Disp());
            docBeg.Contains.Add(GetBaseExpressionByName(Numeric_Disp()));
            docBeg.Contains.Add(GetBaseExpressionByName(DocumentEnd_Disp()));

            // The public NotAlphanumeric entry is linked to the \W entry and the alphanumeric
            // class.
            BaseRegularExpression Nonalph = GetBaseExpressionByName(NotAlphanumeric);            
            Nonalph.Contains.Add(GetBaseExpressionByName(NotAlphanumeric_Disp()));
            Nonalph.Contains.Add(GetBaseExpressionByName(AlphaNumeric_Disp()));

            // Links go one way only: the public WordBoundary entry lists all three whitespace
            // entries, but none of them lists it back.
            BaseRegularExpression wordBoundary = GetBaseExpressionByName(WordBoundary);
            wordBoundary.Contains.Add(GetBaseExpressionByName(NotAlphanumeric));
            wordBoundary.Contains.Add(GetBaseExpressionByName(AlphaNumeric_Disp()));
            wordBoundary.Contains.Add(GetBaseExpressionByName(NotAlphanumeric_Disp()));
            wordBoundary.Contains.Add(GetBaseExpressionByName(Whitespace));
            wordBoundary.Contains.Add(GetBaseExpressionByName(Whitespace_Disp()));
            wordBoundary.Contains.Add(GetBaseExpressionByName(Whitespace_2_Disp()));

            // The default constructor and the empty-list guards stop here, leaving exactly the
            // twelve built-ins.
            if (regexpTreeDictionary == null)
            {
                return;
            }

            // Each configured name is looked up once, and because the dictionary holds one tree
            // per root name, at most one tree matches. A name that is missing is skipped, so a
            // partial tree list still gives a usable catalogue. The category string and type
            // stored come from this code, not from the tree's own category.
            RegexpTree delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Delimeter.Comma);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Delimeters", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Delimeter, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Delimeter.Dash);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Delimeters", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Delimeter, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Delimeter.Dot);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Delimeters", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Delimeter, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Delimeter.Dot_comma);
            if (delimeter != null)
            {
                // This delimiter-group name is stored under the Numbers category with the Numeric
                // type, so filtering by RegexpType.Numeric returns it together with the number
                // entries.
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Numbers", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Numeric, 0));
            }
            // In order, the number entries get last arguments 1 to 4: decimal value,
            // decimal-or-integer, natural and integer.
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Number.Decimal_value);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Numbers", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Numeric, 1));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Number.DecimalOrInteger);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Numbers", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Numeric, 2));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Number.Natural);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Numbers", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Numeric, 3));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Number.Integer);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Numbers", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Numeric, 4));
            }
            // The text entry gets category Texts, type Text and last argument 2.
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Text.Text);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Texts", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Text, 2));
            }
            // The three size entries share the Custom Rule category, the Size type and the last
            // argument 0.
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Size.minSize);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Custom Rule", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Size, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Size.maxSize);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Custom Rule", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Size, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Size.size);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Custom Rule", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Size, 0));
            }
            // The unit names, and after them the file-type delimiter and file-type names, are all
            // stored under the Separator category with the Unit type. Because this runs before the
            // separator loop below, a separator-category tree with one of these names ends up as
            // Unit, not Custom.
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.cubicmeter);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.foot);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.gram);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.inche);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.kg);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.kilometer);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.km);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.liter);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.m);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.meter);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.mile);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.ml);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.mm);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.ounce);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.Unit.pm);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.FileTypeDelimeter.dot);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.FileTypeDelimeter.point);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }

            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.avi);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.bmp);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.csv);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.doc);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.docx);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.gif);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.jpeg);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.mp3);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.mp4);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.pdf);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.png);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.ppt);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.pptx);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.rtf);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.wav);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.wmv);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.xls);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.xlsx);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }
            delimeter = regexpTreeDictionary.Values.FirstOrDefault(e => e.Root.Name == RegexpConfiguration.BasicFileType.zip);
            if (delimeter != null)
            {
                AddExpression(new BaseRegularExpression(delimeter.Root.Name, "Separator", delimeter.Root.MatchExample, delimeter.Root.BaseExpression, RegexpType.Unit, 0));
            }


            // Trees whose category is the English or the Russian category string handled here
            // become UserInput entries with last argument 10. A tree already added above under the
            // same name, or whose expression text equals an existing entry's, is dropped by
            // AddExpression.
            foreach (var exp in regexpTreeDictionary.Values.Where(e => e.Root.CategoryName == "User input" || e.Root.CategoryName == "Сложное выражения"))
            {
                AddExpression(new BaseRegularExpression(exp.Root.Name, "User input", exp.Root.MatchExample, exp.Root.BaseExpression, RegexpType.UserInput, 10));
            }

            // Separator-category trees become Custom entries. This runs after all named lookups,
            // so a separator tree whose name was already added keeps its earlier type.
            foreach (var exp in regexpTreeDictionary.Values.Where(e => e.Root.CategoryName == "Separator" || e.Root.CategoryName == "Разделитель"))
            {
                AddExpression(new BaseRegularExpression(exp.Root.Name, "Separator", exp.Root.MatchExample, exp.Root.BaseExpression, RegexpType.Custom, 0));
            }

            // Attaches each tree to the entry with the same name, built-ins included: a tree
            // rooted at |Whitespace| is rejected as a new entry earlier but still becomes the
            // RegularExpression of the seeded |Whitespace| entry. The entries this method creates
            // from trees are linked to them only here, since the constructor calls above do not
            // pass the tree. A tree rejected for duplicate expression text under a new name
            // matches no entry name and is attached to nothing.
            if (regexpTreeDictionary != null)
            {
                foreach (var exp in _baseExpressions())
                {
                    if (regexpTreeDictionary.ContainsKey(exp.Name))
                    {
                        exp.RegularExpression = regexpTreeDictionary[exp.Name];
                    }
                }
            }
        }
    }
}
