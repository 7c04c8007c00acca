// Stand-in for the DevExpress WinForms suite (not served by any registry): the namespace of
// the rich text document model. First-commit files import it, but call nothing in it, so it holds
// no public type; this class only makes the namespace exist.
namespace DevExpress.XtraRichEdit.Model
{
    internal static class NamespaceImports
    {
    }
}
