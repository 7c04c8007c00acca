using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using gardelio.ApplicationSettings;
using gardelio.Data;
using gardelio.Data.QualityII;
using gardelio.DataProfile;
using gardelio.DataProfile.MapChart;
using gardelio.XtraGridHelper;
using VelviNex.Api.Profiler_not_GUI.EventArgs;

namespace gardelio.Profiler
{
    /// <summary>
    /// Profiles the columns of a table: reads every record once and works out for each column
    /// its type, counts, extremes and lengths, the matches of the selected patterns and (in a
    /// full profile) of the selected dictionaries, the frequency of each value and the records of
    /// each US state or Canadian province. The profiler is itself a table of the results: one
    /// record per profiled column, one column per statistic (see GetColumnName).
    /// <para>
    /// A column's type: EmptyOrNull when every value is empty; else the type of the patterns that
    /// match the most values, when they match at least TypeShare of the non-empty values; else
    /// the kind of characters of the values (ProfTypes Char to String).
    /// </para>
    /// </summary>
    public class Profiler : IContainer2CoordsMapper, IDisposable
    {
        /// <summary>The share of the non-empty values that patterns of one type must match to give the column that type.</summary>
        public const double TypeShare = 0.9;

        /// <summary>The share of the non-empty values that must name a state or province for the column to be counted by them.</summary>
        public const double RegionShare = 0.5;

        /// <summary>ProfilingProgress is raised after each this many records.</summary>
        public const int ProgressStep = 1000;

        private static readonly string[] FixedFields =
        {
            "Column", "Type", "Records", "Empty", "Unique", "Valid", "Min", "Max", "Min length", "Max length",
            "Average length", "Most frequent value"
        };

        private readonly IContainer2CoordsMapper _input;
        private readonly string _path;
        private readonly List<ColumnProfile> _columns = new List<ColumnProfile>();
        private PatternOptionItem[] _usedPatterns = new PatternOptionItem[0];
        private DictionaryItem[] _usedDictionaries = new DictionaryItem[0];

        /// <summary>Called with the folder of the profile's tables when its drive is nearly full.</summary>
        public DataEvents.MinSpaceReachedDelegate OnMinSpaceReached;

        public event EventHandler<ProfilerDictionariesEventArgs> BeforeLoadingProfilerDictionaries;
        public event EventHandler<LoadingProfilerDictionariesEventArgs> LoadingProfilerDictionaries;
        public event EventHandler<ProfilingColumnsEventArgs> ProfilingColumns;
        public event EventHandler<ProfileCreatedEventArgs> ProfilingProgress;
        public event EventHandler<ColumnProfiledEventArgs> FinishedProfilingColumn;
        public event EventHandler<PostprocessingEventArgs> Postprocessing;
        public event EventHandler<CancelableEventArgs> ColumnPostprocessed;

        /// <summary>
        /// A profiler of input that keeps its tables in a folder "profile" under path (the tables'
        /// common folder when path is empty). With usePredefinedOptions it profiles with the
        /// predefined patterns and the program's own dictionaries; otherwise with the ones set in
        /// Patterns and Dictionaries (none until they are set).
        /// </summary>
        public Profiler(IContainer2CoordsMapper input, string path, string dataSourceName, bool usePredefinedOptions = false)
        {
            _input = input;
            _path = string.IsNullOrEmpty(path) ? null : Path.Combine(path, "profile");
            DataSourceName = dataSourceName;
            if (usePredefinedOptions)
            {
                var patterns = new PatternOptionItems();
                patterns.FillInWithPredefinedPatterns();
                Patterns = patterns.Items.ToList();
                var dictionaries = new DictionaryItems();
                dictionaries.FillWithDefaultDictionaries();
                Dictionaries = dictionaries.ToList();
            }
        }

        public string DataSourceName { get; }

