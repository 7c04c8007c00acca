using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using gardelio.Data;
using gardelio.Data.Indexing;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using VelviNex.Matching.EventArguments;

namespace gardelio.Matching
{
    /// <summary>
    /// Runs a project's match scenario: DoIndex puts the compared fields of every source in an
    /// inverted trigram index, DoMatch scores the record pairs that share a trigram (each
    /// criterion 0 to 100, then groups and definitions) and keeps the best matches of each
    /// record, ProcessFinalResults gathers the matched records into groups and writes the
    /// result tables.
    /// </summary>
    public class MatchEngine : IDisposable
    {
        public enum EngineStatuses
        {
            Indexing,
            IndexingByCluster,
            Sorting,
            Matching,
            Filtering,
            ProcessingResults,
            IdealPairsOnly,
            CreatingReport
        }

        public delegate void OnMatchDelegate(DateTime start, TimeSpan elapsed);

        /// <summary>The most record pairs one run compares.</summary>
        public const long MaxPairCount = 2146435071;

        public static readonly string GroupIdFieldName = "Group ID";
        public static readonly string MatchResultFieldName = "Match Result";
        public static readonly string MasterFieldName = "Master";
        public static readonly string DataSourceFieldName = "Data Source";
        public static readonly string RecordFieldName = "Record";
        public static readonly string SelectedFieldName = "Selected";
        public static readonly string MatchingDataSourceFieldName = "Matching Data Source";
        public static readonly string MatchingRecordFieldName = "Matching Record";
        public static readonly string NotDuplicateFieldName = "Not Duplicate";
        public static readonly string PairIdFieldName = "Pair Id";
        public static readonly string SimilarityFieldName = "Similarity";
        public static readonly string DefinitionsFieldName = "MDs";
        public static readonly string TotalScoreFieldName = "Total Score";

        internal const string GroupsFileName = "match_groups";
        internal const string PairsFileName = "match_pairs";
        internal const string PairsScoresFileName = "match_pair_scores";

        /// <summary>Called with the progress of each step (see Status).</summary>
        public DataEvents.ProgressDelegate OnMatchProgress;

        /// <summary>Called with the results folder when its drive is nearly full.</summary>
        public DataEvents.MinSpaceReachedDelegate OnMinSpaceReached;

        public event EventHandler<PairCountLimitExceededEventArgs> PairCountLimitExceeded;

        private readonly ProjectInfo _projectInfo;
        private readonly MatchDefinitionBuilder _builder;
        private readonly string _resultsPath;
        private readonly List<Source> _sources = new List<Source>();
        private readonly List<Tuple<int, int>> _sourcePairs = new List<Tuple<int, int>>();
        private readonly List<Definition> _definitions = new List<Definition>();
        private List<PairResult> _pairs = new List<PairResult>();
        private int _maxMatchesPerGroup;
        private MatchDefinitionBuilder _resultsBuilder;

        /// <summary>An engine for the project's scenario; its results go to resultsPath.</summary>
        public MatchEngine(ProjectInfo projectInfo, string resultsPath)
        {
            _projectInfo = projectInfo;
            _builder = projectInfo.MatchDefinitionBuilder;
            _resultsPath = resultsPath;
            MatchingStats = new MatchingStats(DateTime.Now);
            foreach (var source in projectInfo.Where(s => s.TransformedValuesTable != null))
                _sources.Add(new Source(source));
            InputDataMapperDict = _sources.ToDictionary(s => s.Key, s => (IContainer2CoordsMapper)s.Table, StringComparer.OrdinalIgnoreCase);
            var pairs = _builder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs;
            for (var a = 0; a < _sources.Count; a++)
                for (var b = 0; b <= a; b++)
                    if (pairs.Contains(_sources[a].Key, _sources[b].Key))
                        _sourcePairs.Add(Tuple.Create(b, a));
            for (var d = 0; d < _builder.MultipleMatchDefinitionsManager.Count; d++)
                _definitions.Add(new Definition(d, _builder.MultipleMatchDefinitionsManager[d].InternalMatchCriteriaList.Where(c => c.Include).ToList()));
        }

        public string Name => _projectInfo.ProjectName;

        public EngineStatuses Status { get; private set; }

        /// <summary>The definitions of the results (of the scenario as it was run), or of the scenario before a run.</summary>
        public MultipleMatchDefinitionsManager MultipleMatchDefinitionsManager => (_resultsBuilder ?? _builder).MultipleMatchDefinitionsManager;

        /// <summary>The transformed table of each matched source, by the source's alias.</summary>
        public Dictionary<string, IContainer2CoordsMapper> InputDataMapperDict { get; }

        public MatchingStats MatchingStats { get; }

        /// <summary>Every pair kept by DoMatch with its scores.</summary>
        public OnDriveTable PairsScoresTable { get; set; }

