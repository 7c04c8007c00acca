/*
 * A list of suggested rules in which AddIfNotExists skips any rule that Equals finds already in
 * the list.
 */
using System.Collections.Generic;
using PatternBuilder.Core.Entities;

namespace PatternBuilder.Core.Collections
{
    public class RulesCollection : List<SuggestedRule>
    {
        public RulesCollection(): base() { }

        public void AddIfNotExists(SuggestedRule rule)
        {
            if (Contains(rule))
                return;

            Add(rule);
        }
    }
}
