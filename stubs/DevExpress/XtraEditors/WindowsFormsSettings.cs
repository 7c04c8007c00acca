// Stand-in for the DevExpress WinForms suite (not served by any registry): the application-wide
// settings of the suite's controls (the stand-in's controls take WinForms' own).
namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
    }
}
