using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gardelio.Data;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>
    /// The survivorship rules of a match result's groups table, one per data field, in the order
    /// they apply, and their two runs: DetermineMasterRecord flags one master record in each group,
    /// OverwriteData writes each field's surviving value into the group's records. The rules are
    /// the rows of a grid (columns Field, Operation, Overwrite If, Do Not Overwrite If, Overwrite
    /// Only Empty Values, Overwrite With Empty Values). A run is cancelled through
    /// DataEvents.CancellationToken (OperationCanceledException).
    /// </summary>
    public class ResultsOverwritter : IContainer2CoordsMapper
    {
        public const string Longest = "Longest";
        public const string Shortest = "Shortest";
        public const string Max = "Max";
        public const string Min = "Min";
        public const string MostPopular = "Most Popular";
        public const string FromMaster = "From Master";
        public const string FromTheBestRecord = "From The Best Record";
        public const string MergeAllValuesInOne = "Merge All Values In One";

        public const string NoCondition = "No Condition";
        public const string FieldContainsEmptyValue = "Field Contains Empty Value";
        public const string FieldToOverwriteFromIsEmpty = "Field to Overwrite FROM IS Empty";
        public const string RecordIsSelected = "Record is Selected";
        public const string RecordIsFlaggedAsNotDuplicate = "Record is Flagged as Not Duplicate";
        public const string RecordIsFlaggedAsMaster = "Record is Flagged as Master";

        /// <summary>What separates the values that Merge All Values In One joins.</summary>
        public const string MergeSeparator = ", ";

        private static readonly string[] ColumnNames =
            { "Field", "Operation", "Overwrite If", "Do Not Overwrite If", "Overwrite Only Empty Values", "Overwrite With Empty Values" };

        private readonly ITable2CoordsMapper _groupsTable;
        private List<OverwriteFieldRule> _rules = new List<OverwriteFieldRule>();

        /// <summary>Rules for the given fields of the groups table, in their order, with no operation.</summary>
        public ResultsOverwritter(ITable2CoordsMapper groupsTable, IEnumerable<string> fieldNames)
        {
            _groupsTable = groupsTable;
            _rules.AddRange(fieldNames.Select(f => new OverwriteFieldRule(f)));
        }

        public DataEvents.ProgressDelegate OnProgress { get; set; }

        /// <summary>Called when a rule's setting or place changes.</summary>
        public Action OnRulesChanged { get; set; }

        /// <summary>The rules, in the order they apply.</summary>
        public List<OverwriteFieldRule> OverwriteFieldRulesList
        {
            get => _rules;
            set => _rules = value ?? new List<OverwriteFieldRule>();
        }

        /// <summary>Moves the rule at row one place up; row follows it.</summary>
        public void MoveUp(ref int row)
        {
            if (row <= 0 || row >= _rules.Count)
                return;
            Swap(row, row - 1);
            row--;
        }

        /// <summary>Moves the rule at row one place down; row follows it.</summary>
        public void MoveDown(ref int row)
        {
            if (row < 0 || row >= _rules.Count - 1)
                return;
            Swap(row, row + 1);
            row++;
        }

        private void Swap(int a, int b)
        {
            var rule = _rules[a];
            _rules[a] = _rules[b];
            _rules[b] = rule;
            OnRulesChanged?.Invoke();
        }

        /// <summary>
        /// Flags one master record in each group: the rules with an operation, in their order,
        /// each keep of the group's remaining records those whose field has the best value by the
        /// operation (the longest, the shortest, the greatest, the least, the most frequent;
        /// empty values count only when all are empty); the first record left is the master.
        /// Nothing changes when no rule has an operation.
        /// </summary>
        public void DetermineMasterRecord()
        {
            var rules = ActiveRules().ToList();
            if (rules.Count == 0)
                return;
            var masterCol = Column(MatchEngine.MasterFieldName);
            RunOnGroups(members =>
            {
                var candidates = members;
                foreach (var rule in rules)
                {
                    var values = candidates.Select(r => Text(r, rule.Item2)).ToList();
                    var best = BestValue(rule.Item1.Operation, values);
                    if (best == null)
                        continue;
                    candidates = candidates.Where((r, i) => SameValue(rule.Item1.Operation, values[i], best)).ToList();
                    if (candidates.Count == 1)
                        break;
                }
                foreach (var row in members)
                    _groupsTable.SetData(row == candidates[0], row, masterCol);
            });
        }

        /// <summary>
        /// Writes, for each rule with an operation in its order, the field's surviving value of
        /// each group (by the operation, from all the group's records) into the group's records
        /// that the rule's conditions let it overwrite.
        /// </summary>
        public void OverwriteData()
        {
            var rules = ActiveRules().ToList();
            if (rules.Count == 0)
                return;
            var masterCol = Column(MatchEngine.MasterFieldName);
            var selectedCol = Column(MatchEngine.SelectedFieldName);
            var notDuplicateCol = Column(MatchEngine.NotDuplicateFieldName);
            var scoreCol = Column(MatchEngine.SimilarityFieldName);
            RunOnGroups(members =>
            {
                foreach (var rule in rules)
                {
                    var col = rule.Item2;
                    string value;
                    switch (rule.Item1.Operation)
                    {
                        case FromMaster:
                            var master = members.Where(r => IsTrue(r, masterCol)).DefaultIfEmpty(-1).First();
                            if (master < 0)
                                continue;
                            value = Text(master, col);
                            break;
                        case FromTheBestRecord:
                            var bestRecord = members.OrderByDescending(r => Number(_groupsTable.GetData(r, scoreCol)) ?? double.MinValue).First();
                            value = Text(bestRecord, col);
                            break;
                        case MergeAllValuesInOne:
                            value = string.Join(MergeSeparator, members.Select(r => Text(r, col)).Where(v => !IsEmpty(v)).Select(v => v.Trim()).Distinct());
                            break;
                        default:
                            value = BestValue(rule.Item1.Operation, members.Select(r => Text(r, col)).ToList()) ?? string.Empty;
                            break;
                    }

                    foreach (var row in members)
                    {
                        var current = Text(row, col);
                        if (rule.Item1.OverwriteOnlyEmptyValues && !IsEmpty(current))
                            continue;
                        if (IsEmpty(value) && !rule.Item1.OverwriteWithEmptyValues)
                            continue;
                        if (rule.Item1.OverwriteIf != NoCondition && !Holds(rule.Item1.OverwriteIf, row, current, value, masterCol, selectedCol, notDuplicateCol))
                            continue;
                        if (Holds(rule.Item1.DoNotOverwriteIf, row, current, value, masterCol, selectedCol, notDuplicateCol))
                            continue;
                        if (current != value)
                            _groupsTable.SetData(value, row, col);
                    }
                }
            });
        }

        /// <summary>Whether a condition holds for a record (No Condition, or an empty one, never does).</summary>
        private bool Holds(string condition, int row, string current, string value, int masterCol, int selectedCol, int notDuplicateCol)
        {
            switch (condition)
            {
                case FieldContainsEmptyValue:
                    return IsEmpty(current);
                case FieldToOverwriteFromIsEmpty:
                    return IsEmpty(value);
                case RecordIsSelected:
                    return IsTrue(row, selectedCol);
                case RecordIsFlaggedAsNotDuplicate:
                    return IsTrue(row, notDuplicateCol);
                case RecordIsFlaggedAsMaster:
                    return IsTrue(row, masterCol);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The best of the values that are not empty by an aggregate operation; null when all are
        /// empty. Max and Min compare numbers as numbers when all the values are numbers.
        /// </summary>
        private static string BestValue(string operation, IList<string> values)
        {
            var filled = values.Where(v => !IsEmpty(v)).ToList();
            if (filled.Count == 0)
                return null;
            switch (operation)
            {
                case Longest:
                    return filled.Aggregate((a, b) => b.Length > a.Length ? b : a);
                case Shortest:
                    return filled.Aggregate((a, b) => b.Length < a.Length ? b : a);
                case Max:
                    return filled.Aggregate((a, b) => Compare(b, a, filled) > 0 ? b : a);
                case Min:
                    return filled.Aggregate((a, b) => Compare(b, a, filled) < 0 ? b : a);
                case MostPopular:
                    return filled.GroupBy(v => v).OrderByDescending(g => g.Count()).First().Key;
                default:
                    return null;
            }
        }

        /// <summary>Whether a value is as good as the best one by the operation (the same length for the length rules).</summary>
        private static bool SameValue(string operation, string value, string best)
        {
            if (IsEmpty(value))
                return false;
            return operation == Longest || operation == Shortest ? value.Length == best.Length : value == best;
        }

        private static int Compare(string a, string b, IList<string> all)
        {
            if (all.All(v => Number(v) != null))
                return Number(a).Value.CompareTo(Number(b).Value);
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        private static double? Number(object value)
        {
            if (value is double d)
                return d;
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var number))
                return number;
            return null;
        }

        private static bool IsEmpty(string value) => string.IsNullOrWhiteSpace(value);

        private string Text(int row, int col)
        {
            var value = _groupsTable.GetData(row, col);
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private bool IsTrue(int row, int col) => col >= 0 && _groupsTable.GetData(row, col) is bool b && b;

        /// <summary>The rules with an operation whose field the table has, with the field's column.</summary>
        private IEnumerable<Tuple<OverwriteFieldRule, int>> ActiveRules()
        {
            return _rules.Where(r => !string.IsNullOrEmpty(r.Operation))
                .Select(r => Tuple.Create(r, Column(r.FieldName))).Where(t => t.Item2 >= 0);
        }

        private int Column(string name)
        {
            for (var i = 0; i < _groupsTable.ColumnCount; i++)
                if (_groupsTable.GetColumnName(i) == name)
                    return i;
            return -1;
        }

        /// <summary>Runs the action on the rows of each group (by Group ID, in the table's order), telling the progress.</summary>
        private void RunOnGroups(Action<List<int>> action)
        {
            var groupCol = Column(MatchEngine.GroupIdFieldName);
            var groups = new Dictionary<int, List<int>>();
            var order = new List<int>();
            for (var row = 0; row < _groupsTable.RecordCount; row++)
            {
                var id = (int)(Number(_groupsTable.GetData(row, groupCol)) ?? 0);
                if (id <= 0)
                    continue;
                if (!groups.TryGetValue(id, out var members))
                {
                    groups[id] = members = new List<int>();
                    order.Add(id);
                }
                members.Add(row);
            }

            for (var i = 0; i < order.Count; i++)
            {
                DataEvents.CancellationToken.ThrowIfCancellationRequested();
                action(groups[order[i]]);
                OnProgress?.Invoke(i + 1, string.Empty, "groups", string.Empty, order.Count);
            }
        }

        #region IContainer2CoordsMapper (the rules as grid rows)

        public int RecordCount => _rules.Count;

        public int ColumnCount => ColumnNames.Length;

        public string GetColumnName(int colIndex) => ColumnNames[colIndex];

        public object GetData(int rowIndex, int colIndex)
        {
            var rule = _rules[rowIndex];
            switch (colIndex)
            {
                case 0: return rule.FieldName;
                case 1: return rule.Operation;
                case 2: return rule.OverwriteIf;
                case 3: return rule.DoNotOverwriteIf;
                case 4: return rule.OverwriteOnlyEmptyValues;
                default: return rule.OverwriteWithEmptyValues;
            }
        }

        /// <summary>Sets a rule's setting; the field a rule is for stays.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            var rule = _rules[rowIndex];
            var text = obj == null || obj is DBNull ? string.Empty : obj.ToString();
            switch (colIndex)
            {
                case 1: rule.Operation = text; break;
                case 2: rule.OverwriteIf = text.Length == 0 ? NoCondition : text; break;
                case 3: rule.DoNotOverwriteIf = text.Length == 0 ? NoCondition : text; break;
                case 4: rule.OverwriteOnlyEmptyValues = obj is bool only && only; break;
                case 5: rule.OverwriteWithEmptyValues = obj is bool with && with; break;
            }
            OnRulesChanged?.Invoke();
        }

        #endregion
    }
}
