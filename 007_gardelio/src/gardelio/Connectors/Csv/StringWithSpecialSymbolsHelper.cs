namespace gardelio.Connectors.Csv
{
    /// <summary>Turns the placeholders of SpecialSymbols in a delimiter into the characters they stand for.</summary>
    public static class StringWithSpecialSymbolsHelper
    {
        public static string FromSpecialString(string value)
        {
            return (value ?? string.Empty)
                .Replace("{TAB}", "\t")
                .Replace("{CR}", "\r")
                .Replace("{LF}", "\n")
                .Replace("{DQUOT}", "\"")
                .Replace("{QUOT}", "'");
        }
    }
}