        /// <summary>The patterns the next profile counts and takes types from, in order.</summary>
        public IList<PatternOptionItem> Patterns { get; set; } = new List<PatternOptionItem>();

        /// <summary>The dictionaries the next full profile looks values up in.</summary>
        public IList<DictionaryItem> Dictionaries { get; set; } = new List<DictionaryItem>();

        /// <summary>Keep the tables of the profile in memory instead of on disk.</summary>
        public bool InMemory { get; set; }

        /// <summary>Whether the last profile was a full one (every statistic) rather than a short one (the types).</summary>
        public bool IsFullProfile { get; private set; }

        /// <summary>Whether the last profile was stopped by a cancel; it then holds no columns.</summary>
        public bool IsCancelled { get; private set; }

        /// <summary>The patterns and dictionaries the last profile used, in the order of its counts.</summary>
        public IReadOnlyList<PatternOptionItem> UsedPatterns => _usedPatterns;

        public IReadOnlyList<DictionaryItem> UsedDictionaries => _usedDictionaries;

        /// <summary>The profile of the i-th profiled column.</summary>
        public ColumnProfile this[int index] => _columns[index];

        #region Analyze

        /// <summary>
        /// Profiles the columns of the input with these indexes, replacing the last profile. A
        /// full profile works out every statistic; a short one the types, counts, extremes, lengths
        /// and pattern matches. A cancel (through the events' Cancel or the program's
        /// cancellation token) stops it and leaves no columns, with IsCancelled set. A pattern that
        /// is not a valid regular expression throws ArgumentException.
        /// </summary>
        public void Analyze(List<int> columnIndexes, bool fullProfiling)
        {
            Analyze(columnIndexes, fullProfiling, _input);
        }

        /// <summary>As Analyze, reading the records from source (a view of the input) instead of the input itself.</summary>
        internal void Analyze(List<int> columnIndexes, bool fullProfiling, IContainer2CoordsMapper source)
        {
            ClearColumns();
            IsCancelled = false;
            IsFullProfile = fullProfiling;
            _usedPatterns = (Patterns ?? new List<PatternOptionItem>()).Where(p => p.Selected).ToArray();
            _usedDictionaries = fullProfiling ? (Dictionaries ?? new List<DictionaryItem>()).Where(d => d.Selected).ToArray() : new DictionaryItem[0];
            var regexes = _usedPatterns.Select(p => new Regex(p.Pattern, RegexOptions.CultureInvariant)).ToArray();

            var dictionaries = new List<HashSet<string>>();
            if (_usedDictionaries.Length > 0)
            {
                BeforeLoadingProfilerDictionaries?.Invoke(this, new ProfilerDictionariesEventArgs(_usedDictionaries.Length));
                foreach (var dictionary in _usedDictionaries)
                {
                    dictionaries.Add(dictionary.LoadEntries());
                    LoadingProfilerDictionaries?.Invoke(this, new LoadingProfilerDictionariesEventArgs(dictionary.Name));
                }
            }

            var recordCount = source.RecordCount;
            var start = new ProfilingColumnsEventArgs(recordCount,
                "Profiling " + columnIndexes.Count + " columns of " + recordCount + " records");
            ProfilingColumns?.Invoke(this, start);
            if (Cancelled(start.Cancel))
                return;

            var accumulators = columnIndexes.Select(c => new ColumnAccumulator(regexes, _usedPatterns.Select(p => p.Type).ToArray(), dictionaries, fullProfiling)).ToArray();
            var sinceLastStep = 0;
            for (var row = 0; row < recordCount; row++)
            {
                for (var i = 0; i < columnIndexes.Count; i++)
                    accumulators[i].Add(source.GetData(row, columnIndexes[i]));
                if (++sinceLastStep == ProgressStep || row == recordCount - 1)
                {
                    var progress = new ProfileCreatedEventArgs(sinceLastStep);
                    ProfilingProgress?.Invoke(this, progress);
                    sinceLastStep = 0;
                    if (Cancelled(progress.Cancel))
                        return;
                }
            }

            for (var i = 0; i < columnIndexes.Count; i++)
            {
                var column = new ColumnProfile(source.GetColumnName(columnIndexes[i]), columnIndexes[i]);
                accumulators[i].Finish(column, _usedPatterns);
                _columns.Add(column);
                FinishedProfilingColumn?.Invoke(this, new ColumnProfiledEventArgs(column.ColumnName));
            }

            Postprocessing?.Invoke(this, new PostprocessingEventArgs("Keeping the profiles of the columns", _columns.Count));
            for (var i = 0; i < _columns.Count; i++)
            {
                if (fullProfiling)
                    KeepTables(_columns[i], accumulators[i]);
                var postprocessed = new CancelableEventArgs();
                ColumnPostprocessed?.Invoke(this, postprocessed);
                if (Cancelled(postprocessed.Cancel))
                    return;
            }
        }