        /// <summary>The matched pairs, with their scores and the first record's data.</summary>
        public IContainer2CoordsMapperWithTag FinalPairsView => FinalPairsTable;

        internal UndoableOnDriveTable FinalPairsTable { get; private set; }

        /// <summary>Each grouped record with its group, its best match in the group and its data.</summary>
        public UndoableOnDriveTable FinalScoresGroupsTable
        {
            get => UndoableFinalScoresGroupsTable;
            set => UndoableFinalScoresGroupsTable = value;
        }

        /// <summary>The groups table, whose changes (a record moved to another group) can be undone.</summary>
        public UndoableOnDriveTable UndoableFinalScoresGroupsTable { get; private set; }

        /// <summary>A filtered view of the groups table that a screen made; disposed with the results.</summary>
        public ITable2CoordsMapper FinalScoresGroupsTableFilter { get; set; }

        /// <summary>A filtered view of the final export table that a screen made; disposed with the results.</summary>
        public ITable2CoordsMapper FinalExportTableFilter { get; set; }

        /// <summary>The merged table of the final export; made by the final export, null until then.</summary>
        public OnDriveTable FinalExportTable { get; set; }

        #region Sources, definitions, pairs

        private sealed class Source
        {
            public Source(DataSourceInfo dataSourceInfo)
            {
                DataSourceInfo = dataSourceInfo;
                Table = dataSourceInfo.TransformedValuesTable;
                Key = MatchingDataSourcePairsVisualizator.GetKey(dataSourceInfo);
            }

            public readonly DataSourceInfo DataSourceInfo;
            public readonly ITable2CoordsMapper Table;
            public readonly string Key;
            /// <summary>Per definition, per criterion: the normalised value of each record.</summary>
            public readonly List<string[][]> Values = new List<string[][]>();
            /// <summary>Per definition: trigram (with its column) → records having it.</summary>
            public readonly List<Dictionary<int, List<int>>> Index = new List<Dictionary<int, List<int>>>();
        }

        private sealed class Definition
        {
            public Definition(int index, List<MatchCriteria> criteria)
            {
                Index = index;
                Criteria = criteria;
                Units = criteria.GroupBy(c => c.GroupId == -1 ? (object)c : c.GroupId).Select(g => g.ToList()).ToList();
            }

            public readonly int Index;
            public readonly List<MatchCriteria> Criteria;
            /// <summary>The criteria groups; a criterion in no group is a group of its own.</summary>
            public readonly List<List<MatchCriteria>> Units;
        }

        /// <summary>The scores of a record pair.</summary>
        internal sealed class PairResult
        {
            public int SourceA, RecordA, SourceB, RecordB;
            public double Total;
            public double[][] CriteriaScores;
            public double[][] UnitScores;
            public double[] DefinitionTotals;
            public bool[] DefinitionPassed;
        }

        #endregion

        #region Index

        public long GetTotalNumberOfRecordsToIndex()
        {
            return UsedSources().Sum(s => (long)_sources[s].Table.RecordCount);
        }

        private IEnumerable<int> UsedSources() => _sourcePairs.SelectMany(p => new[] { p.Item1, p.Item2 }).Distinct();

        /// <summary>Normalises the compared fields of every source in a pair and indexes their trigrams.</summary>
        public void DoIndex()
        {
            Status = EngineStatuses.Indexing;
            foreach (var s in UsedSources())
            {
                var source = _sources[s];
                var table = source.Table;
                foreach (var definition in _definitions)
                {
                    var columns = definition.Criteria.Select(c =>
                    {
                        var fieldName = c.GetMappedFieldName(table.Name, out var isMapped);
                        return isMapped ? IndexOfColumn(table, fieldName) : -1;
                    }).ToArray();
                    var values = new string[definition.Criteria.Count][];
                    var index = new Dictionary<int, List<int>>();
                    for (var k = 0; k < values.Length; k++)
                        values[k] = new string[table.RecordCount];
                    for (var r = 0; r < table.RecordCount; r++)
                    {
                        DataEvents.CancellationToken.ThrowIfCancellationRequested();
                        for (var k = 0; k < values.Length; k++)
                        {
                            var value = columns[k] < 0 ? string.Empty : Normalize(table.GetData(r, columns[k]), definition.Criteria[k]);
                            values[k][r] = value;
                            foreach (var hash in Trigrams(value, IndexColumn(definition.Criteria[k], k)))
                            {
                                if (!index.TryGetValue(hash, out var rows))
                                    index[hash] = rows = new List<int>();
                                if (rows.Count == 0 || rows[rows.Count - 1] != r)
                                    rows.Add(r);
                            }
                        }
                    }
                    source.Values.Add(values);
                    source.Index.Add(index);
                }
                OnMatchProgress?.Invoke(table.RecordCount, "Indexing " + source.Key + "...", "records", string.Empty, table.RecordCount);
            }
            MatchingStats.LogEvent("indexing", GetTotalNumberOfRecordsToIndex() + " records");
        }

