using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace gardelio.Data.FixedWidth
{
    /// <summary>
    /// A fixed-width text file read and written as one table through a layout (FixedWidthFields):
    /// every record is one line, and each field takes the same characters of every line, with
    /// ColumnsDelimiter between two fields. The first NoOfLinesToIgnore lines are skipped, then a
    /// line of field names when FirstLineContainsFieldNames is set; empty lines are skipped. Field
    /// names come from the layout, not from the file. The file is read and written in UTF-8 (a
    /// byte-order mark of another Unicode encoding is honoured when reading).
    /// <para>
    /// The layout is a list of keys: FirstLineContainsFieldNames, NoOfLinesToIgnore,
    /// ColumnsDelimiter, FieldCount, and NameN, TypeN (a short type name, see
    /// FixedWidthFields.TypeToShortString) and WidthN for each field, N counted from 1. A layout
    /// file (.ini) holds them as <c>Key=Value</c> lines under <c>[Layout]</c>, a value with spaces
    /// at either end (or empty, or starting with a double quote) written in double quotes.
    /// ConfigurationString holds the same keys as <c>key=value</c> pairs separated by <c>;</c>,
    /// values escaped as in Text's ConfigurationString.
    /// </para>
    /// </summary>
    public class FixedWidthFile : FileReader
    {
        private const string LayoutSection = "[Layout]";
        private const string FirstLineContainsFieldNamesKey = "FirstLineContainsFieldNames";
        private const string NoOfLinesToIgnoreKey = "NoOfLinesToIgnore";
        private const string ColumnsDelimiterKey = "ColumnsDelimiter";
        private const string FieldCountKey = "FieldCount";
        private const string NameKey = "Name";
        private const string TypeKey = "Type";
        private const string WidthKey = "Width";

        private readonly FixedWidthFields _fixedWidthFields = new FixedWidthFields();
        private int _noOfLinesToIgnore;
        private StreamReader _lineReader;
        private IEnumerator<string> _dataLines;
        private string _currentLine;
        private int _recordNumber;
        private StreamWriter _writer;

        #region Constructors

        /// <summary>A reader with no file and an empty layout.</summary>
        public FixedWidthFile()
        {
            _fixedWidthFields.ColumnsDelimiterChanged += () => OnColumnsDelimiterChanged?.Invoke();
        }

        /// <summary>The file, with the layout of the .ini file of the same name beside it when there is one.</summary>
        public FixedWidthFile(string fileName)
            : this(fileName, false, true)
        {
        }

        /// <summary>
        /// The file, whose first line holds the field names or not. With loadHeader the layout is
        /// loaded from the .ini file of the same name beside it when there is one (its settings,
        /// the first-line one included, then win); without, the layout stays empty.
        /// </summary>
        public FixedWidthFile(string fileName, bool firstLineContainsFieldNames, bool loadHeader)
            : this()
        {
            FileName = fileName;
            FirstLineContainsFieldNames = firstLineContainsFieldNames;
            var headerFileName = Path.ChangeExtension(fileName, ".ini");
            if (loadHeader && File.Exists(headerFileName))
                LoadHeader(headerFileName);
        }

        #endregion

        #region Events

        /// <summary>Raised when the layout gets a whole new set of fields: by LoadHeader, SetConfiguration and CreateTable.</summary>
        public event Action OnFieldsDetermined;

        /// <summary>Raised when NoOfLinesToIgnore changes value.</summary>
        public event Action OnIgnoredLinesChanged;

        /// <summary>Raised when the layout's ColumnsDelimiter changes value.</summary>
        public event Action OnColumnsDelimiterChanged;

        #endregion

        #region Properties

        /// <summary>Whether the first line after the ignored ones holds the field names (it is then skipped when reading, and written when exporting).</summary>
        public bool FirstLineContainsFieldNames { get; set; }

        /// <summary>How many lines at the start of the file are skipped before the records (and before the line of field names).</summary>
        public int NoOfLinesToIgnore
        {
            get => _noOfLinesToIgnore;
            set
            {
                if (value == _noOfLinesToIgnore)
                    return;
                _noOfLinesToIgnore = value;
                OnIgnoredLinesChanged?.Invoke();
            }
        }

        /// <summary>The layout the file is read and written with.</summary>
        public FixedWidthFields FixedWidthFields => _fixedWidthFields;

        public override string TypeIdentification => nameof(SourceDb.FIXED);

        protected override string Description => "A fixed-width text file";

        #endregion

        #region Layout

        /// <summary>
        /// True when the file looks like a fixed-width text file: it has no NUL characters, and of
        /// the first 100 non-empty lines after the ignored ones, leaving out the first (which may
        /// hold field names), more than half are equally long. A file with no such line passes.
        /// </summary>
        public static bool IsFixedWithFile(string file, int ignoreLines)
        {
            var lengths = new List<int>();
            var first = true;
            using (var reader = OpenReader(file))
            {
                string line;
                while (lengths.Count < 100 && (line = reader.ReadLine()) != null)
                {
                    if (line.IndexOf('\0') >= 0)
                        return false;
                    if (ignoreLines > 0)
                    {
                        ignoreLines--;
                        continue;
                    }
                    if (line.Length == 0)
                        continue;
                    if (first)
                        first = false;
                    else
                        lengths.Add(line.Length);
                }
            }
            return lengths.Count == 0 || lengths.GroupBy(l => l).Max(g => g.Count()) * 2 > lengths.Count;
        }

        /// <summary>Writes the layout to a layout file (see the class comment), replacing it.</summary>
        public void SaveHeader(string ini)
        {
            var text = new StringBuilder();
            text.AppendLine(LayoutSection);
            foreach (var pair in LayoutPairs())
            {
                var value = pair.Value;
                if (value.Length == 0 || value != value.Trim() || value.StartsWith("\""))
                    value = "\"" + value + "\"";
                text.AppendLine(pair.Key + "=" + value);
            }
            File.WriteAllText(ini, text.ToString());
        }

        /// <summary>
        /// Takes the layout from a layout file. Lines that are not <c>Key=Value</c>, section lines
        /// and lines starting with ; or # are passed over; a setting the file lacks stays as it is.
        /// </summary>
        public void LoadHeader(string ini)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(ini).Select(l => l.Trim()))
            {
                var equals = line.IndexOf('=');
                if (equals <= 0 || line.StartsWith(";") || line.StartsWith("#") || line.StartsWith("["))
                    continue;
                var value = line.Substring(equals + 1).Trim();
                if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
                    value = value.Substring(1, value.Length - 2);
                values[line.Substring(0, equals).Trim()] = value;
            }
            ApplyLayout(values);
        }

        /// <summary>The layout as the keys of the class comment, in order.</summary>
        private IEnumerable<KeyValuePair<string, string>> LayoutPairs()
        {
            yield return Pair(FirstLineContainsFieldNamesKey, FirstLineContainsFieldNames.ToString());
            yield return Pair(NoOfLinesToIgnoreKey, NoOfLinesToIgnore.ToString(CultureInfo.InvariantCulture));
            yield return Pair(ColumnsDelimiterKey, _fixedWidthFields.ColumnsDelimiter);
            yield return Pair(FieldCountKey, _fixedWidthFields.Count.ToString(CultureInfo.InvariantCulture));
            for (var i = 0; i < _fixedWidthFields.Count; i++)
            {
                var field = _fixedWidthFields[i];
                var n = (i + 1).ToString(CultureInfo.InvariantCulture);
                yield return Pair(NameKey + n, field.Name);
                yield return Pair(TypeKey + n, FixedWidthFields.TypeToShortString(field.Type));
                yield return Pair(WidthKey + n, field.Width.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Applies the keys present: the fields are replaced only when FieldCount is there (and
        /// OnFieldsDetermined is raised then). Throws ArgumentException for an unknown type or a
        /// repeated field name.
        /// </summary>
        private void ApplyLayout(IDictionary<string, string> values)
        {
            if (values.TryGetValue(FirstLineContainsFieldNamesKey, out var value))
                FirstLineContainsFieldNames = bool.Parse(value);
            if (values.TryGetValue(NoOfLinesToIgnoreKey, out value))
                NoOfLinesToIgnore = int.Parse(value, CultureInfo.InvariantCulture);
            if (values.TryGetValue(ColumnsDelimiterKey, out value))
                _fixedWidthFields.ColumnsDelimiter = value;
            if (values.TryGetValue(FieldCountKey, out value))
            {
                var count = int.Parse(value, CultureInfo.InvariantCulture);
                _fixedWidthFields.Clear();
                for (var n = 1; n <= count; n++)
                {
                    _fixedWidthFields.Add(values[NameKey + n],
                        FixedWidthFields.ShortStringToType(values[TypeKey + n]),
                        int.Parse(values[WidthKey + n], CultureInfo.InvariantCulture));
                }
                OnFieldsDetermined?.Invoke();
            }
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        #endregion

        #region Configuration

        /// <summary>The layout as ConfigurationString holds it (see the class comment).</summary>
        protected override string GetConfigurationString()
        {
            return Text.FormatConfigurationString(LayoutPairs());
        }

        /// <summary>Takes the layout a ConfigurationString holds; settings it lacks stay as they are.</summary>
        protected override void SetConfigurationString(string configurationString)
        {
            ApplyLayout(Text.ParseConfigurationString(configurationString));
        }

        #endregion

        #region Connection

        /// <summary>Writes out and closes a file being written, and closes the file being read or previewed. Safe to call when nothing is open.</summary>
        public override void Disconnect()
        {
            _lineReader?.Dispose();
            _lineReader = null;
            _dataLines?.Dispose();
            _dataLines = null;
            _currentLine = null;
            _writer?.Dispose();
            _writer = null;
        }

        #endregion

        #region Reading

        /// <summary>The first line of the file, ignored lines included; ReadLine goes on from there. eof is true (and "" returned) when the file is empty.</summary>
        public string ReadFirstLine(out bool eof)
        {
            _lineReader?.Dispose();
            _lineReader = OpenReader(FileName);
            return ReadLine(out eof);
        }

        /// <summary>The next line of the file after those read since ReadFirstLine (from the start when ReadFirstLine was not called). eof is true (and "" returned) when there is no more line.</summary>
        public string ReadLine(out bool eof)
        {
            if (_lineReader == null)
                _lineReader = OpenReader(FileName);
            var line = _lineReader.ReadLine();
            eof = line == null;
            return line ?? string.Empty;
        }

        /// <summary>
        /// Applies the configuration (unless it is null) and opens the file for Read. The fields
        /// are the layout's, each as long as its width. With resetFields false the configuration's
        /// columns settings (alias, inclusion) are applied to them. Throws FileNotFoundException
        /// when the file is missing.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);

            _fields.Clear();
            for (var i = 0; i < _fixedWidthFields.Count; i++)
                AddField(_fixedWidthFields[i].Name, _fixedWidthFields[i].Type, _fixedWidthFields[i].Width);
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);

            _recordNumber = 0;
            _dataLines = DataLines().GetEnumerator();
        }

        /// <summary>Moves to the next record; false at the end, or when ReadTable has not opened the file.</summary>
        public override bool Read()
        {
            if (_dataLines == null || !_dataLines.MoveNext())
            {
                _currentLine = null;
                return false;
            }
            _currentLine = _dataLines.Current;
            _recordNumber++;
            return true;
        }

        /// <summary>
        /// The field of the current record, its spaces trimmed at both ends, read as the field's
        /// type in the invariant culture. A String field gives its text, "" when the record is too
        /// short to reach it. Another type gives DBNull for empty text, and DBNull for text that
        /// is not of that type, which is also noted in ErrorLog.
        /// </summary>
        public override object Value(int ordinal)
        {
            var field = _fixedWidthFields[ordinal];
            var text = FieldText(_currentLine, ordinal);
            if (field.Type == typeof(string))
                return text;
            if (text.Length == 0)
                return DBNull.Value;
            try
            {
                return Convert.ChangeType(text, field.Type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                _errorLog.AppendLine(string.Format("Record {0}, field '{1}': '{2}' is not a {3} value.",
                    _recordNumber, field.Name, text, FixedWidthFields.TypeToShortString(field.Type)));
                return DBNull.Value;
            }
        }

        /// <summary>The lines that hold records: after the ignored lines and the line of field names, without empty lines. The file is opened when the enumeration starts and closed when it is disposed.</summary>
        internal IEnumerable<string> DataLines()
        {
            using (var reader = OpenReader(FileName))
            {
                var skip = NoOfLinesToIgnore + (FirstLineContainsFieldNames ? 1 : 0);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (skip > 0)
                        skip--;
                    else if (line.Length > 0)
                        yield return line;
                }
            }
        }

        /// <summary>The text of a field in a line, spaces trimmed at both ends; "" when the line ends before the field.</summary>
        internal string FieldText(string line, int index)
        {
            var start = _fixedWidthFields.Offset(index);
            if (start >= line.Length)
                return string.Empty;
            return line.Substring(start, Math.Min(_fixedWidthFields[index].Width, line.Length - start)).Trim();
        }

        private static StreamReader OpenReader(string fileName)
        {
            var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new StreamReader(stream, Encoding.UTF8, true);
        }

        #endregion

        #region Writing

        /// <summary>
        /// Keeps the ignored lines and the line of field names at the start of the file, removes
        /// the records after them, and leaves the file open so InsertValues appends. A missing file
        /// is created empty. The schema and table names play no part: the file is the table.
        /// </summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            Disconnect();
            var kept = new List<string>();
            if (File.Exists(FileName))
            {
                var keep = NoOfLinesToIgnore + (FirstLineContainsFieldNames ? 1 : 0);
                using (var reader = OpenReader(FileName))
                {
                    string line;
                    while (kept.Count < keep && (line = reader.ReadLine()) != null)
                        kept.Add(line);
                }
            }
            _writer = new StreamWriter(FileName, false, Encoding.UTF8);
            foreach (var line in kept)
                _writer.WriteLine(line);
        }

        /// <summary>
        /// Makes the layout from the fields, creates the file (overwriting it) and writes the line
        /// of field names when FirstLineContainsFieldNames is set. Each field is as wide as its
        /// MaxLength, at least 1, at least its name when names are written, and at least 19 for a
        /// date; a type the layout cannot hold becomes String. No lines are ignored; the delimiter
        /// stays as set. The fields become this reader's fields. Nothing is asked; the result is
        /// always true. Callers save the layout with SaveHeader.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            Disconnect();
            _fixedWidthFields.Clear();
            foreach (var field in fields)
            {
                var type = FixedWidthFields.IsSupported(field.Type) ? field.Type : typeof(string);
                var width = Math.Max(field.MaxLength, 1);
                if (FirstLineContainsFieldNames)
                    width = Math.Max(width, field.Name.Length);
                if (type == typeof(DateTime))
                    width = Math.Max(width, Text.DateTimeFormat.Length);
                _fixedWidthFields.Add(field.Name, type, width);
            }
            NoOfLinesToIgnore = 0;
            OnFieldsDetermined?.Invoke();

            _writer = new StreamWriter(FileName, false, Encoding.UTF8);
            if (FirstLineContainsFieldNames)
                WriteRecord(fields.Select(f => (object)f.Name).ToList());

            _fields.Clear();
            for (var i = 0; i < _fixedWidthFields.Count; i++)
                AddField(_fixedWidthFields[i].Name, _fixedWidthFields[i].Type, _fixedWidthFields[i].Width);
            return true;
        }

        /// <summary>
        /// Writes one record at the end of the file: each value as text (see Text: dates as
        /// yyyy-MM-dd HH:mm:ss, numbers in the invariant culture, null as nothing), line breaks
        /// turned into spaces, padded with spaces to its field's width and cut to it when longer.
        /// Opens the file for appending when neither CreateTable nor TruncateTable has opened it.
        /// </summary>
        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            if (_writer == null)
                _writer = new StreamWriter(FileName, true, Encoding.UTF8);
            WriteRecord(values);
        }

        private void WriteRecord(List<object> values)
        {
            var line = new StringBuilder();
            for (var i = 0; i < values.Count && i < _fixedWidthFields.Count; i++)
            {
                if (i > 0)
                    line.Append(_fixedWidthFields.ColumnsDelimiter);
                var width = _fixedWidthFields[i].Width;
                var text = Text.ToText(values[i]).Replace('\r', ' ').Replace('\n', ' ');
                line.Append(text.Length > width ? text.Substring(0, width) : text.PadRight(width));
            }
            _writer.WriteLine(line.ToString());
        }

        #endregion
    }
}
