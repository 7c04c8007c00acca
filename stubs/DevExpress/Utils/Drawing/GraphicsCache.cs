// Stand-in for the DevExpress WinForms suite (not served by any registry): painting helpers handed
// to custom-draw handlers: a Graphics with brushes kept until it is disposed, painters of small
// elements and the elements a header is drawn from.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        private readonly List<Brush> _brushes = new List<Brush>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        /// <summary>A brush running from one colour to the other over the rectangle; it lives as long as the cache.</summary>
        public Brush GetGradientBrush(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode)
        {
            Brush brush = rect.Width <= 0 || rect.Height <= 0 || startColor == endColor || endColor.IsEmpty
                ? new SolidBrush(startColor)
                : (Brush)new LinearGradientBrush(rect, startColor, endColor, mode);
            _brushes.Add(brush);
            return brush;
        }

        public void FillRectangle(Color color, Rectangle rect)
        {
            using (var brush = new SolidBrush(color))
                Graphics.FillRectangle(brush, rect);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        public void Dispose()
        {
            foreach (var brush in _brushes)
                brush.Dispose();
            _brushes.Clear();
        }
    }

    /// <summary>What a painter draws: where, and on which cache.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
    }

    /// <summary>Draws one kind of element.</summary>
    public abstract class ObjectPainter
    {
        public abstract void DrawObject(ObjectInfoArgs e);

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            e.Cache = cache;
            painter.DrawObject(e);
        }
    }

    /// <summary>An element with the painter that draws it.</summary>
    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter elementPainter, ObjectInfoArgs elementInfo)
        {
            ElementPainter = elementPainter;
            ElementInfo = elementInfo;
        }

        public ObjectPainter ElementPainter { get; }
        public ObjectInfoArgs ElementInfo { get; }

        /// <summary>Whether the element is drawn.</summary>
        public bool Visible { get; set; } = true;
    }

    public class DrawElementInfoCollection : Collection<DrawElementInfo>
    {
    }

    /// <summary>A column header: its caption, where the caption goes and the glyphs drawn on it (the stand-in adds none).</summary>
    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
        public DrawElementInfoCollection InnerElements { get; } = new DrawElementInfoCollection();
    }
}
