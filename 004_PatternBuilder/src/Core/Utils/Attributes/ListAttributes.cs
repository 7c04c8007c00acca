using System;
using PatternBuilder.Core.Utils.Attributes.Filtering;
using PatternBuilder.Core.Utils.Attributes.Paging;
using PatternBuilder.Core.Utils.Attributes.Sorting;

namespace PatternBuilder.Core.Utils.Attributes
{
    /// <summary>
    /// What a list query asks for: which rows (paging), in which order (sorting) and which rows
    /// are kept (filters). Each part is always there, empty until filled.
    /// </summary>
    [Serializable]
    public class ListAttributes
    {
        public ListAttributes()
        {
            Paging = new PagingAttributes();
            SortExpression = new SortExpression();
            FilterExpression = new FilterExpression();
        }

        public PagingAttributes Paging { get; private set; }

        public SortExpression SortExpression { get; private set; }

        public FilterExpression FilterExpression { get; private set; }
    }
}
