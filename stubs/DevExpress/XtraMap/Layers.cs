// Stand-in for the DevExpress WinForms suite (not served by any registry): map layers and the data
// they take their items from (a shapefile named by its address, or items kept in a storage), kept as
// they are given.
using System;
using System.Drawing;

namespace DevExpress.XtraMap
{
    public abstract class LayerBase
    {
        public string Name { get; set; }
    }

    /// <summary>Where a layer's items come from.</summary>
    public abstract class MapDataAdapterBase
    {
    }

    /// <summary>Items read from a shapefile (.shp) at an address.</summary>
    public class ShapefileDataAdapter : MapDataAdapterBase
    {
        public Uri FileUri { get; set; }
    }

    /// <summary>Items the program makes itself.</summary>
    public class MapItemStorage : MapDataAdapterBase
    {
        public MapItemCollection Items { get; } = new MapItemCollection();
    }

    public class MapItemStyle
    {
        public Color Fill { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>A layer of shapes and markers; the patterns name item attributes in braces, such as "{NAME}".</summary>
    public class VectorItemsLayer : LayerBase
    {
        public MapDataAdapterBase Data { get; set; }
        public MapItemStyle ItemStyle { get; } = new MapItemStyle();
        public string ShapeTitlesPattern { get; set; }
        public string ToolTipPattern { get; set; }
    }
}
