namespace PatternBuilder.Converter
{
    /// <summary>
    /// The separator between the two units of a conversion written as text ("meter->foot").
    /// </summary>
    public static class ConverterUtility
    {
        public const string ConversionSeparatorChars = "->";

        public const string ConversionSeparatorChar = ConversionSeparatorChars;
    }
}
