/*
 * Turns the match engine's final result tables into summary figures for a duplicate-matching
 * report. CalculateStatistics reads the input mappers and the scored groups table to set the
 * record, group, deletion and proportion totals, and fills ScoreRangeList with final scores.
 * CalculateIntersectionCount scans the pairs view and then the groups table to count, for the
 * three largest sources, how many records of each source matched records in each other source,
 * plus the groups and rows that span all three. CalculateIntersectionCountCommon does the same for
 * a caller-given number of sources taken in input order. Every long scan reports progress through
 * the callback and returns early once the cancellation token fires.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using gardelio.Data;
using gardelio.Matching;
using gardelio.XtraGridHelper;

namespace gardelio.FuzzyDups
{
    /// <summary>
    /// Holds the result counters filled by CalculateStatistics and builds the summary DataTables;
    /// each calculation reads MatchEngine's tables through positional GetData calls.
    /// </summary>
    public class ResultAnalyzer
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ResultAnalyzer));
        /// <summary>
        /// Header texts used to find column positions in FinalPairsView and FinalScoresGroupsTable;
        /// every lookup ignores case, so only the spelling has to match.
        /// </summary>
        private const string _groupIdColumnName = "Group ID";
        private const string _dataSourceColumnName = "Data Source";
        private const string _matchingDataSourceColumnName = "Matching Data Source";
        private const string _recordColumnName = "Record";
        private const string _matchingRecordColumnName = "Matching Record";
        private const string _pairIdColumnName = "Pair Id";

        /// <summary>
        /// Source of every table read here: InputDataMapperDict for per-source record totals,
        /// FinalPairsView for matched pairs and FinalScoresGroupsTable for grouped rows.
        /// </summary>
        private readonly MatchEngine MatchEngine;
        /// <summary>
        /// Polled every breadth rows in each scan; when set, a scan returns with whatever it has
        /// built so far.
        /// </summary>
        private readonly CancellationToken CancellationToken;
        /// <summary>
        /// Receives each final score read in CalculateGroupCountAndScoreRanges; it is built once in
        /// the constructor and nothing in this class clears it.
        /// </summary>
        public ScoreRangeList ScoreRangeList { get; private set; }
        /// <summary>
        /// The initializer runs before the constructor body, so the ScoreRangeList built there
        /// always gets 20 ranges.
        /// </summary>
        public int NumberOfRanges { get; private set; } = 20;

        /// <summary>
        /// The next four totals are written only by CalculateStatistics and stay at zero until it
        /// runs.
        /// </summary>
        public int NumberOfRecords { get; private set; }
        public int PotentialDeletions { get; private set; }
        public int GroupCount { get; private set; }
        public double ProportonOfPotentialDuplicates { get; private set; }
        public delegate void OnAnalyzerProgressDelegate(string description, int progressPercent);
        /// <summary>
        /// Public and may be null; every report goes through DoReportProgress, which skips the call
        /// when no handler is set.
        /// </summary>
        public OnAnalyzerProgressDelegate OnAnalyzerProgress;

        public ResultAnalyzer(
            MatchEngine matchEngine, 
            OnAnalyzerProgressDelegate onAnalyzerProgress,
            CancellationToken cancellationToken)
        {
            MatchEngine = matchEngine;
            OnAnalyzerProgress = onAnalyzerProgress;
            ScoreRangeList = new ScoreRangeList(NumberOfRanges);
            CancellationToken = cancellationToken;
        }

        /// <summary>
        /// Returns the first column of FinalScoresGroupsTable whose header equals columnName under
        /// ordinal case-insensitive comparison, or -1 when none does.
        /// </summary>
        private int GetColumnIndexByName(string columnName)
        {
            int result = -1;
            for (int i = 0; i < MatchEngine.FinalScoresGroupsTable.ColumnCount; i++)
            {
                if (String.Equals(columnName, MatchEngine.FinalScoresGroupsTable.GetColumnName(i), 
                    StringComparison.OrdinalIgnoreCase))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true as soon as one row's data source name is longer than lengthLimit; an empty
        /// table gives false. The DataSourceName column must exist, as it does in the tables built
        /// below.
        /// </summary>
        public bool IsNecessaryToShowLegend(DataTable dataTable, int lengthLimit)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                if (dataTable.Rows[i][SummaryReportFields.DataSourceName.ToString()].ToString().Length > lengthLimit)
                {
                    return true;
                }
            }
            return false;
        }

        private void DoReportProgress(string description, int progressPercent)
        {
            OnAnalyzerProgress?.Invoke(description, progressPercent);
        }


        /// <summary>
        /// The order matters: NumberOfRecords feeds the proportion, and GroupCount must be known
        /// before PotentialDeletions subtracts it.
        /// </summary>
        public void CalculateStatistics()
        {
            CalculateNumberOfRecords();
            CalculateGroupCountAndScoreRanges();
            // A cancelled group scan leaves GroupCount at zero, so the deletion and proportion
            // figures are skipped rather than computed from it.
            if (CancellationToken.IsCancellationRequested)
            {
                return;
            }
            CalculatePotentialDeletions();
            CalculateProportonOfPotentialDuplicates();
        }

        private void CalculateNumberOfRecords()
        {
            // Adds the RecordCount of every input mapper. For example, sources of 3000 and 2000
            // records give 5000.
            NumberOfRecords = MatchEngine.InputDataMapperDict.Sum(i => ((IContainer2CoordsMapper)i.Value).RecordCount);
        }

        /// <summary>
        /// Each group keeps one record, so every other grouped row counts as a deletion. For
        /// example, 1000 grouped rows in 300 groups give 700.
        /// </summary>
        private void CalculatePotentialDeletions()
        {
            PotentialDeletions = MatchEngine.FinalScoresGroupsTable.RecordCount - GroupCount;
        }
        /// <summary>
        /// The share of all input records that ended up in a group. For example, 1000 grouped rows
        /// out of 5000 input records give 0.2; any zero count leaves it at 0 and avoids a division
        /// by zero.
        /// </summary>
        private void CalculateProportonOfPotentialDuplicates()
        {
            ProportonOfPotentialDuplicates = 0;
            if (MatchEngine.FinalScoresGroupsTable.RecordCount != 0 && 
                MatchEngine.InputDataMapperDict.Count != 0 && 
                NumberOfRecords != 0)
            {
                ProportonOfPotentialDuplicates = (double)MatchEngine.FinalScoresGroupsTable.RecordCount / NumberOfRecords;
            }
        }

        /// <summary>
        /// Reads each row of FinalScoresGroupsTable once, collecting distinct group ids and adding
        /// every final score to ScoreRangeList, then sets GroupCount to the number of distinct ids.
        /// </summary>
        private void CalculateGroupCountAndScoreRanges()
        {
            HashSet<int> groupIDs = new HashSet<int>();

            string actionName = "Calculate Group Count and Score Ranges";
            DoReportProgress(actionName, 0);
            Log.Debug("Calculating group count and score ranges.");
            // With no engine or no groups table there is nothing to count; GroupCount becomes 0
            // and no progress past 0 is reported.
            if (MatchEngine?.FinalScoresGroupsTable == null)
            {
                GroupCount = 0;
                return;
            }

            // The group id and the final score are read from these fixed positions and not looked
            // up by header.
            int groupIDColumnNumber = 1;
            int finalScoreColumnNumber = 12;

            int count = MatchEngine.FinalScoresGroupsTable.RecordCount;
            // Progress and cancellation are checked about a hundred times per scan. For example,
            // 250 rows give a breadth of 2; fewer than 200 rows give a breadth of 1, so every row
            // is checked and the divisor is never zero.
            int breadth = count / 100 != 0 ? count / 100 : 1;

            if (groupIDColumnNumber >= 0 && finalScoreColumnNumber >= 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // The "as" casts give null when a cell holds another type, so such rows add no
                    // group id or score instead of throwing.
                    int? groupID = MatchEngine.FinalScoresGroupsTable.GetData(i, groupIDColumnNumber) as int?;
                    if (groupID != null)
                    {
                        groupIDs.Add((int)groupID);
                    }
                    double? finalScore = MatchEngine.FinalScoresGroupsTable.GetData(i, finalScoreColumnNumber) as double?;
                    if (finalScore != null)
                    {
                        ScoreRangeList.Add((double)finalScore);
                    }
                    if (i % breadth == 0)
                    {
                        if (CancellationToken.IsCancellationRequested)
                        {
                            // A cancelled scan reports no groups, although the scores already read
                            // stay in ScoreRangeList.
                            GroupCount = 0;
                            return;
                        }

                        // Integer percent of rows done. For example, row 125 of 250 reports 50.
                        DoReportProgress(actionName, i * 100 / count);
                    }
                }

                DoReportProgress(actionName, 100);
            }
            GroupCount = groupIDs.Count();
        }

        /// <summary>
        /// Fixed schema for the three-source summary: counts and percents per slot A, B and C, plus
        /// the group and row counts that span all three slots.
        /// </summary>
        private DataTable CreateIntersectionTable()
        {
            var intersectionTable = new DataTable("Match Summary")
            {
                Columns =
                {
                    new DataColumn(SummaryReportFields.DataSourceName.ToString(), typeof (string), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.TotalRecords.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.RecordsA.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.RecordsB.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.RecordsC.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.PercentA.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.PercentB.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.PercentC.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.GroupsABC.ToString(), typeof (int), "", MappingType.Element),
                    new DataColumn(SummaryReportFields.RecordsABC.ToString(), typeof (int), "", MappingType.Element)
                }
            };
            return intersectionTable;
        }
        /// <summary>
        /// Writes one row per slot that maps to a real source. Cell [i, j] of ds maps each record
        /// of slot i to its matches in slot j, so its Count is the number of distinct slot-i
        /// records that matched at least one slot-j record.
        /// </summary>
        private void FillIntersectionTable(DataTable intersectionTable, Dictionary<int, int> sourceIds, Dictionary<int, HashSet<int>>[,] ds, int abcGroupCount, int abcRecordCount)
        {
            int[] recordsTotalCount = new int[3];

            int[,] recordsCount = new int[3, 3];
            double[,] percentCount = new double[3, 3];

            int dsCount = MatchEngine.InputDataMapperDict.Count;

            // The total for slot i comes from the input mapper whose position is the sourceIds key
            // mapped to i; slots with no mapped source keep a total of 0.
            for (int i = 0; i < dsCount && i < 3; i++)
            {
                if (sourceIds.ContainsValue(i))
                {
                    var inputFileIndex = sourceIds.FirstOrDefault(x => x.Value == i).Key;
                    recordsTotalCount[i] = ((IContainer2CoordsMapper)MatchEngine.InputDataMapperDict.Values.ToList()[inputFileIndex]).RecordCount;
                }
                else
                {
                    recordsTotalCount[i] = 0;
                }
            }

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    recordsCount[i, j] = ds[i, j].Count;
                    // Percent is relative to the row's own source. For example, 50 matched records
                    // out of 200 in slot A give 25 in the column for the other slot.
                    percentCount[i, j] = recordsTotalCount[i] != 0 ? 100.0 * recordsCount[i, j] / recordsTotalCount[i] : 0;
                }
            }
            // The bound on dsCount keeps placeholder slots from being looked up as mapper
            // positions that do not exist.
            for (int sourceIndex = 0; sourceIndex < dsCount && sourceIndex < 3; sourceIndex++)
            {
                if (sourceIds.ContainsValue(sourceIndex))
                {
                    var inputFileIndex = sourceIds.FirstOrDefault(x => x.Value == sourceIndex).Key;
                    DataRow row = intersectionTable.NewRow();
                    row[SummaryReportFields.DataSourceName.ToString()] = MatchEngine.InputDataMapperDict.Keys.ToList()[inputFileIndex];
                    row[SummaryReportFields.TotalRecords.ToString()] = ((IContainer2CoordsMapper)MatchEngine.InputDataMapperDict.Values.ToList()[inputFileIndex]).RecordCount;
                    row[SummaryReportFields.RecordsA.ToString()] = recordsCount[sourceIndex, 0];
                    row[SummaryReportFields.RecordsB.ToString()] = recordsCount[sourceIndex, 1];
                    row[SummaryReportFields.RecordsC.ToString()] = recordsCount[sourceIndex, 2];
                    row[SummaryReportFields.PercentA.ToString()] = percentCount[sourceIndex, 0];
                    row[SummaryReportFields.PercentB.ToString()] = percentCount[sourceIndex, 1];
                    row[SummaryReportFields.PercentC.ToString()] = percentCount[sourceIndex, 2];
                    // The all-three figures are the same on every row, since they describe groups
                    // and not one source.
                    row[SummaryReportFields.GroupsABC.ToString()] = abcGroupCount;
                    row[SummaryReportFields.RecordsABC.ToString()] = abcRecordCount;
                    intersectionTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Returns the first FinalPairsView column whose header equals the given text under
        /// invariant-culture case-insensitive comparison, or -1.
        /// </summary>
        private int DefineColumnIndexInPairsTable(string columnVisibleName)
        {
            for (int i = 0; i < MatchEngine.FinalPairsView.ColumnCount; i++)
            {
                if (MatchEngine.FinalPairsView.GetColumnName(i).Equals(columnVisibleName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Same search over FinalScoresGroupsTable, comparing the upper-cased forms of both names.
        /// </summary>
        private int DefineColumnIndexInGroupTable(string columnVisibleName)
        {
            for (int i = 0; i < MatchEngine.FinalScoresGroupsTable.ColumnCount; i++)
            {
                if (MatchEngine.FinalScoresGroupsTable.GetColumnName(i).ToUpper().Equals(columnVisibleName.ToUpper()))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Maps mapper positions in InputDataMapperDict to slots 0–2 by descending record count.
        /// For example, counts {0:100, 1:500, 2:300, 3:50} give {1→0, 2→1, 0→2}, and source 3 is
        /// left out. With fewer than three sources, keys i + 3 fill the empty slots so every slot
        /// 0–2 still appears as a value.
        /// </summary>
        private Dictionary<int, int> OrderBiggestSources()
        {
            Dictionary<int, int> sourceIds = new Dictionary<int, int>();

            Dictionary<int, int> recordsPerSource = new Dictionary<int, int>();
            for (int i = 0; i < MatchEngine.InputDataMapperDict.Count; i++)
            {
                recordsPerSource.Add(i, ((IContainer2CoordsMapper)MatchEngine.InputDataMapperDict.Values.ToList()[i]).RecordCount);
            }
            var biggestSources = recordsPerSource
                .OrderByDescending(x => x.Value)
                .Take(3)
                .ToList();
            for (int i = 0; i < 3; i++)
            {
                if (i < biggestSources.Count)
                {
                    sourceIds.Add(biggestSources[i].Key, i);
                }
                else
                {
                    sourceIds.Add(i + 3, i);
                }
            }
            return sourceIds;
        }

        /// <summary>
        /// Runs in three passes: the pairs view fills the slot-by-slot match sets, the groups table
        /// records which slots each group touches, and a second pass over the groups table counts
        /// rows in groups touching all three. If cancelled, the caller gets the empty schema,
        /// because rows are only added by FillIntersectionTable at the end.
        /// </summary>
        public DataTable CalculateIntersectionCount()
        {
            var returnTable = CreateIntersectionTable();

            var sourceColumnId = DefineColumnIndexInPairsTable(_dataSourceColumnName);
            var sourceRecordColumnId = DefineColumnIndexInPairsTable(_recordColumnName);
            var matchingSourceColumnId = DefineColumnIndexInPairsTable(_matchingDataSourceColumnName);
            var matchingRecordColumnId = DefineColumnIndexInPairsTable(_matchingRecordColumnName);
            var pairIdColumnId = DefineColumnIndexInPairsTable(_pairIdColumnName);

            string actionName = "Grouping pairs";
            DoReportProgress(actionName, 0);
            int count = MatchEngine.FinalPairsView.RecordCount;
            int breadth = count / 100 != 0 ? count / 100 : 1;

            Dictionary<int, int> sourceIds = OrderBiggestSources();

            // pairsGroups[a, b] maps each record of slot a to the records of slot b it was paired
            // with; the diagonal holds records paired inside their own slot.
            Dictionary<int, HashSet<int>>[,] pairsGroups = new Dictionary<int, HashSet<int>>[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    pairsGroups[i, j] = new Dictionary<int, HashSet<int>>();
                }
            }

            // Every record on the diagonal points to this one shared set, which is never added to;
            // only the number of keys on the diagonal is used later.
            HashSet<int> record1AndRecord2AreEqual = new HashSet<int>();

            for (int i = 0; i < MatchEngine.FinalPairsView.RecordCount; i++)
            {
                int source1Idx = (int)MatchEngine.FinalPairsView.GetData(i, sourceColumnId);
                int source2Idx = (int)MatchEngine.FinalPairsView.GetData(i, matchingSourceColumnId);

                // Cross-source pairs add an edge in both directions. For example, record 7 of slot
                // 0 paired with record 9 of slot 1 gives pairsGroups[0,1][7] = {9} and
                // pairsGroups[1,0][9] = {7}. Pairs involving a source outside the top three are
                // skipped.
                if (source1Idx != source2Idx)
                {
                    if (sourceIds.ContainsKey(source1Idx) && sourceIds.ContainsKey(source2Idx))
                    {
                        int source1index = sourceIds[source1Idx];
                        int source2index = sourceIds[source2Idx];
                        int row20 = (int)MatchEngine.FinalPairsView.GetData(i, sourceRecordColumnId);
                        int row30 = (int)MatchEngine.FinalPairsView.GetData(i, matchingRecordColumnId);
                        long pairsGroup = (int)MatchEngine.FinalPairsView.GetData(i, pairIdColumnId);
                        if (!pairsGroups[source1index, source2index].ContainsKey(row20))
                        {
                            pairsGroups[source1index, source2index][row20] = new HashSet<int>();
                        }
                        pairsGroups[source1index, source2index][row20].Add(row30);
                        // A pair is listed once: its matching record is found in the first source too.
                        if (!pairsGroups[source2index, source1index].ContainsKey(row30))
                        {
                            pairsGroups[source2index, source1index][row30] = new HashSet<int>();
                        }
                        pairsGroups[source2index, source1index][row30].Add(row20);
                    }
                }
                else
                {
                    // Both records of a same-source pair are counted on the diagonal, so its Count
                    // is the number of distinct records with at least one match inside their own
                    // source.
                    if (sourceIds.ContainsKey(source1Idx))
                    {
                        int sourceIdx = sourceIds[source1Idx];
                        int record1 = (int)MatchEngine.FinalPairsView.GetData(i, sourceRecordColumnId);
                        int record2 = (int)MatchEngine.FinalPairsView.GetData(i, matchingRecordColumnId);
                        if (!pairsGroups[sourceIdx, sourceIdx].ContainsKey(record1))
                        {
                            pairsGroups[sourceIdx, sourceIdx].Add(record1, record1AndRecord2AreEqual);
                        }
                        if (!pairsGroups[sourceIdx, sourceIdx].ContainsKey(record2))
                        {
                            pairsGroups[sourceIdx, sourceIdx].Add(record2, record1AndRecord2AreEqual);
                        }
                    }
                }
                if (i % breadth == 0)
                {
                    if (CancellationToken.IsCancellationRequested)
                    {
                        return returnTable;
                    }
                    DoReportProgress(actionName, i * 100 / count);
                }
            }
            DoReportProgress(actionName, 100);

            int groupIDColumnId;

            groupIDColumnId = DefineColumnIndexInGroupTable(_groupIdColumnName);
            sourceColumnId = DefineColumnIndexInGroupTable(_dataSourceColumnName);
            matchingSourceColumnId = DefineColumnIndexInGroupTable(_matchingDataSourceColumnName);

            actionName = "Calculating Data Sources in Groups";
            DoReportProgress(actionName, 0);
            count = MatchEngine.FinalScoresGroupsTable.RecordCount;
            breadth = count / 100 != 0 ? count / 100 : 1;

            // Maps each group id to the set of source values seen in its rows, counting only rows
            // whose two sources are both among the top three.
            Dictionary<int, HashSet<int>> groupsAndDS = new Dictionary<int, HashSet<int>>();
            for (int i = 0; i < MatchEngine.FinalScoresGroupsTable.RecordCount; i++)
            {
                int pairId = (int)MatchEngine.FinalScoresGroupsTable.GetData(i, groupIDColumnId);
                int source1Idx = (int)MatchEngine.FinalScoresGroupsTable.GetData(i, sourceColumnId);
                int source2Idx = (int)MatchEngine.FinalScoresGroupsTable.GetData(i, matchingSourceColumnId);

                if (sourceIds.ContainsKey(source1Idx) && sourceIds.ContainsKey(source2Idx))
                {
                    if (!groupsAndDS.ContainsKey(pairId))
                    {
                        groupsAndDS.Add(pairId, new HashSet<int>());//key - group number, value - hashset of data sources
                    }
                    groupsAndDS[pairId].Add(source1Idx);
                    groupsAndDS[pairId].Add(source2Idx);
                }

                if (i % breadth == 0)
                {
                    if (CancellationToken.IsCancellationRequested)
                    {
                        return returnTable;
                    }
                    DoReportProgress(actionName, i*100/count);
                }
            }
            DoReportProgress(actionName, 100);

            // A set of three or more entries here means the group has rows from all three top
            // sources, since only those sources were added.
            int groupsABCCount = groupsAndDS
                .Where(g => g.Value.Count >= 3)
                .Select(g => g.Key)
                .Count();

            HashSet<int> clearGroupsWithAllSources = new HashSet<int>(
                groupsAndDS
                .Where(g => g.Value.Count >= 3)
                .Select(g => g.Key));

            // Counts every groups-table row whose group touches all three sources, which gives the
            // RecordsABC figure.
            int realABCRecordsCount = 0;

            actionName = "Preparing for building of intersection table";
            for (int i = 0; i < MatchEngine.FinalScoresGroupsTable.RecordCount; i++)
            {
                int pairId = (int)MatchEngine.FinalScoresGroupsTable.GetData(i, groupIDColumnId);

                if (clearGroupsWithAllSources.Contains(pairId))
                {
                    realABCRecordsCount++;
                }

                if (i % breadth == 0)//use "breadth" from previous groups calculation 
                {
                    if (CancellationToken.IsCancellationRequested)
                    {
                        return returnTable;
                    }
                    DoReportProgress(actionName, i * 100 / count);
                }
            }

            FillIntersectionTable(returnTable, sourceIds, pairsGroups, groupsABCCount, realABCRecordsCount);

            return returnTable;
        }

        /// <summary>
        /// Builds DataSourceName and TotalRecords, then RecordsA, RecordsB, … and PercentA,
        /// PercentB, … for dsCount slots, with letters taken from 'A' onward. For example, 3 gives
        /// RecordsA through RecordsC and PercentA through PercentC.
        /// </summary>
        private DataTable CreateIntersectionTableCommon(int dsCount)
        {
            var intersectionTable = new DataTable("Match Summary");
            intersectionTable.Columns.Add(new DataColumn(SummaryReportFields.DataSourceName.ToString(), typeof(string), "", MappingType.Element));
            intersectionTable.Columns.Add(new DataColumn(SummaryReportFields.TotalRecords.ToString(), typeof(int), "", MappingType.Element));

            for (int i = 0; i < dsCount; i++)
            {
                intersectionTable.Columns.Add(new DataColumn(string.Format("Records{0}", (char)(65 + i)), typeof(int), "", MappingType.Element));
            }

            for (int i = 0; i < dsCount; i++)
            {
                intersectionTable.Columns.Add(new DataColumn(string.Format("Percent{0}", (char)(65 + i)), typeof(int), "", MappingType.Element));
            }

            return intersectionTable;
        }
        /// <summary>
        /// Same layout as FillIntersectionTable for any number of slots, sized by sourceIds.Count.
        /// A row is written for each slot below the number of input mappers that has a source
        /// mapped to it.
        /// </summary>
        private void FillIntersectionTableCommon(DataTable intersectionTable, 
            Dictionary<int, int> sourceIds, 
            Dictionary<int, HashSet<int>>[,] ds, int realIntersectionCount = 0)
        {
            int dssCount = sourceIds.Count;

            int[] recordsTotalCount = new int[dssCount];

            int[,] recordsCount = new int[dssCount, dssCount];
            double[,] percentCount = new double[dssCount, dssCount];

            int dsCount = MatchEngine.InputDataMapperDict.Count;

            for (int i = 0; i < dsCount && i < dssCount; i++)
            {
                if (sourceIds.ContainsValue(i))
                {
                    var inputFileIndex = sourceIds.FirstOrDefault(x => x.Value == i).Key;
                    recordsTotalCount[i] = ((IContainer2CoordsMapper)MatchEngine.InputDataMapperDict.Values.ToList()[inputFileIndex]).RecordCount;
                }
                else
                {
                    recordsTotalCount[i] = 0;
                }
            }

            for (int i = 0; i < dssCount; i++)
            {
                for (int j = 0; j < dssCount; j++)
                {
                    recordsCount[i, j] = ds[i, j].Count;
                    // A source with no records gets 0 percent instead of a division by zero.
                    percentCount[i, j] = recordsTotalCount[i] != 0 ? 100.0 * recordsCount[i, j] / recordsTotalCount[i] : 0;
                }
            }
            for (int sourceIndex = 0; sourceIndex < dsCount; sourceIndex++)
            {
                if (sourceIds.ContainsValue(sourceIndex))
                {
                    var inputFileIndex = sourceIds.FirstOrDefault(x => x.Value == sourceIndex).Key;
                    DataRow row = intersectionTable.NewRow();
                    row[SummaryReportFields.DataSourceName.ToString()] = MatchEngine.InputDataMapperDict.Keys.ToList()[inputFileIndex];
                    row[SummaryReportFields.TotalRecords.ToString()] = ((IContainer2CoordsMapper)MatchEngine.InputDataMapperDict.Values.ToList()[inputFileIndex]).RecordCount;
                    for (int i = 0; i < dssCount; i++)
                    {
                        // Column letter i holds the number of this source's records matched in
                        // slot i; the row's own letter holds the within-source count from the
                        // diagonal.
                        row[string.Format("Records{0}", (char)(65 + i))] = recordsCount[sourceIndex, i];
                    }
                    for (int j = 0; j < dssCount; j++)
                    {
                        row[string.Format("Percent{0}", (char)(65 + j))] = percentCount[sourceIndex, j];
                    }
                    intersectionTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Variant of CalculateIntersectionCount for dsCount slots. It finds columns in a single
        /// header pass, assigns slots in InputDataMapperDict order, fills pairsGroups and, per slot
        /// and record, the pair id of each match, then collects the sources per group and writes
        /// the table. Cancellation returns the empty schema.
        /// </summary>
        public DataTable CalculateIntersectionCountCommon(int dsCount)
        {
            var returnTable = CreateIntersectionTableCommon(dsCount);

            var sourceColumnName = MatchEngine.PairsScoresTable.GetColumnNames();
            var sourceColumnId = -1;
            var sourceRecordColumnId = -1;
            var matchingSourceColumnId = -1;
            var matchingRecordColumnId = -1;
            var pairIdColumnId = -1;

            string actionName = "Grouping pairs";
            DoReportProgress(actionName, 0);
            int count = MatchEngine.FinalPairsView.RecordCount;
            int breadth = count / 100 != 0 ? count / 100 : 1;

            // One pass sets all five positions; any header that is not found leaves its id at -1.
            for (int i = 0; i < MatchEngine.FinalPairsView.ColumnCount; i++)
            {
                string colName = MatchEngine.FinalPairsView.GetColumnName(i);
                if (colName.ToUpper() == _dataSourceColumnName.ToUpper())
                {
                    sourceColumnId = i;
                }
                else if (colName.ToUpper() == _recordColumnName.ToUpper())
                {
                    sourceRecordColumnId = i;
                }
                else if (colName.ToUpper() == _matchingDataSourceColumnName.ToUpper())
                {
                    matchingSourceColumnId = i;
                }
                else if (colName.ToUpper() == _matchingRecordColumnName.ToUpper())
                {
                    matchingRecordColumnId = i;
                }
                else if (colName.ToUpper() == _pairIdColumnName.ToUpper())
                {
                    pairIdColumnId = i;
                }
            }

            Dictionary<int, HashSet<int>>[,] pairsGroups = new Dictionary<int, HashSet<int>>[dsCount, dsCount];
            Dictionary<int, Dictionary<int, int>>[] pairsRecordDocumentID = new Dictionary<int, Dictionary<int, int>>[dsCount];

            Dictionary<int, int> sourceIds = new Dictionary<int, int>();

            Dictionary<int, int> recordsPerSource = new Dictionary<int, int>();
            for (int i = 0; i < MatchEngine.InputDataMapperDict.Count; i++)
            {
                recordsPerSource.Add(i, ((IContainer2CoordsMapper)MatchEngine.InputDataMapperDict.Values.ToList()[i]).RecordCount);
            }
            // Unlike OrderBiggestSources, no sorting happens here: slot i is mapper position i.
            // Sources past dsCount are left out, and if dsCount exceeds the number of sources,
            // placeholder keys i + dsCount fill the remaining slots.
            var biggestSources = recordsPerSource
                .ToList();
            for (int i = 0; i < dsCount; i++)
            {
                if (i < biggestSources.Count)
                {
                    sourceIds.Add(biggestSources[i].Key, i);
                }
                else
                {
                    sourceIds.Add(i + dsCount, i);
                }

            }

            for (int i = 0; i < dsCount; i++)
            {
                for (int j = 0; j < dsCount; j++)
                {
                    pairsGroups[i, j] = new Dictionary<int, HashSet<int>>();
                }
                pairsRecordDocumentID[i] = new Dictionary<int, Dictionary<int, int>>();
            }

            HashSet<int> record1AndRecord2AreEqual = new HashSet<int>();

            for (int i = 0; i < MatchEngine.FinalPairsView.RecordCount; i++)
            {
                int source1Idx = (int)MatchEngine.FinalPairsView.GetData(i, sourceColumnId);
                int source2Idx = (int)MatchEngine.FinalPairsView.GetData(i, matchingSourceColumnId);

                if (source1Idx != source2Idx)
                {
                    if (sourceIds.ContainsKey(source1Idx) && sourceIds.ContainsKey(source2Idx))
                    {
                        // From here on source1Idx and source2Idx hold slot numbers, not source
                        // values, which is what the arrays are indexed by.
                        source1Idx = sourceIds[source1Idx];
                        source2Idx = sourceIds[source2Idx];

                        int row20 = (int)MatchEngine.FinalPairsView.GetData(i, sourceRecordColumnId);
                        int row30 = (int)MatchEngine.FinalPairsView.GetData(i, matchingRecordColumnId);
                        long pairsGroup = (int)MatchEngine.FinalPairsView.GetData(i, pairIdColumnId);
                        if (!pairsGroups[source1Idx, source2Idx].ContainsKey(row20))
                        {
                            pairsGroups[source1Idx, source2Idx][row20] = new HashSet<int>();
                        }
                        pairsGroups[source1Idx, source2Idx][row20].Add(row30);
                        // A pair is listed once: its matching record is found in the first source too.
                        if (!pairsGroups[source2Idx, source1Idx].ContainsKey(row30))
                        {
                            pairsGroups[source2Idx, source1Idx][row30] = new HashSet<int>();
                        }
                        pairsGroups[source2Idx, source1Idx][row30].Add(row20);
                        // Keyed by slot and record, then by matched record, keeping the pair id of
                        // the first pair seen for each record combination.
                        if (!pairsRecordDocumentID[source1Idx].ContainsKey(row20))
                        {
                            pairsRecordDocumentID[source1Idx].Add(row20, new Dictionary<int, int>());
                        }

                        if (!pairsRecordDocumentID[source1Idx][row20].ContainsKey(row30))
                        {
                            pairsRecordDocumentID[source1Idx][row20].Add(row30, (int)pairsGroup);
                        }
                    }
                }
                else
                {
                    if (sourceIds.ContainsKey(source1Idx))
                    {
                        source1Idx = sourceIds[source1Idx];

                        int record1 = (int)MatchEngine.FinalPairsView.GetData(i, sourceRecordColumnId);
                        int record2 = (int)MatchEngine.FinalPairsView.GetData(i, matchingRecordColumnId);
                        if (!pairsGroups[source1Idx, source1Idx].ContainsKey(record1))
                        {
                            pairsGroups[source1Idx, source1Idx].Add(record1, record1AndRecord2AreEqual);
                        }
                        if (!pairsGroups[source1Idx, source1Idx].ContainsKey(record2))
                        {
                            pairsGroups[source1Idx, source1Idx].Add(record2, record1AndRecord2AreEqual);
                        }
                    }
                }
                if (i % breadth == 0)
                {
                    if (CancellationToken.IsCancellationRequested)
                    {
                        return returnTable;
                    }
                    DoReportProgress(actionName, i * 100 / count);
                }
            }
            DoReportProgress(actionName, 100);

            int groupIDColumnId;

            Dictionary<int, HashSet<int>> groupsAndDS = new Dictionary<int, HashSet<int>>();
            groupIDColumnId = -1;
            sourceColumnId = -1;
            matchingSourceColumnId = -1;

            // Looks up the group id and both source columns in one pass; a missing header leaves
            // its id at -1.
            for (int i = 0; i < MatchEngine.FinalScoresGroupsTable.ColumnCount; i++)
            {
                string colName = MatchEngine.FinalScoresGroupsTable.GetColumnName(i);

                if (colName.ToUpper() == _groupIdColumnName.ToUpper())
                {
                    groupIDColumnId = i;
                }
                else if (colName.ToUpper() == _dataSourceColumnName.ToUpper())
                {
                    sourceColumnId = i;
                }
                else if (colName.ToUpper() == _matchingDataSourceColumnName.ToUpper())
                {
                    matchingSourceColumnId = i;
                }
            }

            actionName = "Calculating Data Sources in Groups";
            DoReportProgress(actionName, 0);
            count = MatchEngine.FinalScoresGroupsTable.RecordCount;
            breadth = count / 100 != 0 ? count / 100 : 1;

            // Builds the same group-to-sources map as in CalculateIntersectionCount, counting only
            // rows whose two sources have slots.
            for (int i = 0; i < MatchEngine.FinalScoresGroupsTable.RecordCount; i++)
            {
                int PairId = (int)MatchEngine.FinalScoresGroupsTable.GetData(i, groupIDColumnId);
                int source1Idx = (int)MatchEngine.FinalScoresGroupsTable.GetData(i, sourceColumnId);
                int source2Idx = (int) MatchEngine.FinalScoresGroupsTable.GetData(i, matchingSourceColumnId);
                if (sourceIds.ContainsKey(source1Idx) && sourceIds.ContainsKey(source2Idx))
                {
                    if (!groupsAndDS.ContainsKey(PairId))
                    {
                        groupsAndDS.Add(PairId, new HashSet<int>());//key - group number, value - hashset of data sources
                    }
                    groupsAndDS[PairId].Add(source1Idx);
                    groupsAndDS[PairId].Add(source2Idx);
                }


                if (i % breadth == 0)
                {
                    if (CancellationToken.IsCancellationRequested)
                    {
                        return returnTable;
                    }
                    DoReportProgress(actionName, i * 100 / count);
                }
            }
            DoReportProgress(actionName, 100);

            // Passes 0 for the intersection count, so the table built here holds only the per-slot
            // records and percents.
            FillIntersectionTableCommon(returnTable, sourceIds, pairsGroups, 0);

            return returnTable;
        }
    }
}
