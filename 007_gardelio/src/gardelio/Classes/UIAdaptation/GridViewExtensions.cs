using DevExpress.XtraGrid.Views.Grid;
using gardelio.XtraGridHelper;

namespace gardelio.Classes.UIAdaptation
{
    /// <summary>The grid helpers of MiscRoutines as extension methods of a view.</summary>
    public static class GridViewExtensions
    {
        public static void DisplayRowsCountInFooter(this GridView view)
        {
            MiscRoutines.DisplayRowsCountInFooter(view);
        }

        public static void MakeSingleColumnReadOnly(this GridView view, int columnIndex)
        {
            MiscRoutines.MakeSingleColumnReadOnly(view, columnIndex);
        }

        public static void MakeSingleColumnReadOnlyWithoutTextSelection(this GridView view, int columnIndex)
        {
            MiscRoutines.MakeSingleColumnReadOnlyWithoutTextSelection(view, columnIndex);
        }
    }
}
