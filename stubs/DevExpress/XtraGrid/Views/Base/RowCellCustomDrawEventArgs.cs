// Stand-in for the DevExpress WinForms suite (not served by any registry): the event raised before
// a grid cell is shown.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A handler may change the cell's DisplayText and its colours and font through Appearance;
    /// one that sets Handled leaves the cell blank.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance, object cell)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
            Appearance = appearance;
            Cell = cell;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; }

        /// <summary>The cell being shown (a GridCellInfo for the table view).</summary>
        public object Cell { get; }

        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
