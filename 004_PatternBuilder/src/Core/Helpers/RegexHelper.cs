/*
 * Turns regex fragments, and trees of fragments, into one .NET regular expression.
 * BuildRegexByTree concatenates children by IndexX and joins alternatives that share an IndexX
 * with '|'. It wraps each child that has its own children with ApplyRegexPropertiesToRegex, using
 * that child's properties. That method adds an optional named group, a case modifier via
 * RegexpConstuctor, a quantifier or From/To count, and a lazy marker.
 * IsPatternEnclosedIntoBrackets decides whether a fragment's outer parentheses can be dropped
 * before rewrapping.
 */
using System;
using System.Linq;
using System.Text;
using PatternBuilder.BusinessLayer.RegularExpression.Generator;
using PatternBuilder.Core.Entities.Data.PropertyObjects;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Core.Trees;

namespace PatternBuilder.Core.Helpers
{
    public static class RegexHelper
    {
        public static string ApplyRegexPropertiesToRegex(string regex, RegexProperties properties)
        {
            // An invalid or empty pattern throws ArgumentException naming the regex parameter.
            if (!regex.IsValidRegex())
            {
                throw new ArgumentException("Error reading pattern", "regex");
            }

            var sb = new StringBuilder();
            // A named group is only emitted when AddName is set and GroupName is non-empty.
            bool needToBracket = properties.AddName && !string.IsNullOrEmpty(properties.GroupName);
            // One outer capturing group around the whole pattern is dropped, because the result is
            // wrapped again below; groups starting with "(?" keep their parentheses. "(ab)"
            // becomes "ab", while "(?:ab)" and "(a)(b)" stay as they are.
            var exp = IsPatternEnclosedIntoBrackets(regex) && regex[1] != '?' ? regex.Substring(1, regex.Length - 2) : regex;
            bool hasModifierCase = properties.CaseSensitivity != CaseSensitivity.None;

            if (needToBracket)
            {
                sb.Append('(');
                sb.AppendFormat("?<{0}>", properties.GroupName);
            }

            if (hasModifierCase) 

            {
                // The last argument depends on whether RegexpConstuctor finds an ignore-case
                // modifier, a match-case modifier, or neither already in the expression.
                var modifierCaseIgnore = RegexpConstuctor.IsModifierIgnoreCase(exp) ? 4 : RegexpConstuctor.IsModifierMatchCase(exp) ? 5 : 0;
                exp = RegexpConstuctor.AddModifierCase(exp, properties.CaseSensitivity == CaseSensitivity.Sensitive, modifierCaseIgnore);
            }
            
            // With a quantifier or a From/To count set, or with no named group, the expression is
            // wrapped in a non-capturing group. With a named group and no quantifier or count it
            // sits inside the named group unwrapped.
            if (properties.Quantifier != RegexQuantifiers.None || properties.From != 0 || properties.To != 0 || !needToBracket) 
            {
                // For "abc" with OneOrMore, non-greedy and group "g", the result is
                // "(?<g>(?:abc)+?)". With group "g" and no quantifier or count it is "(?<g>abc)".
                sb.AppendFormat("(?:{0})", exp);
            }
            else
            {
                sb.AppendFormat("{0}", exp);
            }

            switch (properties.Quantifier)
            {
                case RegexQuantifiers.None:
                    // Even with no quantifier, a From/To count still applies. Equal values give
                    // {n}, From above To gives {From,}, and otherwise {From,To}. From 2 and To 5
                    // give "(?:abc){2,5}", and From 3 with To 0 gives "{3,}".
                    if (properties.From != 0 || properties.To != 0)
                    {
                        if (properties.From == properties.To)
                        {
                            sb.AppendFormat("{{{0}}}", properties.From);
                        }
                        else if (properties.From > properties.To)
                        {
                            sb.AppendFormat("{{{0},}}", properties.From);
                        }
                        else
                        {
                            sb.AppendFormat("{{{0},{1}}}", properties.From, properties.To);
                        }
                    }
                    else
                    {
                        // With no quantifier and no count the method returns early, so Greedy has
                        // no effect in this case.
                        if (needToBracket)
                        {
                            sb.Append(')');
                        }

                        return sb.ToString();
                    }

                    break;
                case RegexQuantifiers.ZeroOrMore:
                    sb.Append('*');
                    break;
                case RegexQuantifiers.OneOrMore:
                    sb.Append('+');
                    break;
                case RegexQuantifiers.ZeroOrOne:
                    sb.Append('?');
                    break;
                case RegexQuantifiers.FromNtoM:
                    // FromNtoM follows the same count rules, but appends nothing when both values
                    // are zero.
                    if (properties.From != 0 || properties.To != 0)
                    {
                        if (properties.From == properties.To)
                        {
                            sb.AppendFormat("{{{0}}}", properties.From);
                        }
                        else if (properties.From > properties.To)
                        {
                            sb.AppendFormat("{{{0},}}", properties.From);
                        }
                        else
                        {
                            sb.AppendFormat("{{{0},{1}}}", properties.From, properties.To);
                        }
                    }

                    break;
                case RegexQuantifiers.AtLeastN:
                    // AtLeastN and ExactlyN take the larger of From and To as n, so either field
                    // can hold it, and a zero n appends nothing.
                    var toNSymb = Math.Max(properties.From, properties.To);
                    if (toNSymb != 0)
                    {
                        sb.AppendFormat("{{{0},}}", toNSymb);
                    }

                    break;
                case RegexQuantifiers.ExactlyN:
                    var exactlyN = Math.Max(properties.From, properties.To);
                    if (exactlyN != 0)
                    {
                        sb.AppendFormat("{{{0}}}", exactlyN);
                    }

                    break;
            }

            // Greedy means вычисляется максимально возможное количество
            if (!properties.Greedy)
            {
                // A '?' placed after the quantifier makes it lazy.
                sb.Append('?');
            }

            if (needToBracket)
            {
                sb.Append(')');
            }

            return sb.ToString();
        }

