using DevExpress.XtraGrid.Views.Grid;
using gardelio.XtraGridHelper;

namespace gardelio.XtraComponents
{
    /// <summary>A grid view whose rows, as its filter leaves them, are what gets exported.</summary>
    public class GridViewFilteredExport : GridView
    {
        /// <summary>The bar under the grid that sets a value in the selected rows; null when there is none.</summary>
        public GridSelectionControl GridSelectionControl { get; set; }
    }
}
