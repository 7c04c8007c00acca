using System;
using System.Collections.Generic;

namespace PatternBuilder.Core.Utils.Attributes.Sorting
{
    /// <summary>
    /// The fields of a sort; the first one is the primary key.
    /// </summary>
    [Serializable]
    public class SortExpression
    {
        public SortExpression()
        {
            Fields = new List<SortField>();
        }

        public List<SortField> Fields { get; private set; }
    }
}