        private bool Cancelled(bool cancel)
        {
            if (!cancel && !DataEvents.CancellationToken.IsCancellationRequested)
                return false;
            ClearColumns();
            IsCancelled = true;
            return true;
        }

        /// <summary>Writes the frequencies of a column and, for a column of states or provinces, their counts.</summary>
        private void KeepTables(ColumnProfile column, ColumnAccumulator accumulator)
        {
            if (!InMemory && _path != null)
            {
                Directory.CreateDirectory(_path);
                if (!DriveSpaceHelper.IsMinSpaceOnDriveFree(_path, out _, out _))
                    OnMinSpaceReached?.Invoke(_path);
            }

            column.Frequencies = NewTable(column, "frequencies");
            column.Frequencies.AddField("Value", typeof(string));
            column.Frequencies.AddField("Count", typeof(int));
            column.Frequencies.AddField("Frequency", typeof(double));
            foreach (var value in accumulator.Frequencies.OrderByDescending(f => f.Value).ThenBy(f => f.Key, StringComparer.Ordinal))
                column.Frequencies.AddRecord(new object[] { value.Key, value.Value, 100.0 * value.Value / column.RecordCount });
            column.Frequencies.Flush();

            if (accumulator.RegionCounts.Count == 0 || accumulator.RegionCounts.Values.Sum() < RegionShare * column.NonEmptyCount)
                return;
            column.RegionCounts = NewTable(column, "regions");
            column.RegionCounts.AddField("Value", typeof(string));
            column.RegionCounts.AddField("Count", typeof(int));
            foreach (var region in accumulator.RegionCounts.OrderByDescending(r => r.Value).ThenBy(r => r.Key, StringComparer.Ordinal))
                column.RegionCounts.AddRecord(new object[] { region.Key, region.Value });
            column.RegionCounts.Flush();
        }

        private OnDriveTable NewTable(ColumnProfile column, string kind)
        {
            var name = DataSourceName + " " + column.ColumnName + " " + kind;
            var table = new OnDriveTable(_path, "profile_" + Guid.NewGuid().ToString("N"), FileAccess.ReadWrite, FileShare.ReadWrite,
                true, false, InMemory ? OperationModes.Memory : OperationModes.Default, true, OnDriveTable.PrioritiesForMemory.PreferDisk, 0);
            table.Name = name;
            return table;
        }

        private void ClearColumns()
        {
            foreach (var column in _columns)
                column.Dispose();
            _columns.Clear();
        }

        #endregion

        #region The results as a table

        /// <summary>The profiled columns.</summary>
        public int RecordCount => _columns.Count;

        /// <summary>The statistics: the fixed ones, then one per pattern and one per dictionary of the last profile.</summary>
        public int ColumnCount => FixedFields.Length + _usedPatterns.Length + _usedDictionaries.Length;

