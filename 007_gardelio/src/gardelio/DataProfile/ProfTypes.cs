namespace gardelio.DataProfile
{
    /// <summary>
    /// The type a profile gives a column. The first ones come from the characters of the values
    /// (only letters, only digits, both, text with spaces or punctuation, only punctuation, a
    /// number, or a mix of these); the others from the regular expression patterns the values
    /// match (RegexTypeGuesser.Types of the same name).
    /// </summary>
    public enum ProfTypes
    {
        EmptyOrNull,
        Char,
        Digit,
        Alphanumeric,
        Punct,
        Mixed,
        Numeric,
        String,
        Binary,
        Boolean,
        CreditCard,
        Date,
        Time,
        Decimal,
        Email,
        Float,
        Geo,
        Hex,
        HTML,
        IPAddress,
        MICR,
        Month,
        Phone,
        SWIFT,
        URL,
        Week
    }

    /// <summary>Who gave a column its type.</summary>
    public enum ProfSource
    {
        /// <summary>Nobody yet.</summary>
        None,

        /// <summary>The profiler.</summary>
        BuiltIn,

        /// <summary>The user.</summary>
        UserDefined
    }
}
