namespace QuaneVan
{
    using System.Drawing;

    /// <summary>
    /// A circle of the diagram: centre, radius and fill colour, in the 600 by 600 plot space.
    /// </summary>
    public class Circle
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float R { get; set; }

        public Color Color { get; set; }
    }

    /// <summary>
    /// The circle of one data source.
    /// </summary>
    public class DataCircle : Circle
    {
        public string DataSourceName { get; set; }
    }

    /// <summary>
    /// A label drawn at a point; an empty text means the label is not drawn.
    /// </summary>
    public class TextPoint
    {
        public float X { get; set; }

        public float Y { get; set; }

        public string Text { get; set; } = string.Empty;

        public Color Color { get; set; }
    }
}
