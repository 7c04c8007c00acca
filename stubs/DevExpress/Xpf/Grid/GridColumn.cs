// Stand-in for the DevExpress WPF suite (not served by any registry): a column of the WPF grid, found
// by its field name among a grid's columns (the Standardization tab's preview). The preview here is
// a WPF DataGrid, whose columns are not of this type.
namespace DevExpress.Xpf.Grid
{
    public class GridColumn
    {
        /// <summary>The field of the data source the column shows.</summary>
        public string FieldName { get; set; }

        /// <summary>The column's place among the shown columns; -1 when hidden.</summary>
        public int VisibleIndex { get; set; } = -1;
    }
}
