using System.Windows;
using System.Windows.Controls;

namespace VelviNex.RegexOutput.WpfControls {
    public class ScrollableCanvas : Canvas {

        static ScrollableCanvas() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollableCanvas), new FrameworkPropertyMetadata(typeof(ScrollableCanvas)));
        }

        /// <summary>
        /// Canvas alone reports a zero desired size, so an enclosing ScrollViewer would never
        /// scroll. This returns the extent of the children instead.
        /// </summary>
        protected override Size MeasureOverride(Size constraint) {
            // calculate the desired Width and Height based on all of the children that have been added
            var desiredHeight = 0.0;
            var desiredWidth = 0.0;

            foreach (var child in Children) {
                var location = -1.0;
                var locationY = -1.0;
                var workspaceRegEx = child as WorkspaceRegExItem;
                if (workspaceRegEx != null) {
                    location = workspaceRegEx.Location.X;
                    locationY = workspaceRegEx.Location.Y;
                }

                var childControl = child as FrameworkElement;
                if (childControl != null) {
                    childControl.Measure(constraint);
                    // A WorkspaceRegExItem's positive Location wins over Canvas.Top/Left. A zero
                    // or negative Location falls back to the attached properties.
                    desiredHeight = System.Math.Max(desiredHeight, (locationY > 0.0 ? locationY : (double.IsNaN(GetTop(childControl)) ? 0.0 : GetTop(childControl))) + childControl.DesiredSize.Height);
                    desiredWidth = System.Math.Max(desiredWidth, (location > 0.0 ? location : (double.IsNaN(GetLeft(childControl)) ? 0.0 : GetLeft(childControl))) + childControl.DesiredSize.Width);
                }
            }

            // GetTop/GetLeft return NaN for an unplaced child, which is counted at 0 above. Any
            // size that is still NaN or infinite falls back to 0.
            if (double.IsNaN(desiredHeight) || double.IsInfinity(desiredHeight)) {
                desiredHeight = 0;
            }

            if (double.IsNaN(desiredWidth) || double.IsInfinity(desiredWidth)) {
                desiredWidth = 0;
            }

            // Adds a 10-unit margin. A child at Left 100 with width 50 gives a width of 160.
            return new Size(desiredWidth + 10, desiredHeight + 10);

        }
    }
}
