/*
 * Abstracts a grid for export: it gives visible field names and the filtered row count, derives a
 * filtered mapper from a given one while reporting progress, and detects column-set or sorting
 * changes.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid;

namespace gardelio.Export.GridWrappers
{
    internal interface IGridWrapper
    {
        List<string> GetVisibleFieldNames();
        int GetFilteredRowCount();
        XtraGridHelper.IContainer2CoordsMapper GetFilteredMapper(XtraGridHelper.IContainer2CoordsMapper mapper, Data.DataEvents.ProgressDelegate onTableProgress);
        XtraComponents.GridViewFilteredExport GetGridViewFilteredExport();
        bool ColumnSetIsChanged();
        bool RowSortingApplied(XtraGridHelper.IContainer2CoordsMapper mapper);
    }
}
