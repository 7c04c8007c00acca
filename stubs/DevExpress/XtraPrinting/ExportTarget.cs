// Stand-in for the DevExpress WinForms suite (not served by any registry): the file kinds a view
// exports its rows to.
namespace DevExpress.XtraPrinting
{
    public enum ExportTarget { Xlsx }
}
