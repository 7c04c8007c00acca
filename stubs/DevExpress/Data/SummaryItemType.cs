// Stand-in for the DevExpress WinForms suite (not served by any registry): the kinds of total a grid
// footer shows under a column, and the view's link to its data source.
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum SummaryItemType { None, Sum, Count }

    /// <summary>Reads the size of the list a view shows.</summary>
    public class DataController
    {
        private readonly System.Func<object> _dataSource;

        internal DataController(System.Func<object> dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>The number of records in the bound list; -1 when nothing is bound.</summary>
        public int ListSourceRowCount
        {
            get
            {
                var source = _dataSource();
                return source == null ? -1 : (ListBindingHelper.GetList(source) as IList)?.Count ?? -1;
            }
        }
    }
}
