using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gardelio.Data.DataTransformation.WordSmith;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// The WordSmith dictionary of a column. Its table (VisualizationTable) lists the phrases of
    /// one to MaxCount words found in the column's values (split at SeparatorChars), each with how
    /// often it was found, its replacement, the new column it goes to, its priority and whether
    /// it is deleted. The rows the user filled in are the dictionary's entries
    /// (WordsToReplaceDictionary: those with a replacement or deleted; NewColumnsDictionary:
    /// those with a new column), keyed by their words in lower case. Applied to a value, the
    /// entries are taken by priority (1 first), longer phrases first, and their words are matched
    /// whatever their case. The dictionary is saved as a tab-delimited file with a line of column
    /// names (WORDSFOUND left out) and loaded from one.
    /// </summary>
    public class WordSmithVisualizator : IDisposable
    {
        /// <summary>The columns of VisualizationTable, in order.</summary>
        public enum Fields
        {
            WORDS,
            REPLACEMENT,
            NEWCOLUMNNAME,
            PRIORITY,
            TODELETE,
            /// <summary>How many words the phrase has.</summary>
            WORDCOUNT,
            /// <summary>How often the phrase was found in the column.</summary>
            WORDSFOUND
        }

        /// <summary>What the user filled in on a row of the table.</summary>
        public class RowInfo
        {
            public string Words { get; set; }
            public string Replacement { get; set; }
            public string NewColumnName { get; set; }
            public int Priority { get; set; }
            public bool ToDelete { get; set; }
        }

        public const int DefaultPriority = 5;
        public const int HighestPriority = 1;
        public const int LowestPriority = 100;
        public const int DefaultMaxCount = 2;
        public const string DefaultSeparatorChars = " ,.;:!?/\\()\"\t";

        private const int ProgressInterval = 1000;

        /// <summary>The phrases found since the last Clear, by their words in lower case.</summary>
        private readonly Dictionary<string, FoundPhrase> _found = new Dictionary<string, FoundPhrase>();

        private sealed class FoundPhrase
        {
            public string Words;
            public int WordCount;
            public int Count;
        }

        public WordSmithVisualizator(string tempDataPath)
        {
            TempDataPath = tempDataPath;
            MaxCount = DefaultMaxCount;
            SeparatorChars = DefaultSeparatorChars;
            ReplacementType = ReplacementType.REPLACE;
            FileName = string.Empty;
            WordsToReplaceDictionary = new Dictionary<string, ReplacingStep>();
            NewColumnsDictionary = new Dictionary<string, ReplacingStep>();
        }

        /// <summary>Hears the progress of building the table (Initialize, ImportFromTabDelimitedFile).</summary>
        public DataEvents.ProgressDelegate OnInitializationProgress { get; set; }

        /// <summary>The table of phrases; null until the first Clear, Initialize or load.</summary>
        public OnDriveTable VisualizationTable { get; private set; }

        /// <summary>The file the dictionary was last loaded from or saved to.</summary>
        public string FileName { get; set; }

        public string FileNameOnly
        {
            get { return string.IsNullOrEmpty(FileName) ? string.Empty : Path.GetFileName(FileName); }
        }

        /// <summary>The most words a phrase of the table has.</summary>
        public int MaxCount { get; set; }

        /// <summary>The characters words are split at; with none, the default ones.</summary>
        public string SeparatorChars { get; set; }

        public ReplacementType ReplacementType { get; set; }

        public string TempDataPath { get; set; }

        /// <summary>The entries with a replacement or marked to delete, by their words in lower case.</summary>
        public Dictionary<string, ReplacingStep> WordsToReplaceDictionary { get; private set; }

        /// <summary>The entries with a new column, by their words in lower case.</summary>
        public Dictionary<string, ReplacingStep> NewColumnsDictionary { get; private set; }

        /// <summary>Whether the dictionary has an entry that does something.</summary>
        public bool HasSteps
        {
            get { return WordsToReplaceDictionary.Count > 0 || NewColumnsDictionary.Count > 0; }
        }

        /// <summary>The names of the new columns the entries fill, in the order of the entries.</summary>
        public List<string> NewColumnNames
        {
            get { return InOrder(NewColumnsDictionary.Values).Select(s => s.NewColumnName).Distinct(StringComparer.OrdinalIgnoreCase).ToList(); }
        }

        private char[] Separators
        {
            get { return (string.IsNullOrEmpty(SeparatorChars) ? DefaultSeparatorChars : SeparatorChars).ToCharArray(); }
        }

        #region Building the table

        /// <summary>
        /// Counts the phrases of one to maxWords words of a value. An empty separators array is
        /// replaced by the default separators.
        /// </summary>
        public void Add(string value, int maxWords, ref char[] separators)
        {
            if (separators == null || separators.Length == 0)
            {
                separators = DefaultSeparatorChars.ToCharArray();
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var words = value.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            for (int length = 1; length <= maxWords; length++)
            {
                for (int start = 0; start + length <= words.Length; start++)
                {
                    var phrase = string.Join(" ", words, start, length);
                    var key = phrase.ToLower();
                    FoundPhrase found;
                    if (!_found.TryGetValue(key, out found))
                    {
                        found = new FoundPhrase { Words = phrase, WordCount = length };
                        _found.Add(key, found);
                    }

                    found.Count++;
                }
            }
        }

        /// <summary>
        /// Makes the table of the phrases counted since the last Clear, most frequent first, with
        /// what the user had filled in (nonEmptyRows, by words in lower case; may be null) put
        /// back; such rows whose phrase was not found are kept, with a count of 0.
        /// </summary>
        public void Initialize(Dictionary<string, RowInfo> nonEmptyRows)
        {
            nonEmptyRows = nonEmptyRows ?? new Dictionary<string, RowInfo>();
            var rows = _found.OrderByDescending(f => f.Value.Count).ThenBy(f => f.Key, StringComparer.Ordinal)
                .Select(f =>
                {
                    RowInfo row;
                    if (!nonEmptyRows.TryGetValue(f.Key, out row))
                    {
                        row = new RowInfo { Words = f.Value.Words, Priority = DefaultPriority };
                    }

                    return Tuple.Create(row, f.Value.WordCount, f.Value.Count);
                })
                .ToList();
            rows.AddRange(nonEmptyRows.Where(r => !_found.ContainsKey(r.Key)).Select(r => Tuple.Create(r.Value, CountWords(r.Value.Words), 0)));
            BuildTable(rows);
        }

        /// <summary>The rows the user filled in (a replacement, a new column, the delete mark or another priority), by their words in lower case.</summary>
        public Dictionary<string, RowInfo> GetNonEmptyRows()
        {
            var rows = new Dictionary<string, RowInfo>();
            if (VisualizationTable == null)
            {
                return rows;
            }

            for (int i = 0; i < VisualizationTable.RecordCount; i++)
            {
                var row = ReadRow(i);
                if (IsFilledIn(row) && !string.IsNullOrEmpty(row.Words))
                {
                    rows[row.Words.ToLower()] = row;
                }
            }

            return rows;
        }

        /// <summary>A new table of the rows the user filled in, with the columns of VisualizationTable; the caller disposes it.</summary>
        public OnDriveTable GetOnlyModifiedRecords()
        {
            var table = NewTable();
            if (VisualizationTable != null)
            {
                for (int i = 0; i < VisualizationTable.RecordCount; i++)
                {
                    if (IsFilledIn(ReadRow(i)))
                    {
                        var values = new object[VisualizationTable.ColumnCount];
                        for (int j = 0; j < values.Length; j++)
                        {
                            values[j] = VisualizationTable.GetData(i, j);
                        }

                        table.AddRecord(values);
                    }
                }
            }

            return table;
        }

        /// <summary>Empties the table (an empty one takes its place), the counts and the entries.</summary>
        public void Clear()
        {
            _found.Clear();
            WordsToReplaceDictionary.Clear();
            NewColumnsDictionary.Clear();
            VisualizationTable?.Dispose();
            VisualizationTable = NewTable();
        }

        /// <summary>
        /// Loads a dictionary file in place of the table: a tab-delimited line per entry with the
        /// words, replacement, new column, priority (1 to 100; empty for 5), delete mark (true,
        /// false, 1, 0 or empty) and word count, then optionally the times found; a first line of
        /// column names is skipped. Lines that cannot be taken are left out and told in the
        /// returned lines ("Line n: why"); the others are the new table, in the file's order.
        /// </summary>
        public string[] ImportFromTabDelimitedFile(string path)
        {
            var errors = new List<string>();
            var rows = new List<Tuple<RowInfo, int, int>>();
            var keys = new HashSet<string>();
            var lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                var fields = lines[i].Split('\t');
                if (lines[i].Trim().Length == 0
                    || i == 0 && fields[0].Trim().Equals(Fields.WORDS.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                string error;
                var row = ParseLine(fields, out error);
                if (row != null && !keys.Add(row.Words.ToLower()))
                {
                    error = "'" + row.Words + "' is listed more than once";
                }

                if (error != null)
                {
                    errors.Add("Line " + (i + 1) + ": " + error);
                    continue;
                }

                int found;
                var count = fields.Length > (int)Fields.WORDSFOUND && int.TryParse(fields[(int)Fields.WORDSFOUND], out found) ? found : 0;
                rows.Add(Tuple.Create(row, CountWords(row.Words), count));
                if (OnInitializationProgress != null && rows.Count % ProgressInterval == 0)
                {
                    OnInitializationProgress(i, "Loading the dictionary", "Lines", "lines/sec", lines.Length);
                }
            }

            _found.Clear();
            BuildTable(rows);
            return errors.ToArray();
        }

        private static RowInfo ParseLine(string[] fields, out string error)
        {
            error = null;
            if (fields.Length <= (int)Fields.WORDCOUNT)
            {
                error = (int)Fields.WORDCOUNT + 1 + " fields separated by tabs are expected";
                return null;
            }

            var row = new RowInfo
            {
                Words = fields[(int)Fields.WORDS].Trim(),
                Replacement = fields[(int)Fields.REPLACEMENT].Trim(),
                NewColumnName = fields[(int)Fields.NEWCOLUMNNAME].Trim(),
                Priority = DefaultPriority
            };
            if (row.Words.Length == 0)
            {
                error = "the words are missing";
                return null;
            }

            var priority = fields[(int)Fields.PRIORITY].Trim();
            int value;
            if (priority.Length > 0)
            {
                if (!int.TryParse(priority, out value) || value < HighestPriority || value > LowestPriority)
                {
                    error = "the priority '" + priority + "' is not a number from " + HighestPriority + " to " + LowestPriority;
                    return null;
                }

                row.Priority = value;
            }

            var toDelete = fields[(int)Fields.TODELETE].Trim();
            bool delete;
            if (toDelete == "1" || toDelete == "0")
            {
                row.ToDelete = toDelete == "1";
            }
            else if (toDelete.Length > 0)
            {
                if (!bool.TryParse(toDelete, out delete))
                {
                    error = "the delete mark '" + toDelete + "' is not true or false";
                    return null;
                }

                row.ToDelete = delete;
            }

            return row;
        }

        /// <summary>Takes the settings, entries and table of another dictionary.</summary>
        public void CopyFrom(WordSmithVisualizator other)
        {
            FileName = other.FileName;
            MaxCount = other.MaxCount;
            SeparatorChars = other.SeparatorChars;
            ReplacementType = other.ReplacementType;
            _found.Clear();
            var rows = new List<Tuple<RowInfo, int, int>>();
            if (other.VisualizationTable != null)
            {
                for (int i = 0; i < other.VisualizationTable.RecordCount; i++)
                {
                    var found = other.VisualizationTable.GetData(i, (int)Fields.WORDSFOUND);
                    rows.Add(Tuple.Create(other.ReadRow(i), CountWords(other.ReadRow(i).Words), found is int ? (int)found : 0));
                }

                BuildTable(rows);
            }
            else
            {
                VisualizationTable?.Dispose();
                VisualizationTable = null;
                WordsToReplaceDictionary.Clear();
                NewColumnsDictionary.Clear();
            }
        }

        /// <summary>Makes the table from rows (each with its word count and times found) and the entries from the rows filled in.</summary>
        private void BuildTable(List<Tuple<RowInfo, int, int>> rows)
        {
            WordsToReplaceDictionary.Clear();
            NewColumnsDictionary.Clear();
            VisualizationTable?.Dispose();
            VisualizationTable = NewTable();
            for (int i = 0; i < rows.Count; i++)
            {
                var row = rows[i].Item1;
                VisualizationTable.AddRecord(new object[]
                {
                    row.Words, row.Replacement ?? string.Empty, row.NewColumnName ?? string.Empty, row.Priority, row.ToDelete,
                    rows[i].Item2, rows[i].Item3
                });
                AddEntry(row);
                if (OnInitializationProgress != null && (i + 1) % ProgressInterval == 0)
                {
                    OnInitializationProgress(i + 1, "Building the dictionary", "Words", "words/sec", rows.Count);
                }
            }
        }

        /// <summary>Puts a row the user filled in among the entries it belongs to.</summary>
        private void AddEntry(RowInfo row)
        {
            var step = new ReplacingStep
            {
                Words = row.Words,
                Replacement = row.Replacement ?? string.Empty,
                NewColumnName = row.NewColumnName ?? string.Empty,
                Priority = row.Priority,
                ToDelete = row.ToDelete
            };
            var key = step.Words.ToLower();
            if (!string.IsNullOrEmpty(step.Replacement) || step.ToDelete)
            {
                WordsToReplaceDictionary[key] = step;
            }

            if (!string.IsNullOrEmpty(step.NewColumnName))
            {
                NewColumnsDictionary[key] = step;
            }
        }

        private RowInfo ReadRow(int rowIndex)
        {
            var priority = VisualizationTable.GetData(rowIndex, (int)Fields.PRIORITY);
            var toDelete = VisualizationTable.GetData(rowIndex, (int)Fields.TODELETE);
            return new RowInfo
            {
                Words = Convert.ToString(VisualizationTable.GetData(rowIndex, (int)Fields.WORDS)),
                Replacement = Convert.ToString(VisualizationTable.GetData(rowIndex, (int)Fields.REPLACEMENT)),
                NewColumnName = Convert.ToString(VisualizationTable.GetData(rowIndex, (int)Fields.NEWCOLUMNNAME)),
                Priority = priority is int ? (int)priority : DefaultPriority,
                ToDelete = toDelete is bool && (bool)toDelete
            };
        }

        private static bool IsFilledIn(RowInfo row)
        {
            return !string.IsNullOrEmpty(row.Replacement) || !string.IsNullOrEmpty(row.NewColumnName) || row.ToDelete
                   || row.Priority != DefaultPriority;
        }

        private int CountWords(string words)
        {
            return (words ?? string.Empty).Split(Separators, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        private OnDriveTable NewTable()
        {
            var table = new OnDriveTable(TempDataPath, "WordSmith_" + Guid.NewGuid().ToString("N"), FileAccess.ReadWrite,
                FileShare.ReadWrite, true, false, OperationModes.Memory, true, OnDriveTable.PrioritiesForMemory.PreferRam, 0);
            table.AddField(Fields.WORDS.ToString(), typeof(string));
            table.AddField(Fields.REPLACEMENT.ToString(), typeof(string));
            table.AddField(Fields.NEWCOLUMNNAME.ToString(), typeof(string));
            table.AddField(Fields.PRIORITY.ToString(), typeof(int));
            table.AddField(Fields.TODELETE.ToString(), typeof(bool));
            table.AddField(Fields.WORDCOUNT.ToString(), typeof(int));
            table.AddField(Fields.WORDSFOUND.ToString(), typeof(int));
            return table;
        }

        #endregion

        #region Applying the dictionary

        /// <summary>The entries in the order they are applied: by priority, longer phrases first, then by their words.</summary>
        public IEnumerable<ReplacingStep> InOrder(IEnumerable<ReplacingStep> steps)
        {
            return steps.OrderBy(s => s.Priority).ThenByDescending(s => CountWords(s.Words)).ThenBy(s => s.Words, StringComparer.Ordinal);
        }

        /// <summary>
        /// Applies the dictionary to a value. Each new column gets the replacement (or, without
        /// one, the words as found) of its first entry, in order, whose words the value holds.
        /// With REPLACE, the words of each entry with a replacement or the delete mark are replaced
        /// by the replacement or deleted, entry after entry; a changed value has its words joined by
        /// single spaces. found (may be null) gets the words found of those entries. With FLAG the
        /// value is returned as it is.
        /// </summary>
        public string Apply(string value, List<string> found, IDictionary<string, string> newColumnValues)
        {
            if (string.IsNullOrEmpty(value) || !HasSteps)
            {
                return value;
            }

            var separators = Separators;
            var words = value.Split(separators, StringSplitOptions.RemoveEmptyEntries).ToList();
            var lowered = words.Select(w => w.ToLower()).ToList();
            if (newColumnValues != null)
            {
                foreach (var step in InOrder(NewColumnsDictionary.Values))
                {
                    var stepWords = Split(step.Words, separators);
                    var at = IndexOf(lowered, stepWords, 0);
                    if (at >= 0 && !newColumnValues.ContainsKey(step.NewColumnName))
                    {
                        newColumnValues[step.NewColumnName] = string.IsNullOrEmpty(step.Replacement)
                            ? string.Join(" ", words.GetRange(at, stepWords.Count))
                            : step.Replacement;
                    }
                }
            }

            var changed = false;
            foreach (var step in InOrder(WordsToReplaceDictionary.Values))
            {
                var stepWords = Split(step.Words, separators);
                var replacement = step.ToDelete ? new List<string>() : step.Replacement.Split(separators, StringSplitOptions.RemoveEmptyEntries).ToList();
                var at = IndexOf(lowered, stepWords, 0);
                while (at >= 0)
                {
                    found?.Add(string.Join(" ", words.GetRange(at, stepWords.Count)));
                    if (ReplacementType != ReplacementType.REPLACE)
                    {
                        at = IndexOf(lowered, stepWords, at + stepWords.Count);
                        continue;
                    }

                    words.RemoveRange(at, stepWords.Count);
                    words.InsertRange(at, replacement);
                    lowered.RemoveRange(at, stepWords.Count);
                    lowered.InsertRange(at, replacement.Select(w => w.ToLower()));
                    changed = true;
                    at = IndexOf(lowered, stepWords, at + replacement.Count);
                }
            }

            return changed ? string.Join(" ", words) : value;
        }

        private static List<string> Split(string words, char[] separators)
        {
            return (words ?? string.Empty).ToLower().Split(separators, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>Where the words start in the value's words from start on; -1 when they are not there (or there are none).</summary>
        private static int IndexOf(List<string> valueWords, List<string> words, int start)
        {
            if (words.Count == 0)
            {
                return -1;
            }

            for (int i = start; i + words.Count <= valueWords.Count; i++)
            {
                var j = 0;
                while (j < words.Count && valueWords[i + j] == words[j])
                {
                    j++;
                }

                if (j == words.Count)
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion

        public void Dispose()
        {
            VisualizationTable?.Dispose();
            VisualizationTable = null;
        }
    }
}
