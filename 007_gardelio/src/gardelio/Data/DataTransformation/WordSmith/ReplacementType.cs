namespace gardelio.Data.DataTransformation.WordSmith
{
    /// <summary>What WordSmith does with the words of its dictionary that it finds in a value.</summary>
    public enum ReplacementType
    {
        /// <summary>They are replaced (or deleted) in the value.</summary>
        REPLACE,

        /// <summary>The value stays as it is; a column "field_WordSmith" lists the words found.</summary>
        FLAG
    }
}
