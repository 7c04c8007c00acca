// Stand-in for the DevExpress WinForms suite (not served by any registry): how a grid column sorts
// its rows, and the type of the values an unbound column holds.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    /// <summary>The type of the values an unbound column's handlers give.</summary>
    public enum UnboundColumnType { Bound, Integer, Object }
}
