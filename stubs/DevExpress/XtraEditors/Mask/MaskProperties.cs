// Stand-in for the DevExpress WinForms suite (not served by any registry): the mask of a text
// editor, which says what text the editor takes. The stand-in checks the whole text when the editor
// is validated instead of guiding each keystroke.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>None takes any text; Numeric a number; RegEx text the whole of which matches EditMask.</summary>
    public enum MaskType { None, Numeric, RegEx }

    /// <summary>How typed text is completed from the mask, kept.</summary>
    public enum AutoCompleteType { Default, None }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }

        /// <summary>Empty text is taken whatever the mask.</summary>
        public bool IgnoreMaskBlank { get; set; } = true;

        /// <summary>Kept: completion, the beep on a rejected key, the place holders and literals belong to keystroke masks.</summary>
        public AutoCompleteType AutoComplete { get; set; }

        public bool BeepOnError { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;

        /// <summary>Whether the value is shown through the mask when not edited, kept.</summary>
        public bool UseMaskAsDisplayFormat { get; set; }

        /// <summary>True when the mask takes the text.</summary>
        internal bool IsMatch(string text)
        {
            text = text ?? "";
            if (text.Length == 0 && IgnoreMaskBlank)
                return true;
            switch (MaskType)
            {
                case MaskType.Numeric:
                    return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
                case MaskType.RegEx:
                    return string.IsNullOrEmpty(EditMask) || Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                default:
                    return true;
            }
        }
    }
}
