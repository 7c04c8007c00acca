using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.XtraComponents
{
    /// <summary>A grid view whose rows, as its filter leaves them, are what gets exported.</summary>
    public class GridViewFilteredExport : GridView
    {
    }
}
