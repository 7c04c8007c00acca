using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>
    /// How many records (groups) or pairs (pairs) each definition matched, per source or for all
    /// sources: a row per source (or one row) with its records (or pairs), then for all
    /// definitions and for each one a count and a percentage of them (columns 3, 5, 7, ...). A count or percentage cell gives the
    /// records behind it (GetMatchingStatsCell).
    /// </summary>
    public class MatchingResultsStats : IContainer2CoordsMapper
    {
        /// <summary>Which result table the statistics count.</summary>
        public enum Kind
        {
            Groups,
            Pairs
        }

        private readonly List<string> _rowNames = new List<string>();
        private readonly List<int[]> _rowSources = new List<int[]>();
        private readonly List<int[]> _counts = new List<int[]>();
        private readonly List<int> _wholes = new List<int>();
        private readonly Kind _kind;
        private readonly List<double[]> _percents = new List<double[]>();
        private readonly int _definitionCount;
        private readonly List<MatchingStatsCell> _cells = new List<MatchingStatsCell>();

        /// <summary>
        /// Counts the rows of the result table (its Tag, a ResultTableTags, tells where its
        /// columns are); with joinDataSources all sources make one row, otherwise each of
        /// sourceNames has its own.
        /// </summary>
        public MatchingResultsStats(Data.UndoableOnDriveTable resultsToAnalyze, int scoresStep, bool joinDataSources, IList<string> sourceNames)
        {
            var tags = (ResultTableTags)resultsToAnalyze.Tag;
            ResultsToAnalyze = resultsToAnalyze;
            ScoresStep = scoresStep;
            _definitionCount = tags.DefinitionScoreColumns.Length;
            _kind = tags.Kind;
            if (joinDataSources)
            {
                _rowNames.Add("All");
                _rowSources.Add(Enumerable.Range(0, sourceNames.Count).ToArray());
            }
            else
            {
                for (var s = 0; s < sourceNames.Count; s++)
                {
                    _rowNames.Add(sourceNames[s]);
                    _rowSources.Add(new[] { s });
                }
            }
            var table = tags.Table;
            foreach (var sources in _rowSources)
            {
                var rows = Enumerable.Range(0, table.RecordCount).Where(r => sources.Contains(tags.Source(r))).ToList();
                var counts = new int[_definitionCount + 1];
                counts[0] = rows.Count;
                for (var d = 0; d < _definitionCount; d++)
                    counts[d + 1] = rows.Count(r => tags.Passed(r, d));
                var whole = tags.Kind == Kind.Groups ? sources.Sum(s => s < tags.RecordCounts.Length ? tags.RecordCounts[s] : 0) : rows.Count;
                _counts.Add(counts);
                _wholes.Add(whole);
                _percents.Add(counts.Select(c => whole == 0 ? 0 : 100.0 * c / whole).ToArray());
                for (var d = -1; d < _definitionCount; d++)
                {
                    var definition = d;
                    _cells.Add(new MatchingStatsCell(tags, scoresStep, rows.Where(r => definition < 0 || tags.Passed(r, definition)).ToList()));
                }
            }
        }

        /// <summary>The result table counted; its Tag is its ResultTableTags.</summary>
        public Data.UndoableOnDriveTable ResultsToAnalyze { get; }

        /// <summary>The width (in score points) of the score bands of a cell.</summary>
        public int ScoresStep { get; }

        /// <summary>
        /// The records behind a count or percentage cell, and its definition (-1 for the
        /// all-definitions columns); null for the other columns.
        /// </summary>
        public MatchingStatsCell GetMatchingStatsCell(int rowIndex, int colIndex, out int definitionIndex)
        {
            definitionIndex = -1;
            if (rowIndex < 0 || rowIndex >= RecordCount || colIndex < 2 || colIndex >= ColumnCount)
                return null;
            definitionIndex = (colIndex - 2) / 2 - 1;
            return _cells[rowIndex * (_definitionCount + 1) + definitionIndex + 1];
        }

        /// <summary>Forgets the definitions the cells were selected for.</summary>
        public void ClearSelectedMatchDefinitionLists()
        {
            foreach (var cell in _cells)
                cell.ClearSelectedMatchDefinitionIndexes();
        }

        #region IContainer2CoordsMapper

        public int RecordCount => _rowNames.Count;

        public int ColumnCount => 2 + 2 * (_definitionCount + 1);

        public string GetColumnName(int colIndex)
        {
            if (colIndex == 0)
                return MatchEngine.DataSourceFieldName;
            if (colIndex == 1)
                return _kind == Kind.Groups ? "Records" : "Pairs";
            var definition = (colIndex - 2) / 2;
            var name = definition == 0 ? "All definitions" : "Definition " + definition.ToString(CultureInfo.InvariantCulture);
            return colIndex % 2 == 0 ? name : name + " %";
        }

        public object GetData(int rowIndex, int colIndex)
        {
            if (colIndex == 0)
                return _rowNames[rowIndex];
            if (colIndex == 1)
                return _wholes[rowIndex];
            var definition = (colIndex - 2) / 2;
            return colIndex % 2 == 0 ? (object)_counts[rowIndex][definition] : System.Math.Round(_percents[rowIndex][definition], 2);
        }

        /// <summary>The statistics are read only.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }

        #endregion
    }
}
