using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using VelviNex.Project.Descriptors.SourcePairs;

namespace gardelio.Matching
{
    /// <summary>
    /// The pairs of data sources to match as a square grid: row r and column r are the project's
    /// source r; a cell at or below the diagonal says whether its two sources are compared, and
    /// the diagonal and the extra last column ("Within") whether a source is searched for
    /// duplicates within itself. Cells above the diagonal read false and take no value.
    /// </summary>
    public class MatchingDataSourcePairsVisualizator : IContainer2CoordsMapper
    {
        /// <summary>The pairs MakePairs sets.</summary>
        public enum PairsType
        {
            /// <summary>Every two sources and every source with itself.</summary>
            All,
            None,
            /// <summary>Every two different sources.</summary>
            BetweenOnly,
            /// <summary>Every source with itself.</summary>
            WithinOnly,
            /// <summary>The pairs kept, and a source in no pair paired with every source and itself.</summary>
            Connected
        }

        public const string WithinColumnName = "Within";

        private readonly ProjectInfo _projectInfo;
        private List<string> _aliases = new List<string>();

        public MatchingDataSourcePairsVisualizator(ProjectInfo projectInfo)
        {
            _projectInfo = projectInfo;
        }

        public MatchingDataSourcePairs MatchingDataSourcePairs { get; } = new MatchingDataSourcePairs();

        /// <summary>Raised when the pairs change.</summary>
        public event Action OnProjectChanged;

        /// <summary>Raised with the number of pairs when it changes.</summary>
        public event Action<int> OnPairsCountChanged;

        /// <summary>The name a source's pairs know it by: its alias, or its name when it has none.</summary>
        public static string GetKey(DataSourceInfo dataSourceInfo) =>
            string.IsNullOrEmpty(dataSourceInfo.Alias) ? dataSourceInfo.Name : dataSourceInfo.Alias;

        /// <summary>The pairs both of whose sources are in the project.</summary>
        public int GetActualCountOfPairs()
        {
            var keys = new HashSet<string>(_projectInfo.Select(GetKey), StringComparer.OrdinalIgnoreCase);
            return MatchingDataSourcePairs.Pairs.Count(p => keys.Contains(p.Item1) && keys.Contains(p.Item2));
        }

        /// <summary>Takes the project's sources as they are now; the pairs of sources no longer there are dropped.</summary>
        public void Rebuild()
        {
            _aliases = _projectInfo.Select(GetKey).ToList();
            var keys = new HashSet<string>(_aliases, StringComparer.OrdinalIgnoreCase);
            Change(() => MatchingDataSourcePairs.RemoveAll(p => !keys.Contains(p.Item1) || !keys.Contains(p.Item2)), false);
        }

        /// <summary>Keeps the pairs of a source whose alias (or name) changes.</summary>
        public void RenameDataSource(string oldAlias, string newAlias)
        {
            if (string.IsNullOrEmpty(oldAlias) || string.IsNullOrEmpty(newAlias))
                return;
            MatchingDataSourcePairs.Rename(oldAlias, newAlias);
            for (var i = 0; i < _aliases.Count; i++)
                if (string.Equals(_aliases[i], oldAlias, StringComparison.OrdinalIgnoreCase))
                    _aliases[i] = newAlias;
        }

        /// <summary>Sets the pairs of the project's sources; with raiseEvents, tells the change.</summary>
        public void MakePairs(PairsType pairsType, bool raiseEvents)
        {
            Rebuild();
            Change(() =>
            {
                var keys = _aliases;
                if (pairsType == PairsType.Connected)
                {
                    foreach (var key in keys.Where(k => !MatchingDataSourcePairs.Pairs.Any(p => Same(p.Item1, k) || Same(p.Item2, k))).ToList())
                        foreach (var other in keys)
                            MatchingDataSourcePairs.Add(key, other);
                    return;
                }
                MatchingDataSourcePairs.Clear();
                for (var r = 0; r < keys.Count; r++)
                    for (var c = 0; c <= r; c++)
                        if (pairsType == PairsType.All || pairsType == PairsType.BetweenOnly && c != r || pairsType == PairsType.WithinOnly && c == r)
                            MatchingDataSourcePairs.Add(keys[r], keys[c]);
            }, raiseEvents);
        }

        /// <summary>The pairs as the project file keeps them.</summary>
        public SourcePairsSpec ToSpec()
        {
            var spec = new SourcePairsSpec { TableNames = _aliases.ToList() };
            spec.Pairs.AddRange(MatchingDataSourcePairs.Pairs.Select(p => new SourcePairSpec { A = p.Item1, B = p.Item2 }));
            return spec;
        }

        /// <summary>Takes the pairs of a project file (none when it has none).</summary>
        public void Load(SourcePairsSpec spec)
        {
            MatchingDataSourcePairs.Clear();
            foreach (var pair in spec?.Pairs ?? new List<SourcePairSpec>())
                MatchingDataSourcePairs.Add(pair.A, pair.B);
            Rebuild();
        }

        private void Change(Action change, bool raiseEvents)
        {
            var countBefore = MatchingDataSourcePairs.Count;
            change();
            if (!raiseEvents && countBefore == MatchingDataSourcePairs.Count)
                return;
            OnProjectChanged?.Invoke();
            if (countBefore != MatchingDataSourcePairs.Count)
                OnPairsCountChanged?.Invoke(MatchingDataSourcePairs.Count);
        }

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        #region IContainer2CoordsMapper

        public int RecordCount => _aliases.Count;

        public int ColumnCount => _aliases.Count + 1;

        public string GetColumnName(int colIndex) => colIndex < _aliases.Count ? _aliases[colIndex] : WithinColumnName;

        public object GetData(int rowIndex, int colIndex)
        {
            if (colIndex >= _aliases.Count)
                return MatchingDataSourcePairs.Contains(_aliases[rowIndex], _aliases[rowIndex]);
            return colIndex <= rowIndex && MatchingDataSourcePairs.Contains(_aliases[rowIndex], _aliases[colIndex]);
        }

        /// <summary>Adds or removes the pair of the cell; a cell above the diagonal is left as it is.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            if (colIndex < _aliases.Count && colIndex > rowIndex)
                return;
            var other = colIndex >= _aliases.Count ? _aliases[rowIndex] : _aliases[colIndex];
            var on = obj is bool b ? b : Convert.ToBoolean(obj);
            Change(() =>
            {
                if (on)
                    MatchingDataSourcePairs.Add(_aliases[rowIndex], other);
                else
                    MatchingDataSourcePairs.Remove(_aliases[rowIndex], other);
            }, true);
        }

        #endregion
    }
}
