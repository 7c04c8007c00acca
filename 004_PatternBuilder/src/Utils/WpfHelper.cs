using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace PatternBuilder.Utils
{
    /// <summary>
    /// Animations of the WPF workspace (the same helper as the main program's regex output
    /// workspace has; this library cannot reference the main program).
    /// </summary>
    public static class WpfHelper
    {
        /// <summary>
        /// Runs a one-shot animation, then keeps its final value as a plain local value.
        /// </summary>
        public static void Animate(IAnimatable element, DependencyProperty property, AnimationTimeline animation)
        {
            var dependencyObject = element as DependencyObject;
            if (dependencyObject == null)
                throw new ArgumentException("element must be of type DependencyObject");

            EventHandler handler = null;
            handler = (sender, e) =>
                      {
                          // Read before the animation is removed, while the property still shows
                          // the animated end value.
                          var completedValue = dependencyObject.GetValue(property);
                          // Removing the animation lets the property be set again; otherwise the
                          // animation would keep overriding it.
                          element.BeginAnimation(property, null);
                          dependencyObject.SetValue(property, completedValue);
                          // Unhooks itself so the animation object can be reused without handlers
                          // piling up.
                          animation.Completed -= handler;
                      };

            animation.Completed += handler;
            element.BeginAnimation(property, animation);
        } 
    }
}