        private static int IndexOfColumn(IContainer2CoordsMapper table, string fieldName)
        {
            for (var i = 0; i < table.ColumnCount; i++)
                if (string.Equals(table.GetColumnName(i), fieldName, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        /// <summary>The index column of a criterion: its cross-column group's, so crossed fields find each other.</summary>
        private static byte IndexColumn(MatchCriteria criteria, int k) =>
            (byte)(criteria.CrossColumnGroupId > 0 ? 200 + criteria.CrossColumnGroupId : k);

        /// <summary>The packed trigrams (008's TrigramHash) of a value padded with a space at each end.</summary>
        internal static IEnumerable<int> Trigrams(string value, byte column)
        {
            if (string.IsNullOrEmpty(value))
                yield break;
            var padded = " " + value + " ";
            var bytes = new byte[3];
            for (var i = 0; i + 3 <= padded.Length; i++)
            {
                for (var j = 0; j < 3; j++)
                    bytes[j] = (byte)padded[i + j];
                yield return TrigramHash.GetPackedColHash(column, bytes);
            }
        }

        /// <summary>A value as a criterion compares it: its options applied, spaces trimmed and single.</summary>
        internal static string Normalize(object value, MatchCriteria criteria)
        {
            var text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (criteria.RemoveDiacritics)
            {
                var decomposed = text.Normalize(NormalizationForm.FormD);
                text = new string(decomposed.Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark).ToArray())
                    .Normalize(NormalizationForm.FormC);
            }
            if (criteria.NoCase)
                text = text.ToUpperInvariant();
            if (criteria.AlphanumericOnly)
                text = new string(text.Select(ch => char.IsLetterOrDigit(ch) ? ch : ' ').ToArray());
            text = string.Join(" ", text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            if (criteria.WordOrderIrregularity)
                text = string.Join(" ", text.Split(' ').OrderBy(w => w, StringComparer.Ordinal));
            return text;
        }

        #endregion

        #region Match

        /// <summary>The record pairs the run compares at most: every two records of each source pair.</summary>
        public long GetTotalNumberOfRecordPairsToMatch()
        {
            long total = 0;
            foreach (var pair in _sourcePairs)
            {
                long a = _sources[pair.Item1].Table.RecordCount, b = _sources[pair.Item2].Table.RecordCount;
                total += pair.Item1 == pair.Item2 ? a * (a - 1) / 2 : a * b;
            }
            return total;
        }

        /// <summary>
        /// Scores the record pairs that share a trigram in a compared field and keeps those that
        /// pass a definition, at most maxMatchesForOneRow for a record (the best). With
        /// checkPairCountLimit, a run that would compare more than MaxPairCount pairs keeps
        /// nothing and raises PairCountLimitExceeded. maxMatchesPerGroup is the group size limit
        /// ProcessFinalResults keeps to.
        /// </summary>
        public void DoMatch(int maxMatchesForOneRow, bool checkPairCountLimit, int maxMatchesPerGroup)
        {
            Status = EngineStatuses.Matching;
            _maxMatchesPerGroup = maxMatchesPerGroup;
            var found = new List<PairResult>();
            long compared = 0;
            foreach (var pair in _sourcePairs)
            {
                var a = _sources[pair.Item1];
                var b = _sources[pair.Item2];
                for (var ra = 0; ra < a.Table.RecordCount; ra++)
                {
                    DataEvents.CancellationToken.ThrowIfCancellationRequested();
                    var candidates = Candidates(a, ra, b, pair.Item1 == pair.Item2);
                    compared += candidates.Count;
                    if (checkPairCountLimit && compared > MaxPairCount)
                    {
                        _pairs = new List<PairResult>();
                        PairCountLimitExceeded?.Invoke(this, new PairCountLimitExceededEventArgs(compared));
                        return;
                    }
                    foreach (var rb in candidates)
                    {
                        var result = Score(pair.Item1, ra, pair.Item2, rb);
                        if (result.DefinitionPassed.Any(p => p))
                            found.Add(result);
                    }
                    if (candidates.Count > 0)
                        OnMatchProgress?.Invoke(candidates.Count, "Matching " + a.Key + " with " + b.Key + "...", "pairs", string.Empty, compared);
                }
            }
            Status = EngineStatuses.Filtering;
            _pairs = KeepBestForEachRecord(found, maxMatchesForOneRow);
            MatchingStats.LogEvent("matching", compared + " pairs compared, " + _pairs.Count + " kept");
        }

        /// <summary>The records of b sharing a trigram with record ra of a (within one source, only the records after ra).</summary>
        private List<int> Candidates(Source a, int ra, Source b, bool sameSource)
        {
            var candidates = new HashSet<int>();
            foreach (var definition in _definitions)
            {
                var values = a.Values[definition.Index];
                var index = b.Index[definition.Index];
                for (var k = 0; k < values.Length; k++)
                    foreach (var hash in Trigrams(values[k][ra], IndexColumn(definition.Criteria[k], k)))
                        if (index.TryGetValue(hash, out var rows))
                            foreach (var rb in rows)
                                if (!sameSource || rb > ra)
                                    candidates.Add(rb);
            }
            return candidates.OrderBy(r => r).ToList();
        }

        /// <summary>
        /// Keeps the best pairs (highest score first) such that no record is in more than
        /// maxMatchesForOneRow of them.
        /// </summary>
        internal static List<PairResult> KeepBestForEachRecord(IEnumerable<PairResult> pairs, int maxMatchesForOneRow)
        {
            var counts = new Dictionary<long, int>();
            var kept = new List<PairResult>();
            foreach (var pair in pairs.OrderByDescending(p => p.Total).ThenBy(p => p.SourceA).ThenBy(p => p.RecordA).ThenBy(p => p.SourceB).ThenBy(p => p.RecordB))
            {
                long keyA = RecordKey(pair.SourceA, pair.RecordA), keyB = RecordKey(pair.SourceB, pair.RecordB);
                counts.TryGetValue(keyA, out var countA);
                counts.TryGetValue(keyB, out var countB);
                if (maxMatchesForOneRow > 0 && (countA >= maxMatchesForOneRow || countB >= maxMatchesForOneRow))
                    continue;
                counts[keyA] = countA + 1;
                counts[keyB] = countB + 1;
                kept.Add(pair);
            }
            return kept;
        }

        private static long RecordKey(int source, int record) => ((long)source << 32) | (uint)record;

        /// <summary>The scores of records ra of source sa and rb of source sb under every definition.</summary>
        internal PairResult Score(int sa, int ra, int sb, int rb)
        {
            var result = new PairResult
            {
                SourceA = sa, RecordA = ra, SourceB = sb, RecordB = rb,
                CriteriaScores = new double[_definitions.Count][],
                UnitScores = new double[_definitions.Count][],
                DefinitionTotals = new double[_definitions.Count],
                DefinitionPassed = new bool[_definitions.Count]
            };
            foreach (var definition in _definitions)
            {
                var d = definition.Index;
                var valuesA = _sources[sa].Values[d].Select(v => v[ra]).ToArray();
                var valuesB = _sources[sb].Values[d].Select(v => v[rb]).ToArray();
                result.DefinitionPassed[d] = ScoreDefinition(definition.Criteria, definition.Units, valuesA, valuesB,
                    out result.CriteriaScores[d], out result.UnitScores[d], out result.DefinitionTotals[d]);
            }
            result.Total = Enumerable.Range(0, _definitions.Count).Where(d => result.DefinitionPassed[d])
                .Select(d => result.DefinitionTotals[d]).DefaultIfEmpty(0).Max();
            return result;
        }

        /// <summary>
        /// Scores two records' normalised values under a definition. Each criterion scores 0 to
        /// 100: the similarity of the two values (or of a value and a field of its cross-column
        /// group, whichever is higher), or, when a value is empty, 100 (the level with
        /// EmptyToMinScore) if an empty-value rule lets it pass and 0 otherwise. A group's score
        /// is its criteria's mean; it passes when that reaches its level and no more of its
        /// criteria than MaxEmptyWeight % passed only by an empty value. The definition passes
        /// when every group passes; its total is the groups' mean weighted by GroupWeight.
        /// </summary>
        internal static bool ScoreDefinition(IList<MatchCriteria> criteria, IList<List<MatchCriteria>> units, string[] valuesA, string[] valuesB,
            out double[] criteriaScores, out double[] unitScores, out double total)
        {
            var count = criteria.Count;
            var scores = criteriaScores = new double[count];
            var emptyPass = new bool[count];
            var waiting = new List<int>();
            for (var k = 0; k < count; k++)
            {
                var c = criteria[k];
                bool emptyA = valuesA[k].Length == 0, emptyB = valuesB[k].Length == 0;
                if (!emptyA && !emptyB)
                {
                    var straight = Similarity(valuesA[k], valuesB[k]);
                    var crossed = straight;
                    if (c.CrossColumnGroupId > 0)
                        for (var j = 0; j < count; j++)
                            if (j != k && criteria[j].CrossColumnGroupId == c.CrossColumnGroupId && valuesB[j].Length > 0)
                                crossed = Math.Max(crossed, Similarity(valuesA[k], valuesB[j]));
                    criteriaScores[k] = c.CrossColumnNonMatch && straight >= c.GroupLeader.Level * 100 ? straight : crossed;
                }
                else if (emptyA && emptyB && c.PermissiveBothEmpty || emptyA && !emptyB && c.PermissiveFirstEmpty)
                {
                    emptyPass[k] = true;
                }
                else if (c.Permissive5MatchingTwoFieldsNonEmpty)
                {
                    waiting.Add(k);
                }
            }
            var matchingNonEmpty = Enumerable.Range(0, count).Count(k => valuesA[k].Length > 0 && valuesB[k].Length > 0 && scores[k] >= criteria[k].GroupLeader.Level * 100);
            foreach (var k in waiting)
                emptyPass[k] = matchingNonEmpty >= 2;
            for (var k = 0; k < count; k++)
                if (emptyPass[k])
                    criteriaScores[k] = criteria[k].GroupLeader.EmptyToMinScore ? Math.Round(criteria[k].GroupLeader.Level * 100, 2) : 100;

            unitScores = new double[units.Count];
            var passed = units.Count > 0;
            double weighted = 0, weights = 0;
            for (var u = 0; u < units.Count; u++)
            {
                var members = units[u].Select(criteria.IndexOf).ToList();
                var leader = units[u][0].GroupLeader;
                unitScores[u] = Math.Round(members.Average(k => scores[k]), 2);
                var emptyShare = 100.0 * members.Count(k => emptyPass[k]) / members.Count;
                if (unitScores[u] < leader.Level * 100 || emptyShare > leader.MaxEmptyWeight)
                    passed = false;
                weighted += unitScores[u] * leader.GroupWeight;
                weights += leader.GroupWeight;
            }
            total = weights > 0 ? Math.Round(weighted / weights, 2) : 0;
            return passed;
        }

        /// <summary>The similarity of two values, 0 to 100: 100 less the share of their edit distance in the longer one.</summary>
        internal static double Similarity(string a, string b)
        {
            if (a == b)
                return 100;
            var longer = Math.Max(a.Length, b.Length);
            if (longer == 0)
                return 100;
            var previous = new int[b.Length + 1];
            var current = new int[b.Length + 1];
            for (var j = 0; j <= b.Length; j++)
                previous[j] = j;
            for (var i = 1; i <= a.Length; i++)
            {
                current[0] = i;
                for (var j = 1; j <= b.Length; j++)
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                var swap = previous;
                previous = current;
                current = swap;
            }
            return Math.Round(100.0 * (longer - previous[b.Length]) / longer, 2);
        }

        #endregion

        #region Groups and result tables

        /// <summary>
        /// Gathers the matched records into groups and writes the result tables: the pairs
        /// (with calculateOnlyIdealPairs only those whose records ended in one group), the groups
        /// (each record with its best match in its group) and the pairs' scores.
        /// </summary>
        public void ProcessFinalResults(bool calculateOnlyIdealPairs)
        {
            Status = EngineStatuses.ProcessingResults;
            DisposeResults();
            _resultsBuilder = _builder.Copy();
            var groups = MakeGroups(_pairs, _builder.AllRecordsInGoupMustBeSimilar, _maxMatchesPerGroup);
            var groupOf = new Dictionary<long, int>();
            for (var g = 0; g < groups.Count; g++)
                foreach (var record in groups[g])
                    groupOf[record] = g + 1;

            Directory.CreateDirectory(_resultsPath);
            if (!gardelio.ApplicationSettings.DriveSpaceHelper.IsMinSpaceOnDriveFree(_resultsPath, out _, out _))
                OnMinSpaceReached?.Invoke(_resultsPath);
            var scoreColumns = ScoreColumns(_definitions);
            var dataColumns = DataColumns(_builder);

            PairsScoresTable = NewTable(PairsScoresFileName, Columns(new[] { DataSourceFieldName, RecordFieldName, MatchingDataSourceFieldName, MatchingRecordFieldName, TotalScoreFieldName },
                new[] { typeof(int), typeof(int), typeof(int), typeof(int), typeof(double) }).Concat(scoreColumns), out _);
            foreach (var pair in _pairs)
                PairsScoresTable.AddRecord(new object[] { pair.SourceA, pair.RecordA, pair.SourceB, pair.RecordB, pair.Total }.Concat(ScoreValues(pair)).ToArray());
            PairsScoresTable.Flush();

            Status = EngineStatuses.IdealPairsOnly;
            var pairsColumns = Columns(new[] { PairIdFieldName, GroupIdFieldName, DefinitionsFieldName, DataSourceFieldName, RecordFieldName, MatchingDataSourceFieldName, MatchingRecordFieldName },
                    new[] { typeof(int), typeof(int), typeof(string), typeof(int), typeof(int), typeof(int), typeof(int) })
                .Concat(new[] { TotalScoreColumn() }).Concat(scoreColumns)
                .Concat(dataColumns.Select(c => Column(c.Item1, typeof(object), null)))
                .Concat(dataColumns.Select(c => Column(MatchingDataSourceFieldName.Split(' ')[0] + " " + c.Item1, typeof(object), null))).ToList();
            var pairsTable = NewTable(PairsFileName, pairsColumns, out var pairsTags);
            // A pair's id is its place among the kept pairs (best first), in both result tables.
            for (var p = 0; p < _pairs.Count; p++)
            {
                var pair = _pairs[p];
                groupOf.TryGetValue(RecordKey(pair.SourceA, pair.RecordA), out var groupA);
                groupOf.TryGetValue(RecordKey(pair.SourceB, pair.RecordB), out var groupB);
                if (calculateOnlyIdealPairs && (groupA == 0 || groupA != groupB))
                    continue;
                pairsTable.AddRecord(new object[] { p + 1, groupA == groupB ? groupA : 0, Definitions(pair), pair.SourceA, pair.RecordA, pair.SourceB, pair.RecordB, pair.Total }
                    .Concat(ScoreValues(pair)).Concat(DataValues(dataColumns, pair.SourceA, pair.RecordA)).Concat(DataValues(dataColumns, pair.SourceB, pair.RecordB)).ToArray());
            }
            pairsTable.Flush();
            FinalPairsTable = new UndoableOnDriveTable(pairsTable, pairsTags);

            var groupsTable = NewTable(GroupsFileName, GroupsColumns(scoreColumns, dataColumns), out var groupsTags);
            // Each grouped record's best pair within its group: the pairs come best first.
            var best = new Dictionary<long, int>();
            for (var p = 0; p < _pairs.Count; p++)
            {
                long a = RecordKey(_pairs[p].SourceA, _pairs[p].RecordA), b = RecordKey(_pairs[p].SourceB, _pairs[p].RecordB);
                if (!groupOf.TryGetValue(a, out var groupA) || !groupOf.TryGetValue(b, out var groupB) || groupA != groupB)
                    continue;
                if (!best.ContainsKey(a))
                    best[a] = p;
                if (!best.ContainsKey(b))
                    best[b] = p;
            }
            for (var g = 0; g < groups.Count; g++)
            {
                for (var m = 0; m < groups[g].Count; m++)
                {
                    var record = groups[g][m];
                    int source = (int)(record >> 32), row = (int)(uint)record;
                    var pair = _pairs[best[record]];
                    var isA = RecordKey(pair.SourceA, pair.RecordA) == record;
                    groupsTable.AddRecord(new object[]
                        {
                            g + 1, g + 1, m == 0, source, row, true, isA ? pair.SourceB : pair.SourceA, isA ? pair.RecordB : pair.RecordA, false,
                            best[record] + 1, pair.Total, Definitions(pair), pair.Total
                        }
                        .Concat(ScoreValues(pair)).Concat(DataValues(dataColumns, source, row)).ToArray());
                }
            }
            groupsTable.Flush();
            UndoableFinalScoresGroupsTable = new UndoableOnDriveTable(groupsTable, groupsTags);
            UndoableFinalScoresGroupsTable.Changed += (sender, e) => _projectInfo.IsSaved = false;
            MatchingStats.LogEvent("processing results", groups.Count + " groups");
        }

        /// <summary>
        /// Joins the records of the pairs into groups, the best pairs first. Two groups join when
        /// the group size limit (maxPerGroup, 0 for none) allows it and, with allMustBeSimilar,
        /// when every record of one matched every record of the other (complete linkage).
        /// Groups are numbered by their first record; a group lists its records by source and
        /// record (each as source &lt;&lt; 32 | record).
        /// </summary>
        internal static List<List<long>> MakeGroups(IList<PairResult> pairs, bool allMustBeSimilar, int maxPerGroup)
        {
            var matched = new HashSet<Tuple<long, long>>();
            foreach (var pair in pairs)
            {
                long a = RecordKey(pair.SourceA, pair.RecordA), b = RecordKey(pair.SourceB, pair.RecordB);
                matched.Add(Tuple.Create(Math.Min(a, b), Math.Max(a, b)));
            }
            var groupOf = new Dictionary<long, List<long>>();
            foreach (var pair in pairs.OrderByDescending(p => p.Total))
            {
                long a = RecordKey(pair.SourceA, pair.RecordA), b = RecordKey(pair.SourceB, pair.RecordB);
                var groupA = groupOf.TryGetValue(a, out var ga) ? ga : new List<long> { a };
                var groupB = groupOf.TryGetValue(b, out var gb) ? gb : new List<long> { b };
                if (groupA == groupB)
                    continue;
                if (maxPerGroup > 0 && groupA.Count + groupB.Count > maxPerGroup)
                    continue;
                if (allMustBeSimilar && !groupA.All(x => groupB.All(y => matched.Contains(Tuple.Create(Math.Min(x, y), Math.Max(x, y))))))
                    continue;
                groupA.AddRange(groupB);
                foreach (var record in groupA)
                    groupOf[record] = groupA;
            }
            return groupOf.Values.Distinct().Select(g => g.OrderBy(r => r).ToList()).OrderBy(g => g[0]).ToList();
        }

        private static string Definitions(PairResult pair) =>
            string.Join(",", Enumerable.Range(0, pair.DefinitionPassed.Length).Where(d => pair.DefinitionPassed[d]).Select(d => (d + 1).ToString(CultureInfo.InvariantCulture)));

        /// <summary>The pair's scores in the order of ScoreColumns.</summary>
        private IEnumerable<object> ScoreValues(PairResult pair)
        {
            for (var d = 0; d < pair.DefinitionTotals.Length; d++)
            {
                foreach (var score in pair.CriteriaScores[d])
                    yield return score;
                for (var u = 0; u < pair.UnitScores[d].Length; u++)
                    if (_definitions[d].Units[u][0].GroupId != -1)
                        yield return pair.UnitScores[d][u];
                yield return pair.DefinitionTotals[d];
                yield return pair.DefinitionPassed[d];
            }
        }

        private IEnumerable<object> DataValues(List<Tuple<string, MappedFieldsRow>> dataColumns, int source, int row)
        {
            var table = _sources[source].Table;
            foreach (var column in dataColumns)
            {
                var field = column.Item2[table.Name];
                var index = field == null ? -1 : IndexOfColumn(table, field.FieldName);
                yield return index < 0 ? null : table.GetData(row, index);
            }
        }

        private static Tuple<string, Type, FieldTag> Column(string name, Type type, FieldTag tag) => Tuple.Create(name, type, tag);

        private static IEnumerable<Tuple<string, Type, FieldTag>> Columns(string[] names, Type[] types) =>
            names.Select((n, i) => Column(n, types[i], null));

        private static Tuple<string, Type, FieldTag> TotalScoreColumn() =>
            Column(TotalScoreFieldName, typeof(double), new FieldTag { IsTotalScore = true, OriginalFieldName = TotalScoreFieldName });

        /// <summary>The columns of the groups table (columns 0 to 12 are those the results grid reads by place).</summary>
        private static List<Tuple<string, Type, FieldTag>> GroupsColumns(IEnumerable<Tuple<string, Type, FieldTag>> scoreColumns, List<Tuple<string, MappedFieldsRow>> dataColumns)
        {
            return Columns(new[] { GroupIdFieldName, MatchResultFieldName, MasterFieldName, DataSourceFieldName, RecordFieldName, SelectedFieldName, MatchingDataSourceFieldName,
                        MatchingRecordFieldName, NotDuplicateFieldName, PairIdFieldName, SimilarityFieldName, DefinitionsFieldName },
                    new[] { typeof(int), typeof(int), typeof(bool), typeof(int), typeof(int), typeof(bool), typeof(int), typeof(int), typeof(bool), typeof(int), typeof(double), typeof(string) })
                .Concat(new[] { TotalScoreColumn() }).Concat(scoreColumns).Concat(dataColumns.Select(c => Column(c.Item1, typeof(object), null))).ToList();
        }

        /// <summary>
        /// For each definition n: a score per criterion ("field score n"), per criteria group
        /// ("Group n score g"), the total ("Score n") and whether the pair passed ("Threshold indicator n").
        /// </summary>
        private static List<Tuple<string, Type, FieldTag>> ScoreColumns(IList<Definition> definitions)
        {
            var columns = new List<Tuple<string, Type, FieldTag>>();
            foreach (var definition in definitions)
            {
                var n = (definition.Index + 1).ToString(CultureInfo.InvariantCulture);
                foreach (var c in definition.Criteria)
                {
                    var fieldName = c.TableNames.Select(t => c.GetMappedFieldName(t, out _)).FirstOrDefault() ?? string.Empty;
                    var name = fieldName + " score " + n;
                    columns.Add(Column(name, typeof(double), new FieldTag { IsIndividualFieldScore = true, OriginalFieldName = name, MatchDefinitionIndex = definition.Index, MatchCriteria = c }));
                }
                foreach (var unit in definition.Units.Where(u => u[0].GroupId != -1))
                {
                    var name = "Group " + n + " score " + unit[0].GroupId.ToString(CultureInfo.InvariantCulture);
                    columns.Add(Column(name, typeof(double), new FieldTag { IsGroupScoreCol = true, OriginalFieldName = name, MatchDefinitionIndex = definition.Index, MatchCriteria = unit[0] }));
                }
                columns.Add(Column("Score " + n, typeof(double), new FieldTag { IsDefTotalScore = true, OriginalFieldName = "Score " + n, MatchDefinitionIndex = definition.Index }));
                columns.Add(Column("Threshold indicator " + n, typeof(bool), new FieldTag { IsThresholdIndicator = true, OriginalFieldName = "Threshold indicator " + n, MatchDefinitionIndex = definition.Index }));
            }
            return columns;
        }

        /// <summary>The output columns: each included mapping row, named after its first field.</summary>
        private static List<Tuple<string, MappedFieldsRow>> DataColumns(MatchDefinitionBuilder builder) =>
            builder.AvailableFields.MappedFieldsRowList.Where(r => r.Include && r.FirstNotEmptyFieldMapInfo != null).Select(r => Tuple.Create(r.Name, r)).ToList();

        private OnDriveTable NewTable(string fileName, IEnumerable<Tuple<string, Type, FieldTag>> columns, out object[] tags)
        {
            var table = new OnDriveTable(_resultsPath, fileName, FileAccess.ReadWrite, FileShare.ReadWrite, false, false, OperationModes.Default, true,
                OnDriveTable.PrioritiesForMemory.PreferDisk, 0) { Name = fileName };
            var list = columns.ToList();
            foreach (var column in list)
                table.AddField(column.Item1, column.Item2, column.Item3);
            tags = list.Select(c => (object)c.Item3).ToArray();
            return table;
        }

        /// <summary>
        /// Opens the result tables saved in resultsPath, made with the scenario savedBuilder;
        /// false, with no results, when they are not all there.
        /// </summary>
        public bool LoadResults(MatchDefinitionBuilder savedBuilder)
        {
            if (!new[] { GroupsFileName, PairsFileName, PairsScoresFileName }.All(f => OnDriveTableHelper.Exists(_resultsPath, f)))
                return false;
            DisposeResults();
            _resultsBuilder = savedBuilder;
            var definitions = Enumerable.Range(0, savedBuilder.MultipleMatchDefinitionsManager.Count)
                .Select(d => new Definition(d, savedBuilder.MultipleMatchDefinitionsManager[d].InternalMatchCriteriaList.Where(c => c.Include).ToList())).ToList();
            var scoreColumns = ScoreColumns(definitions);
            var groupsTags = GroupsColumns(scoreColumns, DataColumns(savedBuilder)).Select(c => (object)c.Item3).ToArray();
            var pairsTags = new object[8].Concat(scoreColumns.Select(c => (object)c.Item3)).ToArray();
            pairsTags[7] = TotalScoreColumn().Item3;
            UndoableFinalScoresGroupsTable = new UndoableOnDriveTable(new OnDriveTable(_resultsPath, GroupsFileName) { Name = GroupsFileName }, groupsTags);
            UndoableFinalScoresGroupsTable.Changed += (sender, e) => _projectInfo.IsSaved = false;
            FinalPairsTable = new UndoableOnDriveTable(new OnDriveTable(_resultsPath, PairsFileName) { Name = PairsFileName }, pairsTags);
            PairsScoresTable = new OnDriveTable(_resultsPath, PairsScoresFileName) { Name = PairsScoresFileName };
            return true;
        }

        /// <summary>Writes the result tables' pending rows to their files.</summary>
        public void Flush()
        {
            UndoableFinalScoresGroupsTable?.Table.Flush();
            FinalPairsTable?.Table.Flush();
            PairsScoresTable?.Flush();
        }

        /// <summary>
        /// The statistics of the groups table or the pairs view: per source (or for all sources
        /// with joinDataSources) how many records or pairs each definition matched, by score
        /// bands of percentStep points.
        /// </summary>
        public MatchingResultsStats AnalyzeResultStats(MatchingResultsStats.Kind kind, int percentStep, bool joinDataSources)
        {
            var table = kind == MatchingResultsStats.Kind.Groups ? UndoableFinalScoresGroupsTable : FinalPairsTable;
            if (table == null)
                return null;
            table.Tag = new ResultTableTags(table, kind, MultipleMatchDefinitionsManager.Count, _projectInfo.Select(s => s.InputTable?.RecordCount ?? 0).ToList());
            return new MatchingResultsStats(table, percentStep, joinDataSources, _projectInfo.Select(MatchingDataSourcePairsVisualizator.GetKey).ToList());
        }

        #endregion

        private void DisposeResults()
        {
            UndoableFinalScoresGroupsTable?.Dispose();
            UndoableFinalScoresGroupsTable = null;
            FinalPairsTable?.Dispose();
            FinalPairsTable = null;
            PairsScoresTable?.Dispose();
            PairsScoresTable = null;
        }

        public void DisposeFinalExportTable()
        {
            FinalExportTable?.Dispose();
            FinalExportTable = null;
        }

        /// <summary>Closes the result tables and the final table (their files stay, unless ToDeleteFilesAfterClosing) and the run's log.</summary>
        public void Dispose()
        {
            DisposeResults();
            DisposeFinalExportTable();
            FinalScoresGroupsTableFilter?.Dispose();
            FinalExportTableFilter?.Dispose();
            MatchingStats.LogTable.Dispose();
        }
    }
}
