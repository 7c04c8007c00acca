/// <summary>
/// Accessor for the program's hidden strings. The strings are not decoded here: each key is
/// returned as its own text, so names that only have to agree at both ends (resource keys,
/// control names) still agree.
/// </summary>
internal static class StringLookup
{
    internal static string ah(int key)
    {
        return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
