using System;
using System.Collections.Generic;
using PatternBuilder.Core.Common;

namespace PatternBuilder.Core.Utils.Attributes.Filtering
{
    /// <summary>
    /// The conditions of a list query, joined by JoinType (And when not set).
    /// </summary>
    [Serializable]
    public class FilterExpression
    {
        public FilterExpression()
        {
            Filters = new List<Filter>();
        }

        public FilterJoinType JoinType { get; set; }

        public List<Filter> Filters { get; private set; }
    }
}
