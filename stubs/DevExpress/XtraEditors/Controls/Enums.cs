// Stand-in for the DevExpress WinForms suite (not served by any registry): editor option enums.
namespace DevExpress.XtraEditors.Controls
{
    public enum FilterButtonShowMode { Default, Button, SmartTag }
}
