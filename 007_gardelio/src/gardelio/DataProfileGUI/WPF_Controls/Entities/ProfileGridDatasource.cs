/*
 * Pairs a grid's row source with the ChartDataProvider for its column-header charts, so both reach
 * the view together as one read-only object.
 */
using System.Collections;

namespace gardelio.DataProfileGUI.WPF_Controls.Entities
{
    public class ProfileGridDatasource
    {
        public IEnumerable GridDataSource { get; }

        public ChartDataProvider HeaderDataProvider { get; }

        public ProfileGridDatasource(IEnumerable gridDataSource, ChartDataProvider headerDataProvider)
        {
            GridDataSource = gridDataSource;
            HeaderDataProvider = headerDataProvider;
        }
    }
}
