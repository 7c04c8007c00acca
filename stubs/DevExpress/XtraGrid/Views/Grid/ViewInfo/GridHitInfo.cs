// Stand-in for the DevExpress WinForms suite (not served by any registry): what lies at a point of
// a table view, and where its shown rows, columns and cells are (in the grid control's
// coordinates), read from the WinForms grid that shows them.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, Column, RowIndicator, EmptyRow }

    public class GridHitInfo
    {
        public GridHitInfo(Point hitPoint, GridHitTest hitTest, int rowHandle, GridColumn column)
        {
            HitPoint = hitPoint;
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column;
        }

        /// <summary>The point, in the grid control's coordinates.</summary>
        public Point HitPoint { get; }
        public GridHitTest HitTest { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }

        /// <summary>True over a data row (a cell or its indicator).</summary>
        public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;

        public bool InRowCell => HitTest == GridHitTest.RowCell;
    }

    /// <summary>A cell being shown: its row, its column, and its editor's on-screen facts (none in the stand-in).</summary>
    public class GridCellInfo
    {
        public GridCellInfo(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }

        /// <summary>The cell editor's view info; the stand-in draws cells without editors, so null.</summary>
        public object ViewInfo => null;
    }

    /// <summary>A shown row: its handle, its place among the shown rows and its bounds.</summary>
    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, int visibleIndex, Rectangle bounds)
        {
            RowHandle = rowHandle;
            VisibleIndex = visibleIndex;
            Bounds = bounds;
        }

        public int RowHandle { get; }
        public int VisibleIndex { get; }
        public Rectangle Bounds { get; }

        /// <summary>The stand-in shows no group rows.</summary>
        public bool IsGroupRow => false;
    }

    public class GridRowInfoCollection : List<GridRowInfo>
    {
        public GridRowInfo FindRowByVisibleIndex(int visibleIndex) => this.FirstOrDefault(r => r.VisibleIndex == visibleIndex);
    }

    /// <summary>A shown column's header bounds.</summary>
    public class GridColumnInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
    }

    public class GridColumnsInfo
    {
        private readonly List<GridColumnInfoArgs> _columns;

        internal GridColumnsInfo(List<GridColumnInfoArgs> columns)
        {
            _columns = columns;
        }

        /// <summary>The shown column's facts, or null when the column is not on screen.</summary>
        public GridColumnInfoArgs this[GridColumn column] => _columns.FirstOrDefault(c => c.Column == column);
    }

    /// <summary>The rows and columns of a table view on screen now.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view)
        {
            var columns = new List<GridColumnInfoArgs>();
            var grid = view.GridControl?.Grid;
            if (grid != null)
            {
                var offset = new Size(grid.Left, grid.Top);
                var headerHeight = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
                foreach (DataGridViewColumn shown in grid.Columns)
                {
                    if (!(shown.Tag is GridColumn column) || !shown.Displayed)
                        continue;
                    var rect = grid.GetColumnDisplayRectangle(shown.Index, false);
                    columns.Add(new GridColumnInfoArgs(column, new Rectangle(rect.X + offset.Width, rect.Y + offset.Height, rect.Width, headerHeight)));
                }
                var first = grid.FirstDisplayedScrollingRowIndex;
                if (first >= 0)
                    for (var row = first; row < grid.Rows.Count; row++)
                    {
                        if (!grid.Rows[row].Visible)
                            continue;
                        var rect = grid.GetRowDisplayRectangle(row, false);
                        if (rect.Height <= 0)
                            break;
                        rect.Offset(offset.Width, offset.Height);
                        RowsInfo.Add(new GridRowInfo(row, row, rect));
                    }
            }
            ColumnsInfo = new GridColumnsInfo(columns);
        }

        public GridRowInfoCollection RowsInfo { get; } = new GridRowInfoCollection();

        public GridColumnsInfo ColumnsInfo { get; }
    }
}
