using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PatternBuilder.WPFControls.RegEx
{
    /// <summary>
    /// The magnifier of the zoom bar: a toggle button that, while pressed, shows the part of the
    /// workspace canvas around the mouse enlarged in MagnifierFill (through CurrentVisualBrush)
    /// and marks that part on the canvas with PreviewRectangle. The enlarged part gets smaller as
    /// the workspace zoom grows, so the magnifier always enlarges twice over what is shown.
    /// </summary>
    public class Magnifier : UserControl
    {
        private const double Magnification = 2.0;

        private double zoom = 1.0;

        public Magnifier()
        {
            MagnifierButton = new ToggleButton { Content = "\U0001F50D", ToolTip = "Magnifier", Padding = new Thickness(4, 0, 4, 0) };
            MagnifierButton.Checked += (sender, e) => OnActivateChanged();
            MagnifierButton.Unchecked += (sender, e) => OnActivateChanged();
            Content = MagnifierButton;
        }

        /// <summary>
        /// Raised when the magnifier is switched on or off.
        /// </summary>
        public event EventHandler ActivateChanged;

        public ToggleButton MagnifierButton { get; private set; }

        public Canvas Source { get; set; }

        public ScrollViewer Scroll { get; set; }

        public Rectangle PreviewRectangle { get; set; }

        public Rectangle MagnifierFill { get; set; }

        public VisualBrush CurrentVisualBrush { get; set; }

        public bool IsActivated
        {
            get { return MagnifierButton.IsChecked == true; }
        }

        public void UpdateZoom(double value)
        {
            zoom = value > 0 ? value : 1.0;
        }

        /// <summary>
        /// Follows the mouse over the workspace (called by the zoom control for the canvas's own
        /// mouse moves).
        /// </summary>
        public new void MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsActivated || Source == null || MagnifierFill == null || CurrentVisualBrush == null)
            {
                return;
            }

            Point position = e.GetPosition(Source);
            double width = MagnifierFill.ActualWidth / (Magnification * zoom);
            double height = MagnifierFill.ActualHeight / (Magnification * zoom);
            var viewbox = new Rect(position.X - width / 2, position.Y - height / 2, width, height);
            CurrentVisualBrush.Visual = Source;
            CurrentVisualBrush.ViewboxUnits = BrushMappingMode.Absolute;
            CurrentVisualBrush.Viewbox = viewbox;
            MagnifierFill.Fill = CurrentVisualBrush;
            if (PreviewRectangle != null)
            {
                PreviewRectangle.Width = width;
                PreviewRectangle.Height = height;
                Canvas.SetLeft(PreviewRectangle, viewbox.X);
                Canvas.SetTop(PreviewRectangle, viewbox.Y);
            }
        }

        private void OnActivateChanged()
        {
            Visibility previewVisibility = IsActivated ? Visibility.Visible : Visibility.Hidden;
            if (PreviewRectangle != null)
            {
                PreviewRectangle.Visibility = previewVisibility;
            }

            if (MagnifierFill != null)
            {
                MagnifierFill.Visibility = previewVisibility;
            }

            ActivateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
