// Stand-in for the DevExpress WinForms suite (not served by any registry): a list of images that
// editors pick from by index, and the display format of a grid column.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection : Component
    {
        internal List<Image> Images { get; } = new List<Image>();

        public void AddImage(Image image)
        {
            Images.Add(image);
        }

        /// <summary>The image at an index, or null when the index is out of range.</summary>
        internal Image GetImage(int index) => index >= 0 && index < Images.Count ? Images[index] : null;
    }

    public enum FormatType { None, DateTime }

    /// <summary>How values are turned into text: with FormatType set, FormatString formats each value.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }
}
