using System;
using System.Collections.Generic;
using PatternBuilder.Core.Common;

namespace PatternBuilder.Core.Utils.Attributes
{
    /// <summary>
    /// A group of conditions joined by And or Or.
    /// </summary>
    [Serializable]
    public class TreeFilter : Filter
    {
        public TreeFilter()
        {
            ExpressionTrees = new List<Filter>();
            JoinType = FilterJoinType.And;
        }

        public List<Filter> ExpressionTrees { get; set; }

        public FilterJoinType JoinType { get; set; }
    }
}
