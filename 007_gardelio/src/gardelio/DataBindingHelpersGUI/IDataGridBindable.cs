/*
 * Contract for types that bind their data into a DevExpress grid and view.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.DataBindingHelpersGUI
{
    public interface IDataGridBindable
    {
        void BindData(GridControl gridControl, GridView gridView);
    }
}
