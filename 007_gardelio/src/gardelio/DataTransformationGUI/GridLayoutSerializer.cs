using System.IO;
using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.DataTransformationGUI
{
    /// <summary>Writes a grid view's layout (its columns' places, widths, sorting and grouping) to a stream.</summary>
    public static class GridLayoutSerializer
    {
        public static void SaveLayout(GridView view, Stream stream)
        {
            view.SaveLayoutToStream(stream);
        }
    }
}
