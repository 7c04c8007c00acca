using DevExpress.XtraGrid.Views.Grid;
using gardelio.XtraGridHelper;

namespace gardelio.GridModified
{
    /// <summary>A grid view with a selector that sets, clears or inverts its yes/no columns.</summary>
    public class XtraGridModified : GridView
    {
        public GridSelectionControl GridSelectionControl { get; set; }
    }
}
