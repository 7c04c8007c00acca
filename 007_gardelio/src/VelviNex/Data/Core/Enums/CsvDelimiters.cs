namespace VelviNex.Data.Core.Enums
{
    /// <summary>The delimiters offered for delimited text, in the order the dialogs list them.</summary>
    public enum CsvDelimiters
    {
        TAB,
        SEMICOLON,
        COMMA,
        SPACE,
        CUSTOM
    }
}
