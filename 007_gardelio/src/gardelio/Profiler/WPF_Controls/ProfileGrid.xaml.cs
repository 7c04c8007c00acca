using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using gardelio.DataProfileGUI.WPF_Controls.Entities;
using gardelio.DataProfileGUI.WPF_Controls.Selectors;
using gardelio.Profiler.WPF_Controls.Entities;

namespace gardelio.Profiler.WPF_Controls
{
    /// <summary>
    /// A table's data in a grid whose column headers show the profile of each column (its type
    /// and a bar per most frequent value) once a profile is assigned.
    /// </summary>
    public partial class ProfileGrid : UserControl, IProfileGrid
    {
        private readonly ChartDataProvider _chartDataProvider = new ChartDataProvider();
        private object _dataSource;

        public ProfileGrid()
        {
            InitializeComponent();
            var selector = new GridHeaderTemplateSelector
            {
                ChartDataProvider = _chartDataProvider,
                DefaultTemplate = (DataTemplate)Resources["DefaultTemplate"],
                BlankDataTemplate = (DataTemplate)Resources["BlankDataTemplate"]
            };
            var headerStyle = new Style(typeof(DataGridColumnHeader));
            headerStyle.Setters.Add(new Setter(ContentControl.ContentTemplateSelectorProperty, selector));
            dataGrid.ColumnHeaderStyle = headerStyle;
        }

        /// <summary>The rows shown: a list, such as a VirtualListDynamic over a table.</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                dataGrid.ItemsSource = value as IEnumerable;
            }
        }

        /// <summary>The grid's columns.</summary>
        public IEnumerable Columns => dataGrid.Columns;

        /// <summary>Shows the profile of each column in its header.</summary>
        public void AssignData(Profiler profiler)
        {
            _chartDataProvider.BuildChartData(profiler);
            Refresh();
        }

        /// <summary>Shows no data and no profile.</summary>
        public void Clear()
        {
            _chartDataProvider.Reset();
            DataSource = null;
        }

        /// <summary>Builds the columns and their headers again.</summary>
        public void Refresh()
        {
            dataGrid.ItemsSource = null;
            dataGrid.ItemsSource = _dataSource as IEnumerable;
        }

        private void dataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            var name = (e.PropertyDescriptor as PropertyDescriptor)?.DisplayName ?? e.PropertyName;
            e.Column.Header = new ProfileGridColumnHeader(name, _chartDataProvider);
        }
    }
}
