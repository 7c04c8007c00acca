/*
 * Adorner that draws a selection frame over its element: a green rectangle with a pen 2 units wide
 * and a small circle of radius 2 on each corner.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PatternBuilder.WPFControls.RegEx
{
    public class SelectionAdorner : Adorner
    {
        public SelectionAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The frame starts at the adorner's own origin and takes its DesiredSize, so it
            // follows the measured size rather than any placement offset.
            Rect rect = new Rect(DesiredSize);

            Pen pen = new Pen(new SolidColorBrush(Colors.Green),
           2);
            double radius = 2;

            drawingContext.DrawRectangle(Brushes.Transparent, pen, rect);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, rect.TopLeft, radius, radius);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, rect.TopRight, radius, radius);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, rect.BottomLeft, radius, radius);
            drawingContext.DrawEllipse(Brushes.Transparent, pen, rect.BottomRight, radius, radius);
        }
    }


}
