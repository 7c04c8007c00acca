// Stand-in for the DevExpress WinForms suite (not served by any registry): the event raised before
// a grid cell is shown.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