        public string GetColumnName(int colIndex)
        {
            if (colIndex < FixedFields.Length)
                return FixedFields[colIndex];
            colIndex -= FixedFields.Length;
            if (colIndex < _usedPatterns.Length)
                return "Pattern: " + _usedPatterns[colIndex].Name;
            return "Dictionary: " + _usedDictionaries[colIndex - _usedPatterns.Length].Name;
        }

        public object GetData(int rowIndex, int colIndex)
        {
            var column = _columns[rowIndex];
            switch (colIndex)
            {
                case 0: return column.ColumnName;
                case 1: return column.Type.Description;
                case 2: return column.RecordCount;
                case 3: return column.EmptyCount;
                case 4: return column.UniqueCount < 0 ? null : (object)column.UniqueCount;
                case 5: return column.ValidCount;
                case 6: return Format(column.Min);
                case 7: return Format(column.Max);
                case 8: return column.MinLength;
                case 9: return column.MaxLength;
                case 10: return column.AverageLength.HasValue ? (object)Math.Round(column.AverageLength.Value, 2) : null;
                case 11: return column.MostFrequentValue;
            }
            colIndex -= FixedFields.Length;
            if (colIndex < _usedPatterns.Length)
                return column.PatternMatchCounts[colIndex];
            return column.DictionaryMatchCounts[colIndex - _usedPatterns.Length];
        }

        /// <summary>The profile cannot be changed.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            throw new NotSupportedException("A profile cannot be changed.");
        }

