using System;

namespace PatternBuilder.Core.Utils.Attributes.Paging
{
    /// <summary>
    /// A page of rows: the offset of its first row and the number of rows. A row count of 0 or
    /// less asks for every row from the offset on.
    /// </summary>
    [Serializable]
    public class PagingAttributes
    {
        public int FirstRowNum { get; set; }

        public int RowCount { get; set; }
    }
}
