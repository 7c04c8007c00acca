/*
 * Canvas that reports a desired size covering all its children, which a plain Canvas does not, so
 * an enclosing ScrollViewer sees the full extent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PatternBuilder.WPFControls.RegEx;

namespace PatternBuilder.WPFControls
{
    public class ScrollableCanvas : Canvas
    {
        static ScrollableCanvas()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollableCanvas), new FrameworkPropertyMetadata(typeof(ScrollableCanvas)));
        }
        public ScrollableCanvas()
        {
        }

        protected override Size MeasureOverride(Size constraint)
        {
            double bottom = 0, right = 0;
            foreach (UIElement element in this.Children)
            {
                // -1 marks "no Location"; only a WorkspaceRegExItem supplies one.
                double left = -1, top = -1;
                if (element is WorkspaceRegExItem) {
                    var item = element as WorkspaceRegExItem;
                    left = item.Location.X;
                    top = item.Location.Y;
                }

                var child = element as FrameworkElement;
                if (child != null)
                {

                    child.Measure(constraint);
                    // A positive Location wins; otherwise Canvas.Top is used, or 0 when it is
                    // unset (NaN). For example, Location.Y 50 and a height of 30 give a bottom of
                    // 80, while Location.Y 0 falls back to Canvas.Top.
                    bottom = Math.Max(bottom, (top > 0 ? top : (double.IsNaN(GetTop(child)) ? 0 : GetTop(child))) + child.DesiredSize.Height);
                    right = Math.Max(right, (left > 0 ? left : (double.IsNaN(GetLeft(child)) ? 0 : GetLeft(child))) + child.DesiredSize.Width);
                }
            }

            // A non-finite extent would otherwise leak into the returned size.
            if (double.IsNaN(bottom) || double.IsInfinity(bottom))
                bottom = 0;
            if (double.IsNaN(right) || double.IsInfinity(right))
                right = 0;
            // Adds a 10-unit margin to both extents, so an empty canvas measures 10 by 10.
            return new Size(right + 10, bottom + 10);
        }
    }
}
