// Stand-in for the DevExpress WinForms suite (not served by any registry): the namespace of
// the suite's vector images. First-commit files import it, but call nothing in it, so it holds
// no public type; this class only makes the namespace exist.
namespace DevExpress.Utils.Svg
{
    internal static class NamespaceImports
    {
    }
}