        /// <summary>Writes the results table as UTF-8 text: a line of the statistics' names, then a line per column, tab-separated.</summary>
        public void SaveToTabDelimitedFile(string fileName)
        {
            var text = new StringBuilder();
            text.AppendLine(string.Join("\t", Enumerable.Range(0, ColumnCount).Select(GetColumnName)));
            for (var row = 0; row < RecordCount; row++)
                text.AppendLine(string.Join("\t", Enumerable.Range(0, ColumnCount)
                    .Select(c => Convert.ToString(GetData(row, c), CultureInfo.InvariantCulture))));
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        private static object Format(object value)
        {
            if (value is double number)
                return number.ToString("G15", CultureInfo.InvariantCulture);
            if (value is DateTime date)
                return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return value;
        }

        #endregion

        public void Dispose()
        {
            ClearColumns();
        }

        /// <summary>What the profiler gathers of one column while it reads the records.</summary>
        private sealed class ColumnAccumulator
        {
            private readonly Regex[] _regexes;
            private readonly RegexTypeGuesser.Types[] _patternTypes;
            private readonly List<HashSet<string>> _dictionaries;
            private readonly bool _full;
            private readonly int[] _patternCounts;
            private readonly int[] _dictionaryCounts;
            private readonly Dictionary<ProfTypes, int> _classCounts = new Dictionary<ProfTypes, int>();
            private readonly Dictionary<RegexTypeGuesser.Types, int> _typeCounts = new Dictionary<RegexTypeGuesser.Types, int>();
            private readonly HashSet<RegexTypeGuesser.Types> _matchedTypes = new HashSet<RegexTypeGuesser.Types>();
            private int _records;
            private int _empty;
            private long _lengthSum;
            private int _minLength = int.MaxValue;
            private int _maxLength;
            private bool _allNumbers = true;
            private bool _allDates = true;
            private double _minNumber = double.MaxValue;
            private double _maxNumber = double.MinValue;
            private DateTime _minDate = DateTime.MaxValue;
            private DateTime _maxDate = DateTime.MinValue;
            private string _minText;
            private string _maxText;

            public ColumnAccumulator(Regex[] regexes, RegexTypeGuesser.Types[] patternTypes, List<HashSet<string>> dictionaries, bool full)
            {
                _regexes = regexes;
                _patternTypes = patternTypes;
                _dictionaries = dictionaries;
                _full = full;
                _patternCounts = new int[regexes.Length];
                _dictionaryCounts = new int[dictionaries.Count];
            }

            public Dictionary<string, int> Frequencies { get; } = new Dictionary<string, int>(StringComparer.Ordinal);

            public Dictionary<string, int> RegionCounts { get; } = new Dictionary<string, int>(StringComparer.Ordinal);

            public void Add(object value)
            {
                _records++;
                var text = ToText(value);
                if (string.IsNullOrWhiteSpace(text))
                {
                    _empty++;
                    return;
                }

                var trimmed = text.Trim();
                _lengthSum += text.Length;
                _minLength = Math.Min(_minLength, text.Length);
                _maxLength = Math.Max(_maxLength, text.Length);
                AddExtremes(value, text, trimmed);

                var valueClass = Classify(trimmed);
                _classCounts[valueClass] = _classCounts.TryGetValue(valueClass, out var classCount) ? classCount + 1 : 1;

                _matchedTypes.Clear();
                for (var i = 0; i < _regexes.Length; i++)
                {
                    if (!_regexes[i].IsMatch(trimmed))
                        continue;
                    _patternCounts[i]++;
                    _matchedTypes.Add(_patternTypes[i]);
                }
                foreach (var type in _matchedTypes)
                    _typeCounts[type] = _typeCounts.TryGetValue(type, out var typeCount) ? typeCount + 1 : 1;

                if (!_full)
                    return;
                Frequencies[text] = Frequencies.TryGetValue(text, out var count) ? count + 1 : 1;
                for (var i = 0; i < _dictionaries.Count; i++)
                {
                    if (_dictionaries[i].Contains(trimmed))
                        _dictionaryCounts[i]++;
                }
                var region = ProfilerMapHelper.FindRegion(trimmed);
                if (region != null)
                    RegionCounts[region.Code] = RegionCounts.TryGetValue(region.Code, out var regionCount) ? regionCount + 1 : 1;
            }

            /// <summary>Puts what was gathered into the column's profile; patterns are the ones the regexes were made of.</summary>
            public void Finish(ColumnProfile column, PatternOptionItem[] patterns)
            {
                column.RecordCount = _records;
                column.EmptyCount = _empty;
                column.PatternMatchCounts = _patternCounts;
                column.DictionaryMatchCounts = _dictionaryCounts;
                var nonEmpty = _records - _empty;
                if (nonEmpty == 0)
                {
                    column.Type.SetType(ProfTypes.EmptyOrNull, ProfSource.BuiltIn);
                    column.UniqueCount = _full ? 0 : -1;
                    return;
                }

                column.MinLength = _minLength;
                column.MaxLength = _maxLength;
                column.AverageLength = (double)_lengthSum / nonEmpty;
                column.Min = _allNumbers ? (object)_minNumber : _allDates ? (object)_minDate : _minText;
                column.Max = _allNumbers ? (object)_maxNumber : _allDates ? (object)_maxDate : _maxText;
                if (_full)
                {
                    column.UniqueCount = Frequencies.Count;
                    column.MostFrequentValue = Frequencies.OrderByDescending(f => f.Value).ThenBy(f => f.Key, StringComparer.Ordinal).First().Key;
                }

                // The pattern type matched by the most values, the first in pattern order on a tie.
                var best = patterns.Select(p => p.Type).Distinct()
                    .Where(t => RegexTypeGuesser.ToProfType(t).HasValue && _typeCounts.ContainsKey(t))
                    .OrderByDescending(t => _typeCounts[t]).Select(t => (RegexTypeGuesser.Types?)t).FirstOrDefault();
                if (best.HasValue && _typeCounts[best.Value] >= TypeShare * nonEmpty)
                {
                    column.Type.SetType(RegexTypeGuesser.ToProfType(best.Value).Value, ProfSource.BuiltIn);
                    column.ValidCount = _typeCounts[best.Value];
                    return;
                }

                var type = CombineClasses(_classCounts.Keys);
                column.Type.SetType(type, ProfSource.BuiltIn);
                column.ValidCount = type == ProfTypes.Mixed ? nonEmpty : _classCounts.Where(c => Fits(c.Key, type)).Sum(c => c.Value);
            }

            private void AddExtremes(object value, string text, string trimmed)
            {
                var isNumber = TryNumber(value, trimmed, out var number);
                if (isNumber)
                {
                    _minNumber = Math.Min(_minNumber, number);
                    _maxNumber = Math.Max(_maxNumber, number);
                }
                _allNumbers &= isNumber;

                var date = value is DateTime typed ? typed : DateTime.MinValue;
                var isDate = value is DateTime
                             || !isNumber && DateTime.TryParse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date);
                if (isDate)
                {
                    _minDate = date < _minDate ? date : _minDate;
                    _maxDate = date > _maxDate ? date : _maxDate;
                }
                _allDates &= isDate;

                if (_minText == null || string.CompareOrdinal(text, _minText) < 0)
                    _minText = text;
                if (_maxText == null || string.CompareOrdinal(text, _maxText) > 0)
                    _maxText = text;
            }
        }

