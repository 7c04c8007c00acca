// Stand-in for the DevExpress WinForms suite (not served by any registry): how a tile places and
// scales the image and text of its elements.
namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment { Default, MiddleCenter }

    /// <summary>ZoomInside shrinks or grows the image to fit, keeping its proportions.</summary>
    public enum TileItemImageScaleMode { Default, ZoomInside }
}
