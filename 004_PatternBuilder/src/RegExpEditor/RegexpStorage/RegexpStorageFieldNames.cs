namespace PatternBuilder.RegExpEditor.RegexpStorage
{
    /// <summary>
    /// Regexp storage field names.
    /// </summary>
    public enum RegexpStorageFieldNames
    {
        /// <summary>
        /// IRegexpEntity.Type reports one of these two storage kinds.
        /// </summary>
        Regexps,
        RegexpRelations
    }
}