        /// <summary>The text of a value as the profile reads it; null for null and DBNull.</summary>
        internal static string ToText(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return null;
                case string text:
                    return text;
                case DateTime date:
                    return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        private static bool TryNumber(object value, string text, out double number)
        {
            if (value is IConvertible && !(value is string) && !(value is DateTime) && !(value is bool) && !(value is char))
            {
                number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// The kind of characters of a non-empty value: only digits (Digit), a number with a sign,
        /// point or thousands separators (Numeric), only letters (Char), letters and digits
        /// (Alphanumeric), only punctuation and symbols (Punct), letters with spaces or
        /// punctuation (String), or digits with spaces or punctuation that make no number (Mixed).
        /// </summary>
        internal static ProfTypes Classify(string value)
        {
            bool letter = false, digit = false, other = false;
            foreach (var c in value)
            {
                if (char.IsLetter(c))
                    letter = true;
                else if (char.IsDigit(c))
                    digit = true;
                else
                    other = true;
            }
            if (!letter && !digit)
                return ProfTypes.Punct;
            if (!letter && !other)
                return ProfTypes.Digit;
            if (!letter && double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _))
                return ProfTypes.Numeric;
            if (!digit && !other)
                return ProfTypes.Char;
            if (!other)
                return ProfTypes.Alphanumeric;
            return letter ? ProfTypes.String : ProfTypes.Mixed;
        }

        /// <summary>The kind of a column from the kinds of its values (see Classify).</summary>
        internal static ProfTypes CombineClasses(IEnumerable<ProfTypes> classes)
        {
            var set = new HashSet<ProfTypes>(classes);
            if (set.Count == 1)
                return set.First();
            if (set.IsSubsetOf(new[] { ProfTypes.Digit, ProfTypes.Numeric }))
                return ProfTypes.Numeric;
            if (set.IsSubsetOf(new[] { ProfTypes.Char, ProfTypes.Alphanumeric }))
                return ProfTypes.Alphanumeric;
            if (set.IsSubsetOf(new[] { ProfTypes.Char, ProfTypes.Alphanumeric, ProfTypes.String }))
                return ProfTypes.String;
            return ProfTypes.Mixed;
        }

        /// <summary>Whether a value of one kind of characters is a value of a column of the other.</summary>
        private static bool Fits(ProfTypes valueClass, ProfTypes columnType)
        {
            switch (columnType)
            {
                case ProfTypes.Numeric: return valueClass == ProfTypes.Digit || valueClass == ProfTypes.Numeric;
                case ProfTypes.Alphanumeric: return valueClass == ProfTypes.Char || valueClass == ProfTypes.Alphanumeric;
                case ProfTypes.String: return valueClass == ProfTypes.Char || valueClass == ProfTypes.Alphanumeric || valueClass == ProfTypes.String;
                default: return valueClass == columnType;
            }
        }
    }
}
