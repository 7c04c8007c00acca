// Stand-in for the DevExpress WinForms suite (not served by any registry): editor option enums.
namespace DevExpress.XtraEditors.Controls
{
    public enum FilterButtonShowMode { Default, Button, SmartTag }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum PictureStoreMode { Default, Image, ByteArray }

    public class ButtonPressedEventArgs : System.EventArgs
    {
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
}
