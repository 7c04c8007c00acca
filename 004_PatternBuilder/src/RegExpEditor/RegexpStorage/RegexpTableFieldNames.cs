namespace PatternBuilder.RegExpEditor.RegexpStorage
{
    /// <summary>
    /// Regexp table field names
    /// </summary>
    public enum RegexpTableFieldNames
    {
        /// <summary>
        /// The unique.
        /// </summary>
        Id = 0,

        /// <summary>
        /// The expression.
        /// </summary>
        Expression = 1,

        /// <summary>
        /// The match example.
        /// </summary>
        MatchExample = 2,

        /// <summary>
        /// The category name.
        /// </summary>
        CategoryName = 3,

        /// <summary>
        /// Whether to show in the UI.
        /// </summary>
        ShowInUi = 4,

        /// <summary>
        /// The name.
        /// </summary>
        Name = 5,

        /// <summary>
        /// Description
        /// </summary>
        Description = 6,

        /// <summary>
        /// Alias
        /// </summary>
        Alias = 7
    }
}
