// Stand-in for the DevExpress WinForms suite (not served by any registry): namespaces that the code
// imports without naming any type from them. Each holds only an internal mark, so the imports
// resolve.
namespace DevExpress.XtraBars.Controls
{
    internal static class NamespaceMark
    {
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    internal static class NamespaceMark
    {
    }
}

namespace DevExpress.XtraBars.Frames
{
    internal static class NamespaceMark
    {
    }
}

namespace DevExpress.XtraBars.ToolbarForm
{
    internal static class NamespaceMark
    {
    }
}
