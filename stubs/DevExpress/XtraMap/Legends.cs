// Stand-in for the DevExpress WinForms suite (not served by any registry): a map legend that lists
// marker sizes with their texts, and the text styles of its parts, kept as they are given.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraMap
{
    public enum SizeLegendType { Inline }

    public abstract class MapLegendBase
    {
        public string Header { get; set; }
        public TextElementStyle HeaderStyle { get; } = new TextElementStyle();
        public TextElementStyle DescriptionStyle { get; } = new TextElementStyle();
        public TextElementStyle ItemStyle { get; } = new TextElementStyle();
    }

    public class TextElementStyle
    {
        public Font Font { get; set; }
        public Color TextColor { get; set; }
    }

    public class SizeLegendItem
    {
        public Color Color { get; set; }
        public int MarkerSize { get; set; }
        public string Text { get; set; }
    }

    public class SizeLegendItemCollection : Collection<SizeLegendItem>
    {
        public void AddRange(IEnumerable<SizeLegendItem> items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class SizeLegend : MapLegendBase
    {
        public SizeLegendType Type { get; set; }
        public SizeLegendItemCollection CustomItems { get; } = new SizeLegendItemCollection();
    }
}
