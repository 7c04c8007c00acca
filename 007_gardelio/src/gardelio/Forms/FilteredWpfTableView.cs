/*
 * Exposes a WPF DevExpress GridControl through IContainer2CoordsMapper for reading rows in visible
 * order: each row index is a visible position that is turned into a row handle before reading.
 * Column names come from a list taken once at construction, and writes throw.
 */
using System.Linq;
using DevExpress.Xpf.Grid;
using gardelio.XtraGridHelper;

namespace gardelio.Forms
{
    internal class FilteredWpfTableView : IContainer2CoordsMapper
    {
        private GridControl _control;

        private string[] _colNames;

        public FilteredWpfTableView(GridControl gridControl)
        {
            _control = gridControl;
            // This is a snapshot of the field names, so columns changed later are not seen, and
            // colIndex indexes into this array.
            _colNames = _control.Columns.Select(col => col.FieldName).ToArray();
        }

        #region IContainer2CoordsMapper

        public int RecordCount
        {
            get
            {
                return _control.VisibleRowCount;
            }
        }

        public int ColumnCount
        {
            get
            {
                return _colNames.Length;
            }
        }

        public string GetColumnName(int colIndex)
        {
            return _colNames[colIndex];
        }

        public object GetData(int rowIndex, int colIndex)
        {
            var handle = _control.GetRowHandleByVisibleIndex(rowIndex);
            return _control.GetCellValue(handle, _colNames[colIndex]);
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            throw new System.NotSupportedException();
        }

        #endregion 
    }
}
