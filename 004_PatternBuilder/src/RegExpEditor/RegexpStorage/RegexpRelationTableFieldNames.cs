namespace PatternBuilder.RegExpEditor.RegexpStorage
{
    /// <summary>
    /// Regexp relation table field names
    /// </summary>
    public enum RegexpRelationTableFieldNames
    {
        /// <summary>
        /// The unique.
        /// </summary>
        Id = 0,

        /// <summary>
        /// The child identifier.
        /// </summary>
        ChildId = 1,

        /// <summary>
        /// The parent identifier.
        /// </summary>
        ParentId = 2,

        /// <summary>
        /// The horizontal index.
        /// </summary>
        IndexX = 3,

        /// <summary>
        /// The vertical index.
        /// </summary>
        IndexY = 4,

        /// <summary>
        /// Options
        /// </summary>
        Options = 5
    }
}
