using System;
using DevExpress.Data;

namespace PatternBuilder.Core.Utils.Attributes.Sorting
{
    /// <summary>
    /// One field of a sort, in the order a grid column asks for.
    /// </summary>
    [Serializable]
    public class SortField
    {
        public SortField(string fieldName, SortOrder order)
        {
            FieldName = fieldName;
            Order = order;
        }

        public SortField(string fieldName, ColumnSortOrder order)
            : this(fieldName, order == ColumnSortOrder.Descending ? SortOrder.Descending
                : order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.None)
        {
        }

        public string FieldName { get; private set; }

        public SortOrder Order { get; private set; }
    }
}
