using PatternBuilder.Core.Entities.Data;

namespace PatternBuilder.Dictionaries.Entity
{
    /// <summary>
    /// A source row a dictionary entry was found in.
    /// </summary>
    public class SourceRowData
    {
        public RawData DataRow { get; set; }
    }
}
