// Stand-in for the DevExpress WinForms suite (not served by any registry): a map that shows its
// layers around a centre at a zoom level. It draws the bubbles of the layers whose items it is
// given (MapItemStorage) and its size legends; layers read from shapefiles are kept, not drawn.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraMap
{
    public class LayerCollection : Collection<LayerBase>
    {
    }

    public class MapLegendCollection : Collection<MapLegendBase>
    {
    }

    public class MapControl : Control
    {
        private GeoPoint _centerPoint = new GeoPoint(0, 0);
        private double _zoomLevel = 1;

        public MapControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public LayerCollection Layers { get; } = new LayerCollection();

        public MapLegendCollection Legends { get; } = new MapLegendCollection();

        public GeoPoint CenterPoint
        {
            get => _centerPoint;
            set
            {
                _centerPoint = value;
                Invalidate();
            }
        }

        public double ZoomLevel
        {
            get => _zoomLevel;
            set
            {
                _zoomLevel = value;
                Invalidate();
            }
        }

        /// <summary>Where a place is drawn: 256 pixels for the whole earth at zoom 0, doubled at each zoom level.</summary>
        private PointF GeoToScreen(GeoPoint point)
        {
            var pixelsPerDegree = 256 * Math.Pow(2, ZoomLevel) / 360;
            return new PointF((float)(Width / 2.0 + (point.Longitude - CenterPoint.Longitude) * pixelsPerDegree),
                (float)(Height / 2.0 - (point.Latitude - CenterPoint.Latitude) * pixelsPerDegree));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var layer in Layers)
            {
                if (!(layer is VectorItemsLayer vectorLayer) || !(vectorLayer.Data is MapItemStorage storage))
                    continue;
                foreach (var bubble in storage.Items.OfType<MapBubble>())
                {
                    var center = GeoToScreen(bubble.Location);
                    var bounds = new RectangleF(center.X - bubble.Size / 2f, center.Y - bubble.Size / 2f, bubble.Size, bubble.Size);
                    using (var fill = new SolidBrush(bubble.Fill))
                        e.Graphics.FillEllipse(fill, bounds);
                    using (var stroke = new Pen(bubble.Stroke, Math.Max(1, bubble.StrokeWidth)))
                        e.Graphics.DrawEllipse(stroke, bounds);
                }
            }

            var top = 4f;
            foreach (var legend in Legends)
            {
                using (var header = new SolidBrush(legend.HeaderStyle.TextColor))
                    e.Graphics.DrawString(legend.Header ?? string.Empty, legend.HeaderStyle.Font ?? Font, header, 4, top);
                top += (legend.HeaderStyle.Font ?? Font).Height + 2;
                if (!(legend is SizeLegend sizeLegend))
                    continue;
                foreach (var item in sizeLegend.CustomItems)
                {
                    using (var pen = new Pen(legend.ItemStyle.TextColor))
                        e.Graphics.DrawEllipse(pen, 4, top, item.MarkerSize, item.MarkerSize);
                    using (var text = new SolidBrush(legend.ItemStyle.TextColor))
                        e.Graphics.DrawString(item.Text, legend.ItemStyle.Font ?? Font, text, 40, top);
                    top += Math.Max(item.MarkerSize, (legend.ItemStyle.Font ?? Font).Height) + 2;
                }
            }
        }
    }
}
