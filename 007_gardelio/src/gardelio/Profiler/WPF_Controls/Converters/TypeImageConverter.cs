/*
 * Picks an image binding for a TypeStatsUnit by matching its ColumnType, case-insensitively,
 * against each binding's Types list, or against its Category when Types is null. It returns null
 * unless the value is a TypeStatsUnit and the parameter is a TypeImageBinding array.
 */
using gardelio.Profiler.WPF_Controls.Entities;
using gardelio.Profiler.WPF_Controls.Entities.StatsUnits;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace gardelio.Profiler.WPF_Controls.Converters
{
    class TypeImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var typeChartStats = value as TypeStatsUnit;
            if (typeChartStats == null)
            {
                return null;
            }

            var bindings = parameter as TypeImageBinding[];
            if (bindings != null)
            {
                // The earliest matching binding in array order wins.
                var imageBinding = bindings.FirstOrDefault(b => b.Types == null
                    ? b.Category.Equals(typeChartStats.ColumnType, StringComparison.CurrentCultureIgnoreCase)
                    : b.Types.Contains(typeChartStats.ColumnType, StringComparer.CurrentCultureIgnoreCase));
                if (imageBinding == null)
                {
                    // With no match, the first array entry is the fallback.
                    return bindings[0];
                }

                return imageBinding;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
