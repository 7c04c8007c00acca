namespace gardelio.StringHelper
{
    /// <summary>Small text helpers.</summary>
    public static class StringHelper
    {
        /// <summary>A text of count copies of a character; empty when count is 0 or less.</summary>
        public static string Replicate(char character, int count)
        {
            return count > 0 ? new string(character, count) : string.Empty;
        }
    }
}
