// Stand-in for the DevExpress WinForms suite (not served by any registry): a namespace that
// first-commit files import but call nothing in, so it holds no public type; this class only
// makes the namespace exist.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    internal static class NamespaceImports
    {
    }
}
