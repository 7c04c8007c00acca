using System;

namespace PatternBuilder.BusinessLayer.Entities
{
    /// <summary>
    /// One row of the pattern list, copied by property name from the patterns view.
    /// </summary>
    public class PatternListItem
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Alias { get; set; }

        public string Expression { get; set; }

        public string MatchExample { get; set; }

        public string CategoryName { get; set; }

        public string Description { get; set; }

        public string MouseOver { get; set; }

        /// <summary>
        /// Null for a system pattern.
        /// </summary>
        public Guid? ProjectId { get; set; }

        public bool IsPredefined { get; set; }

        public bool IsChildRegexp { get; set; }

        /// <summary>
        /// The view counts the definitions a pattern is used by; any use makes this true.
        /// </summary>
        public bool AssociatedWithDefenitions { get; set; }

        /// <summary>
        /// The view has no minimum size, so this stays empty.
        /// </summary>
        public int? MinimumSize { get; set; }

        /// <summary>
        /// Whether the row is ticked in a pick list.
        /// </summary>
        public bool CheckMarkSelection { get; set; }

        /// <summary>
        /// A pattern that belongs to no project is a system pattern.
        /// </summary>
        public bool IsSystem
        {
            get { return !ProjectId.HasValue; }
        }
    }
}
