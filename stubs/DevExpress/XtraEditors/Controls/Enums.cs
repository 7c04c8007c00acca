// Stand-in for the DevExpress WinForms suite (not served by any registry): editor option enums.
namespace DevExpress.XtraEditors.Controls
{
    public enum FilterButtonShowMode { Default, Button, SmartTag }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum PictureStoreMode { Default, Image, ByteArray }

    /// <summary>Raised when a button of a button editor is clicked; Button is the clicked one.</summary>
    public class ButtonPressedEventArgs : System.EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>What a button shows: an ellipsis, a drop-down arrow, or its Image (else its Caption).</summary>
    public enum ButtonPredefines { Ellipsis, Combo, Glyph }

    /// <summary>The border of an editor, button or panel: NoBorder draws none; the stand-in draws the others flat, or as WinForms' default.</summary>
    public enum BorderStyles { Default, Flat, UltraFlat, HotFlat, Simple, Style3D, NoBorder }

    /// <summary>
    /// Standard lets the text be edited; DisableTextEditor shows it but only the buttons work;
    /// HideTextEditor shows no text box, only the buttons (a combo box then only drops down its list).
    /// </summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>What an editor does with a value its validation rejected: DisplayError shows the error text beside it, NoAction nothing.</summary>
    public enum ExceptionMode { DisplayError, NoAction }

    /// <summary>How a look-up's drop-down sizes its columns: BestFit to their contents.</summary>
    public enum BestFitMode { None, BestFit }

    /// <summary>Default opens a pop-up editor's drop-down on a click in its text; Never only by its button.</summary>
    public enum ShowDropDown { Default, Never }

    /// <summary>UserDefined shows the check editor's pictures instead of a check box.</summary>
    public enum CheckStyles { Standard, UserDefined }

    /// <summary>Drawn as a continuous bar by the stand-in.</summary>
    public enum ProgressViewStyle { Solid, Broken }

    /// <summary>Raised before an editor's value is shown; a handler may change DisplayText.</summary>
    public class CustomDisplayTextEventArgs : System.EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { Center }
}

namespace DevExpress.XtraEditors.Controls
{
    internal static class BorderStylesExtensions
    {
        /// <summary>The WinForms border drawn for a DevExpress border style: none for NoBorder, a single line otherwise.</summary>
        public static System.Windows.Forms.BorderStyle ToWinForms(this BorderStyles style) =>
            style == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
    }
}
