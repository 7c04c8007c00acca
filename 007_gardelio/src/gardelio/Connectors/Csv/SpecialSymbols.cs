namespace gardelio.Connectors.Csv
{
    /// <summary>The characters a delimiter may hold as placeholders: {TAB}, {CR}, {LF}, {QUOT} and {DQUOT}.</summary>
    public enum SpecialSymbols
    {
        Tab,
        Cr,
        Lf,
        Quot,
        DQuot
    }
}
