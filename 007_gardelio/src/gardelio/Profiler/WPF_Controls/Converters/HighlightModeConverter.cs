using gardelio.Profiler.WPF_Controls.Entities;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace gardelio.Profiler.WPF_Controls.Converters
{
    /// <summary>
    /// Converter for changing the background of a grid row to highlight invalid rows
    /// </summary>
    class HighlightModeConverter : IValueConverter
    {
        /// <summary>
        /// Converts the provided GridRowHighlightMode into a background brush to color the row
        /// </summary>
        /// <param name="value">The GridRowHighlightMode of the row</param>
        /// <param name="targetType">NOT USED</param>
        /// <param name="parameter">NOT USED</param>
        /// <param name="culture">NOT USED</param>
        /// <returns>A brush representing the GridRowHighlightMode</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a GridRowHighlightMode, including null, gets a transparent
            // brush, so the row keeps its normal background instead of failing the binding.
            if (value is GridRowHighlightMode)
            {
                switch ((GridRowHighlightMode)value)
                {
                    // The four highlight colours share an opacity of 0.4 so the row content stays
                    // readable through the tint.
                    case GridRowHighlightMode.Valid:
                        return new SolidColorBrush(System.Windows.Media.Colors.SteelBlue) { Opacity = 0.4 };
                    case GridRowHighlightMode.Invalid:
                        return new SolidColorBrush(System.Windows.Media.Colors.IndianRed) { Opacity = 0.4 };
                    case GridRowHighlightMode.Empty:
                        return new SolidColorBrush(System.Windows.Media.Colors.DimGray) { Opacity = 0.4 };
                    case GridRowHighlightMode.Filtered:
                        return new SolidColorBrush(System.Windows.Media.Colors.LightGreen) { Opacity = 0.4 };
                    // None and any enum value not listed here fall back to transparent, so a newly
                    // added mode shows no highlight until it is given its own colour.
                    case GridRowHighlightMode.None:
                    default:
                        return new SolidColorBrush(System.Windows.Media.Colors.Transparent);
                }
            }
            else
            {
                return new SolidColorBrush(System.Windows.Media.Colors.Transparent);
            }
        }

        /// <summary>
        /// Not Used
        /// </summary>
        /// <param name="value">NOT USED</param>
        /// <param name="targetType">NOT USED</param>
        /// <param name="parameter">NOT USED</param>
        /// <param name="culture">NOT USED</param>
        /// <returns>NOT USED</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
