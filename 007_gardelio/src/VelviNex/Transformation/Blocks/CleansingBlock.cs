using System.Globalization;
using System.Linq;
using System.Text;
using gardelio.Data.DataTransformation;
using VelviNex.Transformation.ProperCase;

namespace VelviNex.Transformation.Blocks
{
    /// <summary>
    /// The cleansing steps of a column, in the order they are taken: non-printable characters,
    /// characters to remove, strings to replace, digits, letters, spaces, O and 0, case, proper
    /// case.
    /// </summary>
    public static class CleansingBlock
    {
        public static string Clean(string text, ColumnTransformation transformation, ProperCaseOptions properCaseOptions)
        {
            if (text == null)
            {
                return null;
            }

            if (transformation.RemoveNonPrintableCharacters)
            {
                text = ReplaceNonPrintable(text, transformation.ReplacementForNonPrintableCharacters ?? string.Empty);
            }

            if (!string.IsNullOrEmpty(transformation.CharactersToRemove))
            {
                text = new string(text.Where(c => transformation.CharactersToRemove.IndexOf(c) < 0).ToArray());
            }

            text = transformation.CharactersToReplace.Apply(text);
            if (transformation.RemoveDigits)
            {
                text = new string(text.Where(c => !char.IsDigit(c)).ToArray());
            }

            if (transformation.RemoveLetters)
            {
                text = new string(text.Where(c => !char.IsLetter(c)).ToArray());
            }

            if (transformation.RemoveSpaces)
            {
                text = new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
            }

            if (transformation.RemoveLeadingSpaces)
            {
                text = text.TrimStart();
            }

            if (transformation.RemoveTrailingSpaces)
            {
                text = text.TrimEnd();
            }

            if (transformation.ReplaceOsWithZeros)
            {
                text = text.Replace('O', '0').Replace('o', '0');
            }

            if (transformation.ReplaceZerosWithOs)
            {
                text = text.Replace('0', 'O');
            }

            if (transformation.UpperCase)
            {
                text = text.ToUpper();
            }

            if (transformation.LowerCase)
            {
                text = text.ToLower();
            }

            if (transformation.ChangeCase)
            {
                text = new string(text.Select(c => char.IsUpper(c) ? char.ToLower(c) : char.IsLower(c) ? char.ToUpper(c) : c).ToArray());
            }

            return ProperCaseConverter.Convert(text, transformation.ProperCaseSettings, properCaseOptions);
        }

        /// <summary>Control and format characters (tabs, line breaks, zero-width spaces…) replaced by the replacement, or removed when it is empty.</summary>
        private static string ReplaceNonPrintable(string text, string replacement)
        {
            var result = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (char.IsControl(c) || char.GetUnicodeCategory(c) == UnicodeCategory.Format)
                {
                    result.Append(replacement);
                }
                else
                {
                    result.Append(c);
                }
            }

            return result.ToString();
        }
    }
}
