// Stand-in for the DevExpress WinForms suite (not served by any registry): the items of a map layer
// (a bubble: a marker of a size and shape at a place), kept as they are given.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraMap
{
    public enum MarkerType { Pentagon }

    public abstract class MapItem
    {
        public string ToolTipPattern { get; set; }
    }

    public class MapItemCollection : Collection<MapItem>
    {
    }

    public class MapBubble : MapItem
    {
        public GeoPoint Location { get; set; }
        public int Size { get; set; }
        public MarkerType MarkerType { get; set; }
        public Color Fill { get; set; }
        public Color Stroke { get; set; }
        public int StrokeWidth { get; set; }
    }
}
