namespace PatternBuilder.RegExpEditor.Entities.Contracts
{
    using PatternBuilder.RegExpEditor.RegexpStorage;

    /// <summary>
    /// Definition entity contract.
    /// </summary>
    public interface IRegexpEntity 
    {
        /// <summary>
        /// Gets the Type.
        /// </summary>
        RegexpStorageFieldNames Type { get; }
    }
}
