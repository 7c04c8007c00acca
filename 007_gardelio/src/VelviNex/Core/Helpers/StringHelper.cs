using System.Text;

namespace VelviNex.Core.Helpers
{
    /// <summary>Turns program names into texts that can be shown.</summary>
    public static class StringHelper
    {
        /// <summary>
        /// The name with a space before each capital letter that starts a new word, e.g.
        /// "NoCase" gives "No Case" and "Permissive5MatchingTwoFieldsNonEmpty" gives
        /// "Permissive5 Matching Two Fields Non Empty"; a run of capitals stays together.
        /// </summary>
        public static string GetProperName(this string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            var text = new StringBuilder(name.Length + 8);
            for (var i = 0; i < name.Length; i++)
            {
                var c = name[i];
                if (i > 0 && char.IsUpper(c) && (!char.IsUpper(name[i - 1]) || i + 1 < name.Length && char.IsLower(name[i + 1])) && name[i - 1] != ' ')
                    text.Append(' ');
                text.Append(c);
            }
            return text.ToString();
        }
    }
}
