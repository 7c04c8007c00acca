using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>
    /// The rows of a table that any of the filters lists (each filter a one-column table of row
    /// indexes), in the table's order; a read-only view.
    /// </summary>
    public class RecordsFilter : ITable2CoordsMapper
    {
        private readonly IContainer2CoordsMapperWithTag _table;
        private readonly int[] _rows;

        public RecordsFilter(List<IContainer2CoordsMapper> filters, IContainer2CoordsMapperWithTag table)
        {
            _table = table;
            _rows = filters.SelectMany(f => Enumerable.Range(0, f.RecordCount).Select(r => Convert.ToInt32(f.GetData(r, 0), CultureInfo.InvariantCulture)))
                .Distinct().Where(r => r >= 0 && r < table.RecordCount).OrderBy(r => r).ToArray();
        }

        /// <summary>The table row shown at the index.</summary>
        public int GetSourceRow(int rowIndex) => _rows[rowIndex];

        public string Name => (_table as ITable2CoordsMapper)?.Name ?? "filtered";

        public int RecordCount => _rows.Length;

        public int ColumnCount => _table.ColumnCount;

        public string GetColumnName(int colIndex) => _table.GetColumnName(colIndex);

        public object GetData(int rowIndex, int colIndex) => _table.GetData(_rows[rowIndex], colIndex);

        public object GetTag(int colIndex) => _table.GetTag(colIndex);

        /// <summary>The view is read only.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }

        public ITable2CoordsMapper GetReadOnlyView() => this;

        /// <summary>The table stays as it is.</summary>
        public void Dispose()
        {
        }
    }
}
