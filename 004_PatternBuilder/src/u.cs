/// <summary>
/// Accessor for the program's hidden strings. The strings are not decoded here: each key is
/// returned as its own text, so names that only have to agree at both ends (column names,
/// resource keys) still agree.
/// </summary>
internal static class u
{
    internal static string ii(int key)
    {
        return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
