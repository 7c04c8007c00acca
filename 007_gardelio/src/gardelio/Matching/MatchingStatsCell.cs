using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using gardelio.Data;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>
    /// The result rows behind a statistics cell, by score band: a row per band of ScoresStep
    /// points (the highest first; "From", "To"), then for each selected definition the number of
    /// rows whose score under it is in the band (a column named after the definition's score
    /// column). GetFilterRows gives those rows.
    /// </summary>
    public class MatchingStatsCell : IContainer2CoordsMapper, IDisposable
    {
        private readonly ResultTableTags _tags;
        private readonly List<int> _rows;
        private readonly List<int> _definitions = new List<int>();
        private readonly List<OnDriveTable> _filters = new List<OnDriveTable>();

        internal MatchingStatsCell(ResultTableTags tags, int scoresStep, List<int> rows)
        {
            _tags = tags;
            ScoresStep = Math.Max(1, scoresStep);
            _rows = rows;
        }

        /// <summary>The rows of all the cells, for all the definitions they were selected for.</summary>
        public MatchingStatsCell(ResultTableTags tags, int scoresStep, List<MatchingStatsCell> cells)
            : this(tags, scoresStep, cells.SelectMany(c => c._rows).Distinct().OrderBy(r => r).ToList())
        {
            foreach (var definition in cells.SelectMany(c => c._definitions).Distinct().OrderBy(d => d))
                _definitions.Add(definition);
        }

        public int ScoresStep { get; }

        public void AddSelectedMatchDefinitionIndex(int definitionIndex)
        {
            if (!_definitions.Contains(definitionIndex))
                _definitions.Add(definitionIndex);
        }

        internal void ClearSelectedMatchDefinitionIndexes() => _definitions.Clear();

        private int BandCount => (100 + ScoresStep - 1) / ScoresStep;

        private double From(int band) => Math.Max(0, 100 - (band + 1) * ScoresStep);

        private double To(int band) => 100 - band * ScoresStep;

        /// <summary>The rows (of the result table) of the cell passed by the definition of the column whose score is in the band.</summary>
        private IEnumerable<int> RowsIn(int band, int colIndex)
        {
            var definition = _definitions[colIndex - 2];
            return _rows.Where(r => _tags.Passed(r, definition)).Where(r =>
            {
                var score = _tags.Score(r, definition);
                return score >= From(band) && (band == 0 || score < To(band));
            });
        }

        /// <summary>A one-column table of the result rows behind a count cell (column 2 on), for RecordsFilter.</summary>
        public OnDriveTable GetFilterRows(int rowIndex, int colIndex)
        {
            var filter = new OnDriveTable(null, "filter_" + Guid.NewGuid().ToString("N"), FileAccess.ReadWrite, FileShare.ReadWrite, true, false,
                OperationModes.Memory, true, OnDriveTable.PrioritiesForMemory.PreferRam, 0);
            filter.AddField(MatchEngine.RecordFieldName, typeof(int));
            if (colIndex >= 2 && colIndex < ColumnCount && rowIndex >= 0 && rowIndex < BandCount)
                foreach (var row in RowsIn(rowIndex, colIndex))
                    filter.AddRecord(new object[] { row });
            _filters.Add(filter);
            return filter;
        }

        #region IContainer2CoordsMapper

        public int RecordCount => BandCount;

        public int ColumnCount => 2 + _definitions.Count;

        public string GetColumnName(int colIndex)
        {
            if (colIndex < 2)
                return colIndex == 0 ? "From" : "To";
            return _tags.Table.GetColumnName(_tags.DefinitionScoreColumns[_definitions[colIndex - 2]]);
        }

        public object GetData(int rowIndex, int colIndex)
        {
            if (colIndex == 0)
                return From(rowIndex);
            if (colIndex == 1)
                return To(rowIndex);
            return RowsIn(rowIndex, colIndex).Count();
        }

        /// <summary>The counts are read only.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }

        #endregion

        /// <summary>Deletes the filter tables given out.</summary>
        public void Dispose()
        {
            foreach (var filter in _filters)
                filter.Dispose();
            _filters.Clear();
        }
    }
}
