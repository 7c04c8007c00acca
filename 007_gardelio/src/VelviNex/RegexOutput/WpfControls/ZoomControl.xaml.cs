/*
 * Adds zoom and pan to whichever panel is assigned to RoutedElement. Mouse-wheel steps and slider
 * changes scale the panel through a ScaleTransform in its layout transform. Right-button dragging
 * pans it through a TranslateTransform set as its render transform. The slider is both the zoom
 * readout and an input, so Scale raises a suspend counter while it writes the slider, and the
 * slider's handler ignores changes made then. After every zoom the magnifier, which
 * InitializeMagnifierControl supplies with its canvas, scroller, preview and brush, is told the
 * new level.
 */
using VelviNex.RegexOutput.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace VelviNex.RegexOutput.WpfControls {
    public partial class ZoomControl {
        private Panel _routedElement;
        private readonly TranslateTransform _translateTransform = new TranslateTransform();
        private readonly ScaleTransform _scaleTransform = new ScaleTransform();
        private bool _translateTransforming;
        private Point _startPoint;
        public event EventHandler MagnifierActivateChanged;
        /// <summary>
        /// Nesting count of SuspendZoom calls; zoom requests are refused while it is above zero.
        /// </summary>
        private int _zoomSuspended;
        /// <summary>
        /// Zoom change per wheel notch, whatever the size of the wheel delta.
        /// </summary>
        private const double MinZoomStep = 0.2;
        /// <summary>
        /// Length in milliseconds of the animated zoom and pan.
        /// </summary>
        private const double AnimationTime = 200.0;

        public ZoomControl() {
            InitializeComponent();
        }

        public void InitializeMagnifierControl(Rectangle magnifierRect, 
                                               VisualBrush magnifierBrush, 
                                               Canvas mainCanvas, 
                                               ScrollViewer scroller, 
                                               Rectangle preview) {
            MagnifierControl.Source = mainCanvas;
            MagnifierControl.Scroll = scroller;
            MagnifierControl.PreviewRectangle = preview;
            MagnifierControl.MagnifierFill = magnifierRect;
            MagnifierControl.CurrentVisualBrush = magnifierBrush;
            // Activation changes are relayed to listeners of MagnifierActivateChanged.
            MagnifierControl.ActivateChanged += MagnifierControl_ActivateChanged;
        }

        public double MaxZoom {
            get { return ZoomSlider.Maximum; }
            set { ZoomSlider.Maximum = value; }
        }

        public double MinZoom {
            get { return ZoomSlider.Minimum; }
            set { ZoomSlider.Minimum = value; }
        }

        public double Value {
            get { return ZoomSlider.Value; }
            set { ZoomSlider.Value = value; }
        }

        public Panel RoutedElement {
            get { return _routedElement; }
            // Moves the mouse handlers from the previous panel to the new one; null just detaches
            // them. The new panel gets a fresh layout transform group around the shared scale
            // transform, so the current zoom level carries over.
            set {
                if (_routedElement != null) {
                    _routedElement.PreviewMouseRightButtonDown -= RoutedElementPreviewMouseRightButtonDown;
                    _routedElement.PreviewMouseRightButtonUp -= RoutedElementPreviewMouseRightButtonUp;
                    _routedElement.PreviewMouseWheel -= RoutedElementPreviewMouseWheel;
                    _routedElement.PreviewMouseMove -= RoutedElementPreviewMouseMove;
                }

                _routedElement = value;

                if (_routedElement == null) return;

                _routedElement.LayoutTransform = new TransformGroup {
                    Children = { _scaleTransform }
                };
                // Layout ignores offsets, so the panning translation is applied at render time.
                _routedElement.RenderTransform = _translateTransform;

                _routedElement.PreviewMouseMove += RoutedElementPreviewMouseMove;
                _routedElement.PreviewMouseRightButtonDown += RoutedElementPreviewMouseRightButtonDown;
                _routedElement.PreviewMouseRightButtonUp += RoutedElementPreviewMouseRightButtonUp;
                _routedElement.PreviewMouseWheel += RoutedElementPreviewMouseWheel;
            }
        }
        public bool UserPreferences { get; set; }

        public bool IsMagnifierActivated {
            get { return MagnifierControl.IsActivated; }
        }

        private void SuspendZoom() {
            _zoomSuspended++;
        }

        private void ResumeZoom() {
            // Clamped at zero so an unmatched resume can't drive the count negative, which would
            // let a later SuspendZoom leave zoom unsuspended.
            _zoomSuspended = _zoomSuspended < 1 ? 0 : _zoomSuspended - 1;
        }

        private bool IsZoomSuspended {
            get { return _zoomSuspended > 0; }
        }

        public void HideMagnifier(){
            // Hidden rather than Collapsed, so the magnifier keeps its layout space.
            MagnifierControl.Visibility = Visibility.Hidden;
        }

        public void Scale(double mouseDelta) {
            // Only the sign of the delta matters: at ScaleX 1.0 a forward notch asks for 1.2. A
            // step landing outside MinZoom to MaxZoom is refused, so with MaxZoom 2.0 and ScaleX
            // 1.9 the request for 2.1 does nothing.
            var step = mouseDelta > 0 ? MinZoomStep : -MinZoomStep;
            var scale = _scaleTransform.ScaleX + step;
            var center = Mouse.GetPosition(_routedElement);
            Scale(scale, center);
        }

        private void Scale(double scale, Point center) {
            Scale(scale, center, false);
        }

        private void Scale(double scale, Point center, bool animate) {
            // The center is the point kept fixed on screen while the scale changes: the mouse
            // position for the wheel, the shifted panel middle for the slider and the reset.
            if (IsZoomSuspended || scale > MaxZoom || scale < MinZoom) return;
            
            SuspendZoom();
            _scaleTransform.CenterX = center.X;
            _scaleTransform.CenterY = center.Y;

            // Writing Value moves the slider, whose ValueChanged handler sees the zoom suspended
            // and returns instead of scaling again.
            if (!animate) {
                _scaleTransform.ScaleX = scale;
                _scaleTransform.ScaleY = scale;
                Value = scale;
            }
            else {
                // One animation starting from the current ScaleX drives both axes and the slider
                // together.
                var animation = new DoubleAnimation(
                    _scaleTransform.ScaleX, scale,
                    new Duration(TimeSpan.FromMilliseconds(AnimationTime)));
                WpfHelper.Animate(_scaleTransform, ScaleTransform.ScaleXProperty, animation);
                WpfHelper.Animate(_scaleTransform, ScaleTransform.ScaleYProperty, animation);
                WpfHelper.Animate(ZoomSlider, RangeBase.ValueProperty, animation);
                ZoomSlider.BeginAnimation(RangeBase.ValueProperty, animation);
            }
            ZoomIndicatorBlock.Text = string.Format("{0}%", Math.Round(Value * 100));
            ResumeZoom();
            MagnifierControl.UpdateZoom(Value);
        }

        private void Translate(double offsetX, double offsetY) {
            Translate(offsetX, offsetY, false);
        }

        private void Translate(double offsetX, double offsetY, bool animate) {
            // Offsets arrive in slider coordinates, but the translation sits inside the scaling,
            // so it is divided by the zoom. Dragging 100 px at zoom 2.0 stores X = 50, which shows
            // as 100 px on screen.
            if (!animate) {
                _translateTransform.X = offsetX / Value;
                _translateTransform.Y = offsetY / Value;
                // Adorners are redrawn so they follow the panned content.
                AdornerLayer.GetAdornerLayer(_routedElement).Update();
                return;
            }

            var animationX = new DoubleAnimation(
                _translateTransform.X, offsetX / Value,
                new Duration(TimeSpan.FromMilliseconds(AnimationTime)));
            var animationY = new DoubleAnimation(
                _translateTransform.Y, offsetY / Value,
                new Duration(TimeSpan.FromMilliseconds(AnimationTime)));
            // Adorners are refreshed on each tick of the X animation; the Y animation runs for the
            // same time.
            animationX.CurrentTimeInvalidated += AnimationXCurrentTimeInvalidated;

            WpfHelper.Animate(_translateTransform, TranslateTransform.XProperty, animationX);
            WpfHelper.Animate(_translateTransform, TranslateTransform.YProperty, animationY);
        }

        private void AnimationXCurrentTimeInvalidated(object sender, EventArgs e) {
            AdornerLayer.GetAdornerLayer(_routedElement).Update();
        }

        private void ResetTranslation() {
            Translate(0, 0, true);
        }
    
        private void ResetZooming() {
          // Centers the reset on the middle of the panel shifted by the pan, e.g. width 800 with X
          // 100 gives 450.
          var x = (_routedElement.ActualWidth + _translateTransform.X) / 2;
          var y = (_routedElement.ActualHeight + _translateTransform.Y) / 2;
          Scale(1.0, new Point(x, y), true);
        }

        #region Event Handlers

        private void RoutedElementPreviewMouseMove(object sender, MouseEventArgs e) {
            if (_translateTransforming) {
                // Positions are taken relative to the slider, not the panel whose transform is
                // being changed.
                var pos = e.GetPosition(ZoomSlider);
                var diff = pos - _startPoint;
                Translate(diff.X, diff.Y);
            }
        }

        private void RoutedElementPreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            Scale(e.Delta);
        }

        private void RoutedElementPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e) {
            // Ends the drag and releases the cursor override and mouse capture set on button down.
            _translateTransforming = false;
            Mouse.OverrideCursor = null;
            Mouse.Capture(null);
        }

        private void RoutedElementPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            _translateTransforming = true;
            Mouse.OverrideCursor = Cursors.Hand;
            // The current pan, converted back to screen units, is subtracted so the drag continues
            // from it: with X 50 at zoom 2.0, pressing at 300 gives a start of 200, and moving to
            // 340 yields a diff of 140, so X becomes 70.
            _startPoint = e.GetPosition(ZoomSlider);
            _startPoint.X -= _translateTransform.X * ZoomSlider.Value;
            _startPoint.Y -= _translateTransform.Y * ZoomSlider.Value;
            // Capture keeps moves and the release reaching this panel when the pointer leaves it.
            _routedElement.CaptureMouse();
        }

        private void ZoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            // Ignores slider changes before a panel is assigned and those made while Scale is
            // running.
            if (_routedElement == null || IsZoomSuspended) return;
            var x = (_routedElement.ActualWidth + _translateTransform.X) / 2;
            var y = (_routedElement.ActualHeight + _translateTransform.Y) / 2;
            Scale(e.NewValue, new Point(x, y));
        }

        private void MagnifierControl_ActivateChanged(object sender, EventArgs e) {
            // The magnifier, not this control, is passed on as sender.
            if (MagnifierActivateChanged != null) {
                MagnifierActivateChanged(sender, e);
            }
        }

        private void MenuCentreButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Animates the pan back to the origin and the zoom back to 1.0, marks the click
            // handled, and clears UserPreferences, which a press on the slider sets.
            ResetTranslation();
            ResetZooming();
            e.Handled = true;
            UserPreferences = false;
        }
        private void ZoomSlider_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UserPreferences = true;
        }
        #endregion
    
        public void UpdateZoom() 
        {
            // Sends the current slider value to the magnifier without changing the zoom.
            MagnifierControl.UpdateZoom(Value);
        }

        public void UncheckMagnifier() 
        {
            // Unchecking the magnifier button is left to the magnifier control to act on.
            MagnifierControl.MagnifierButton.IsChecked = false;
        }

        public void MagnifierMouseMove(object sender, MouseEventArgs e) 
        {
            // Lets the hosting view feed its mouse moves to the magnifier.
            MagnifierControl.MouseMove(sender,e);
        }
    }
}