        public static bool IsPatternEnclosedIntoBrackets(string pattern)
        {
            // The pattern must have at least two characters, start with '(' and end with ')'.
            if (string.IsNullOrEmpty(pattern) || pattern.Length < 2 || pattern[0] != '(' || pattern[pattern.Length - 1] != ')')
            {
                return false;
            }

            var nestedLevel = 0;
            // Depth is tracked over every character but the last. If it reaches zero earlier, the
            // first '(' closes before the end: "(a)(b)" fails at index 2, while "((a)b)" passes.
            // Escaped parentheses are counted like any others.
            for (var i = 0; i < pattern.Length - 1; i++)
            {
                if (pattern[i] == '(')
                {
                    nestedLevel++;
                }
                else if (pattern[i] == ')')
                {
                    nestedLevel--;
                }

                if (nestedLevel <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the same named group and quantifier as ApplyRegexPropertiesToRegex, but around
        /// the raw pattern. No outer group is stripped, and no case modifier or non-capturing
        /// wrapper is added. FromNtoM, AtLeastN and ExactlyN write From, and To for FromNtoM,
        /// directly even when they are zero.
        /// </summary>
        public static string ApplyRegexPropertiesToRegex_old(string regex, RegexProperties propertyes)
        {
            if (!regex.IsValidRegex())
            {
                throw new ArgumentException("Error reading pattern", "regex");
            }

            var sb = new StringBuilder();
            bool needToBracket = propertyes.AddName && !string.IsNullOrEmpty(propertyes.GroupName);
            if (needToBracket)
            {
                sb.AppendFormat("(?<{0}>", propertyes.GroupName);
            }

            sb.AppendFormat("{0}", regex);
            switch (propertyes.Quantifier)
            {
                case RegexQuantifiers.None:
                    if (propertyes.From != 0 || propertyes.To != 0)
                    {
                        if (propertyes.From == propertyes.To)
                        {
                            sb.AppendFormat("{{{0}}}", propertyes.From);
                        }
                        else if (propertyes.From > propertyes.To)
                        {
                            sb.AppendFormat("{{{0},}}", propertyes.From);
                        }
                        else
                        {
                            sb.AppendFormat("{{{0},{1}}}", propertyes.From, propertyes.To);
                        }
                    }
                    else
                    {
                        if (needToBracket)
                        {
                            sb.Append(')');
                        }

                        return sb.ToString();
                    }

                    break;
                case RegexQuantifiers.ZeroOrMore:
                    sb.Append('*');
                    break;
                case RegexQuantifiers.OneOrMore:
                    sb.Append('+');
                    break;
                case RegexQuantifiers.ZeroOrOne:
                    sb.Append('?');
                    break;
                case RegexQuantifiers.FromNtoM:
                    sb.AppendFormat("{{{0},{1}}}", propertyes.From, propertyes.To);
                    break;
                case RegexQuantifiers.AtLeastN:
                    sb.AppendFormat("{{{0},}}", propertyes.From);
                    break;
                case RegexQuantifiers.ExactlyN:
                    sb.AppendFormat("{{{0}}}", propertyes.From);
                    break;
            }

            // Greedy means вычисляется максимально возможное количество
            if (!propertyes.Greedy)
            {
                sb.Append('?');
            }

            if (needToBracket)
            {
                sb.Append(')');
            }

            return sb.ToString();
        }

        public static string BuildRegexByTree(RegexpTree tree)
        {
            // A null tree, or a tree without a root, gives an empty string.
            var result = string.Empty;
            if (tree == null || tree.Root == null)
            {
                return result;
            }

            result = BuildRegexForChilds(tree.Root);
            return result;
        }

        public static string BuildRegexForChilds(RegexTreeItem parent)
        {
            // A leaf contributes its own Regexp unchanged. Leaves' properties, like the root's,
            // are never applied.
            if (parent.Childs.Count() == 0)
            {
                return parent.Regexp;
            }

            var sb = new StringBuilder();
            // Children are emitted column by column in ascending IndexX. Within a column they are
            // ordered by IndexY and become alternatives, so a at IndexX 0 and b, c at IndexX 1
            // give "a(?:b|c)".
            var list = parent.Childs.OrderBy(c => c.IndexX)
                             .GroupBy(c => c.IndexX);
            foreach (var itemsByX in list)
            {
                var exps = new System.Collections.Generic.List<string>();
                foreach (var item in itemsByX.OrderBy(c => c.IndexY))
                {
                    // Properties are only applied to children that have children.
                    // ApplyRegexPropertiesToRegex throws if the built subexpression is not a valid
                    // pattern.
                    var childRegex = item.Childs.Count() > 0 ? ApplyRegexPropertiesToRegex(BuildRegexForChilds(item), item.GetPropertyes()) : BuildRegexForChilds(item);
                    exps.Add(childRegex);
                }

                // A single alternative is added bare, while several are wrapped in a non-capturing
                // group so the '|' stays inside its column.
                sb.AppendFormat(exps.Count > 1 ? "(?:{0})" : "{0}", string.Join("|", exps.ToArray()));
            }

            return sb.ToString();
        }
    }
}
