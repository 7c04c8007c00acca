using System;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.BusinessLayer.RegularExpression
{
    /// <summary>
    /// A child pattern placed in a compound pattern: its cell (IndexX, IndexY) and its options
    /// (the XML of RegexProperties). ChildId has the type of the stored relation's, so copying an
    /// item into a relation by property carries it.
    /// </summary>
    public class RegexpRelationItem
    {
        public RegexpRelationItem()
        {
        }

        public Guid Id { get; set; }

        public Guid? ChildId { get; set; }

        public Guid ParentId { get; set; }

        public int IndexX { get; set; }

        public int IndexY { get; set; }

        public string Options { get; set; }

        /// <summary>
        /// The child pattern itself.
        /// </summary>
        public Regexp RegularExpression { get; set; }
    }
}
