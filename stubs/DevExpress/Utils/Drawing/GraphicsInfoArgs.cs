// Stand-in for the DevExpress WinForms suite (not served by any registry): what a painter draws
// on, handed to the methods that draw parts of a control.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsInfoArgs : ObjectInfoArgs
    {
        public GraphicsInfoArgs(GraphicsCache cache, Rectangle bounds)
        {
            Cache = cache;
            Bounds = bounds;
        }

        public Graphics Graphics => Cache.Graphics;
    }
}
