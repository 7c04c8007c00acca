/*
 * Zoom and pan controller for the Panel assigned to RoutedElement: the mouse wheel zooms in steps
 * of 0.2, a right-button drag pans, and the Slider both shows and sets the zoom. Zoom is held in a
 * ScaleTransform and pan in a TranslateTransform. SetZoomBoxValue and the slider's ValueChanged
 * handler update each other, so a block counter stops that loop. Magnifier calls are forwarded to
 * the Magnifier child, which InitializeMagnifierControl wires up.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PatternBuilder.Utils;

namespace PatternBuilder.WPFControls.RegEx
{
    /// <summary>
    /// Interaction logic for ZoomControl.xaml
    /// </summary>
    public partial class ZoomControl
    {

        #region Events

        /// <summary>
        /// Re-raised with the Magnifier's own sender and arguments whenever the Magnifier's
        /// activation changes.
        /// </summary>
        public event EventHandler MagnifierActivateChanged;

        public void InitializeMagnifierControl(System.Windows.Shapes.Rectangle magnifierRect, VisualBrush magnifierBrush, Canvas mainCanvas, ScrollViewer scroller, System.Windows.Shapes.Rectangle preview)
        {
            Magnifier.Source = mainCanvas;
            Magnifier.Scroll = scroller;
            Magnifier.PreviewRectangle = preview;
            Magnifier.MagnifierFill = magnifierRect;
            Magnifier.CurrentVisualBrush = magnifierBrush;
            Magnifier.ActivateChanged += MagnifierButtonOnActivateChanged;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The slider's bounds double as zoom limits: SetZoomBoxValue ignores any value outside
        /// them.
        /// </summary>
        public double MaxZoom
        {
            get { return Slider.Maximum; }
            set { Slider.Maximum = value; }
        }

        public double MinZoom
        {
            get { return Slider.Minimum; }
            set { Slider.Minimum = value; }
        }

        /// <summary>
        /// Value of the zoom (1 = 100%)
        /// </summary>
        public double Value
        {
            get { return Slider.Value; }
            // Setting this moves the slider, which runs ZoomSlider_ValueChanged and so rescales
            // the panel around its centre, unless a scale is already in progress.
            set { Slider.Value = value; }
        }

        public Panel RoutedElement
        {
            get { return _routedElement; }
            set
            {
                // Handlers are detached from the previous panel before the swap, so it no longer
                // drives this control; its transforms are left in place.
                if (_routedElement != null)
                {
                    _routedElement.PreviewMouseRightButtonDown -= RoutedElement_MouseRightButtonDown;
                    _routedElement.PreviewMouseRightButtonUp -= RoutedElement_MouseLeftButtonUp;
                    _routedElement.PreviewMouseWheel -= RoutedElementOnMouseWheel;
                    _routedElement.PreviewMouseMove -= RoutedElement_MouseMove;
                }

                _routedElement = value;
                if (_routedElement == null) return;

                // As a LayoutTransform, the scale changes the panel's measured size, so the
                // surrounding layout follows the zoom; the pan, as a RenderTransform, moves the
                // drawing without relayout.
                _routedElement.LayoutTransform = new TransformGroup() { Children = { _scaleTrans } };
                _routedElement.RenderTransform = _translateTrans;
                _routedElement.PreviewMouseMove += RoutedElement_MouseMove;
                _routedElement.PreviewMouseRightButtonDown += RoutedElement_MouseRightButtonDown;
                // A right-button release ends the pan through RoutedElement_MouseLeftButtonUp.
                _routedElement.PreviewMouseRightButtonUp += RoutedElement_MouseLeftButtonUp;
                _routedElement.PreviewMouseWheel += RoutedElementOnMouseWheel;
            }
        }

        public bool UserPreferences { get; set; } = false;

        public bool IsMagnifierActivated
        {
            get { return Magnifier.IsActivated; }
        }

        #endregion

        #region Private Properties

        private readonly TranslateTransform _translateTrans = new TranslateTransform();
        private readonly ScaleTransform _scaleTrans = new ScaleTransform();
        private Panel _routedElement;
        private bool _mouseLeftButtonDown;
        private Point _mouseClickDelta;
        /// <summary>
        /// Nesting counter: while it is above zero, zoom requests and slider changes are ignored.
        /// </summary>
        private int _scaleBlock;

        private void BlockScaleEvents()
        {
            _scaleBlock++;
        }

        private void UnblockScaleEvents()
        {
            // The count never drops below zero, so an unmatched unblock cannot leave a negative
            // count that later blocks would have to cancel.
            _scaleBlock = _scaleBlock < 1 ? 0 : _scaleBlock - 1;
        }

        private bool ScaleEventsIsBlocked()
        {
            return _scaleBlock > 0;
        }

        #endregion

        #region Public Methods
        public ZoomControl()
        {
            InitializeComponent();
        }
        public void HideMagnifier()
        {
            Magnifier.Visibility = Visibility.Hidden;
        }

        public void Scale(double mouseDelta)
        {
            // Only the wheel direction counts: from a scale of 1.0, any upward notch gives 1.2 and
            // any downward one gives 0.8, whatever the size of the delta.
            double delta = mouseDelta > 0 ? 0.2 : -0.2;

            var newZoom = _scaleTrans.ScaleX + delta;

            Point mp = Mouse.GetPosition(_routedElement);

            SetZoomBoxValue(newZoom, mp);
        }

        private void SetZoomBoxValue(double value, Point scalePoint)
        {
            SetZoomBoxValue(value, scalePoint, false);
        }

        private void SetZoomBoxValue(double value, Point scalePoint, bool animation)
        {
            // Out-of-range values are dropped, not clamped: with MaxZoom 3 and a scale of 2.9, a
            // wheel step to 3.1 leaves the zoom at 2.9.
            if (ScaleEventsIsBlocked() || value > MaxZoom || value < MinZoom) return;

            // Blocking first makes the Value assignment below, which fires the slider's
            // ValueChanged, return early instead of re-entering here.
            BlockScaleEvents();

            _scaleTrans.CenterX = scalePoint.X;
            _scaleTrans.CenterY = scalePoint.Y;

            if (animation == false)
            {
                _scaleTrans.ScaleX = value;
                _scaleTrans.ScaleY = value;
                Value = value;
            }
            else
            {
                // One 200 ms animation starting from the current scale drives ScaleX, ScaleY and
                // the slider together.
                DoubleAnimation animation1 = new DoubleAnimation(_scaleTrans.ScaleX, value, new Duration(new TimeSpan(0, 0, 0, 0, 200)));
                WpfHelper.Animate(_scaleTrans, ScaleTransform.ScaleXProperty, animation1);
                WpfHelper.Animate(_scaleTrans, ScaleTransform.ScaleYProperty, animation1);

                WpfHelper.Animate(Slider, RangeBase.ValueProperty, animation1);
                Slider.BeginAnimation(RangeBase.ValueProperty, animation1);
            }

            // Shows the slider value as a rounded percentage; for example, 1.2 shows as "120 %".
            ZoomText.Text = $"{Math.Round(Value * 100)} %";
            UnblockScaleEvents();
            Magnifier.UpdateZoom(Value);
        }

        private void SetTranslateTransformValue(double vectorX, double vectorY)
        {
            SetTranslateTransformValue(vectorX, vectorY, false);
        }

        private void SetTranslateTransformValue(double vectorX, double vectorY, bool animation)
        {
            if (animation == false)
            {
                // Dividing by the zoom converts the drag into the panel's unscaled coordinates: a
                // 100-unit drag at zoom 2 stores 50, which the scale turns back into 100.
                _translateTrans.X = vectorX / Value;
                _translateTrans.Y = vectorY / Value;

                AdornerLayer.GetAdornerLayer(_routedElement).Update();
            }
            else
            {
                var animationX = new DoubleAnimation(_translateTrans.X, vectorX / Value, new Duration(new TimeSpan(0, 0, 0, 0, 200)));
                var animationY = new DoubleAnimation(_translateTrans.Y, vectorY / Value, new Duration(new TimeSpan(0, 0, 0, 0, 200)));
                // Only the X animation refreshes the adorners; both animations share one duration
                // and start together, so one refresh per tick is enough.
                animationX.CurrentTimeInvalidated += Animation_CurrentTimeInvalidated;
                WpfHelper.Animate(_translateTrans, TranslateTransform.XProperty, animationX);
                WpfHelper.Animate(_translateTrans, TranslateTransform.YProperty, animationY);
            }
        }

        private void Animation_CurrentTimeInvalidated(object sender, EventArgs e)
        {
            AdornerLayer.GetAdornerLayer(_routedElement).Update();
        }

        private void center()
        {
            SetTranslateTransformValue(0, 0, true);
        }

        private void reset()
        {
            // The zoom centre is half the panel size shifted by half the pan: a width of 800 and a
            // pan X of 100 give x = 450.
            double x = (_routedElement.ActualWidth + _translateTrans.X) / 2;
            double y = (_routedElement.ActualHeight + _translateTrans.Y) / 2;
            SetZoomBoxValue(1.0, new Point(x, y), true);
        }
        #endregion

        #region Event Handlers

        private void RoutedElement_MouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseLeftButtonDown)
            {
                // Both points are measured against Slider, so delta is the movement since the
                // press plus the stored pan times the zoom.
                var delta = e.GetPosition(Slider) - _mouseClickDelta;
                SetTranslateTransformValue(delta.X, delta.Y);
            }
        }

        private void RoutedElementOnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            Scale(e.Delta);
        }

        private void RoutedElement_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _mouseLeftButtonDown = false;
            Mouse.OverrideCursor = null;
            Mouse.Capture(null);
        }

        private void RoutedElement_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right-button press starts panning; _mouseLeftButtonDown is the flag that MouseMove
            // checks.
            _mouseLeftButtonDown = true;
            Mouse.OverrideCursor = Cursors.Hand;
            _mouseClickDelta = e.GetPosition(Slider);
            // Subtracting the pan times the zoom makes the first move return that pan: a pan of 50
            // at zoom 2 subtracts 100, and after a 10-unit move the delta of 110 divided by 2
            // gives 55.
            _mouseClickDelta.X -= _translateTrans.X * Slider.Value;
            _mouseClickDelta.Y -= _translateTrans.Y * Slider.Value;
            // Capture keeps MouseMove and the button release arriving while the pointer is outside
            // the panel, until the release handler clears it.
            RoutedElement.CaptureMouse();
        }

        /// <summary>
        /// This is the handler to the slider's ValueChanged event.  It modifies
        /// the ScaleTransform to implement the zoom.
        /// </summary>
        private void ZoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            // Returns while SetZoomBoxValue is running, so its own slider update does not zoom a
            // second time.
            if (_routedElement == null || ScaleEventsIsBlocked()) return;

            double x = (_routedElement.ActualWidth + _translateTrans.X) / 2;
            double y = (_routedElement.ActualHeight + _translateTrans.Y) / 2;

            SetZoomBoxValue(e.NewValue, new Point(x, y));
        }

        private void MagnifierButtonOnActivateChanged(object sender, EventArgs eventArgs)
        {
            if (MagnifierActivateChanged != null)
            {
                MagnifierActivateChanged(sender, eventArgs);
            }
        }

        private void CenterZoomButton_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The pan animates back to zero and the zoom to 1.0; Handled stops any further
            // processing of the press.
            center();
            reset();
            e.Handled = true;
            UserPreferences = false;
        }

        private void AutoZoomButton_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UserPreferences = true;
        }
        #endregion

        #region Helper Methods

        public void UpdateZoom()
        {
            Magnifier.UpdateZoom(Value);
        }

        public void UncheckMagnifier()
        {
            Magnifier.MagnifierButton.IsChecked = false;
        }

        public void MagnifierMouseMove(object sender, MouseEventArgs e)
        {
            Magnifier.MouseMove(sender, e);
        }
        #endregion
    }
}
