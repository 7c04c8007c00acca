using gardelio.GridModified;

namespace gardelio.XtraComponents
{
    /// <summary>
    /// A grid view whose rows, as its filter leaves them, are what gets exported; its selection
    /// bar (GridSelectionControl, null when there is none) sets its yes/no columns.
    /// </summary>
    public class GridViewFilteredExport : XtraGridModified
    {
    }
}
