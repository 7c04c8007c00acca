/*
 * Chooses a grid header template for each column. The item's string form is treated as the column
 * name, and the chart template is returned only when ChartDataProvider has data for that column.
 */
using gardelio.DataProfileGUI.WPF_Controls.Entities;
using System.Windows;
using System.Windows.Controls;

namespace gardelio.DataProfileGUI.WPF_Controls.Selectors
{
    internal class GridHeaderTemplateSelector : DataTemplateSelector
    {             
        public DataTemplate DefaultTemplate { get; set; }

        public DataTemplate BlankDataTemplate { get; set; }

        public ChartDataProvider ChartDataProvider { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var key = item != null ? item.ToString() : null;
            
            if (string.IsNullOrEmpty(key))
            {
                return BlankDataTemplate;
            }
            
            // A column missing from either chart dictionary, or with empty data, falls back to the
            // blank template, as does a null or empty key.
            if (ChartDataProvider.IsChartDataReady(key))
            {
                return DefaultTemplate;
            }
            else
            {
                return BlankDataTemplate;                
            }            
        }
    }
}
