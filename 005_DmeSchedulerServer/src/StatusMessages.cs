/// <summary>
/// Accessor for the program's hidden strings. The strings are not decoded here: each key is
/// returned as its own text, so the names that only have to agree at both ends (pipe name,
/// commands, resource keys) still agree.
/// </summary>
internal static class StatusMessages
{
    internal static string DecodeString(int key)
    {
        return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
