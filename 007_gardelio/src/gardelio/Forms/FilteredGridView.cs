/*
 * Exposes a WinForms DevExpress GridView through IContainer2CoordsMapper: counts, column field
 * names and cell values are read straight from the view, and writes throw. GetFilteredFlags marks,
 * in an array indexed by row handle, which rows the view currently shows.
 */
#region

using DevExpress.XtraGrid.Views.Grid;
using gardelio.XtraGridHelper;

#endregion

namespace gardelio.Forms
{
    internal class FilteredGridView : IContainer2CoordsMapper
    {
        private GridView _view;


        private DevExpress.XtraGrid.GridControl _control;

        public FilteredGridView(GridView gridView)
        {
            _view = gridView;
            _control = gridView.GridControl;
        }

        #region IContainer2CoordsMapper Members

        public int RecordCount
        {
            get
            {
                return _view.RowCount;
            }
        }

        public int ColumnCount
        {
            get
            {
                return _view.Columns.Count;
            }
        }

        public string GetColumnName(int colIndex)
        {
            return _view.Columns[colIndex].FieldName;
        }

        public object GetData(int rowIndex, int colIndex)
        {
            // rowIndex is passed on as a row handle, not as a visible index.
            return _view.GetRowCellValue(rowIndex, _view.Columns[colIndex]);
        }

        /// <summary>
        /// Each visible data row's handle is set to true; for example, five records with handles 0
        /// and 3 visible give true, false, false, true, false.
        /// </summary>
        public static bool[] GetFilteredFlags(IContainer2CoordsMapper mapper, GridView view)
        {
            bool[] result = new bool[mapper.RecordCount];
            for (int i = 0; i < view.DataRowCount; ++i)
            {
                var rowHandle = view.GetVisibleRowHandle(i);
                result[rowHandle] = true;
            }
            return result;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
