// Stand-in for the DevExpress WinForms suite (not served by any registry): the suite's library of
// stock images, looked up by path. The library itself is not available here.
using System.Drawing;

namespace DevExpress.Images
{
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        /// <summary>The stock image at a path; the stand-in has no stock images, so null.</summary>
        public Image GetImage(string path) => null;
    }
}
