using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace gardelio.Data
{
    /// <summary>
    /// A delimited text file (CSV) read as one table and written as one table. The first record
    /// holds the column names when the file has headers; otherwise the columns are named Column1,
    /// Column2, … Every column is read as a string.
    /// <para>
    /// Reading: empty lines and lines that start with the comment prefix are skipped. With
    /// enclosedInQuotes a value that starts with a double quote runs to the closing quote, so it
    /// may hold the delimiter and line breaks, and two double quotes inside it stand for one.
    /// Without it every line is split at each delimiter as it stands.
    /// </para>
    /// <para>
    /// Writing: records end with CR LF. A value is written in double quotes (inner quotes doubled)
    /// when UseQuotation is set, and otherwise only when it needs them to read back the same: when
    /// it holds the delimiter, a double quote or a line break, or when it is the first value and
    /// starts with the comment prefix.
    /// </para>
    /// <para>
    /// ConfigurationString holds the options as <c>key=value</c> pairs separated by <c>;</c>, each
    /// value escaped with Uri.EscapeDataString (so <c>;</c> is <c>%3B</c> and a tab <c>%09</c>):
    /// <c>header=True;delimiter=%2C;comment=;encoding=utf-8;enclosedInQuotes=True;useQuotation=False</c>.
    /// A key that is missing leaves that option as it is; unknown keys are ignored.
    /// </para>
    /// </summary>
    public class Text : FileReader
    {
        private const string HeaderKey = "header";
        private const string DelimiterKey = "delimiter";
        private const string CommentKey = "comment";
        private const string EncodingKey = "encoding";
        private const string EnclosedInQuotesKey = "enclosedInQuotes";
        private const string UseQuotationKey = "useQuotation";

        /// <summary>The form dates are written in, by every file reader of this namespace.</summary>
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>Characters that make a written value need quotes, besides the delimiter.</summary>
        private static readonly char[] QuotedCharacters = { '"', '\r', '\n' };

        private bool _hasHeaders = true;
        private string _delimiter = ",";
        private string _comment = string.Empty;
        private string _encodingName = "utf-8";
        private bool _enclosedInQuotes = true;
        private RecordReader _records;
        private List<string> _current;
        private StreamWriter _writer;

        #region Constructors

        /// <summary>A reader with no file: a comma-delimited file with headers, in UTF-8, with quoted values.</summary>
        public Text()
        {
        }

        /// <summary>The file with the default options of Text().</summary>
        public Text(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// The file with its options. The delimiter may be longer than one character; a null
        /// comment means no comment lines, and a null or empty encoding name means UTF-8.
        /// </summary>
        public Text(string fileName, bool hasHeaders, string delimiter, string comment, string encodingName, bool enclosedInQuotes)
        {
            FileName = fileName;
            _hasHeaders = hasHeaders;
            _delimiter = delimiter;
            _comment = comment ?? string.Empty;
            _encodingName = string.IsNullOrEmpty(encodingName) ? "utf-8" : encodingName;
            _enclosedInQuotes = enclosedInQuotes;
        }

        #endregion

        #region Properties

        /// <summary>Whether every written value is enclosed in double quotes, not only those that need them.</summary>
        public bool UseQuotation { get; set; }

        public override string TypeIdentification => nameof(SourceDb.CSV);

        protected override string Description => "A delimited text file";

        private Encoding Encoding => Encoding.GetEncoding(_encodingName);

        #endregion

        #region Configuration

        /// <summary>The options as ConfigurationString holds them (see the class comment).</summary>
        protected override string GetConfigurationString()
        {
            return FormatConfigurationString(new Dictionary<string, string>
            {
                [HeaderKey] = _hasHeaders.ToString(),
                [DelimiterKey] = _delimiter,
                [CommentKey] = _comment,
                [EncodingKey] = _encodingName,
                [EnclosedInQuotesKey] = _enclosedInQuotes.ToString(),
                [UseQuotationKey] = UseQuotation.ToString()
            });
        }

        /// <summary>Takes the options a ConfigurationString holds; an option it lacks stays as it is.</summary>
        protected override void SetConfigurationString(string configurationString)
        {
            var options = ParseConfigurationString(configurationString);
            if (options.TryGetValue(HeaderKey, out var value))
                _hasHeaders = bool.Parse(value);
            if (options.TryGetValue(DelimiterKey, out value))
                _delimiter = value;
            if (options.TryGetValue(CommentKey, out value))
                _comment = value;
            if (options.TryGetValue(EncodingKey, out value))
                _encodingName = value;
            if (options.TryGetValue(EnclosedInQuotesKey, out value))
                _enclosedInQuotes = bool.Parse(value);
            if (options.TryGetValue(UseQuotationKey, out value))
                UseQuotation = bool.Parse(value);
        }

        #endregion

        #region Connection

        /// <summary>Writes out and closes a file being written, and closes a file being read. Safe to call when nothing is open.</summary>
        public override void Disconnect()
        {
            _records?.Dispose();
            _records = null;
            _current = null;
            _writer?.Dispose();
            _writer = null;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null), reads the file once to name the columns
        /// and measure their longest values, and opens it for Read. With resetFields false the
        /// configuration's columns settings (alias, inclusion) are applied to the columns read.
        /// Throws FileNotFoundException when the file is missing.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);
            if (string.IsNullOrEmpty(_delimiter))
                throw new InvalidOperationException("No delimiter is set for the file '" + FileName + "'.");

            var names = new List<string>();
            var lengths = new List<int>();
            using (var records = OpenRecords())
            {
                if (_hasHeaders)
                    names = records.ReadRecord() ?? names;
                List<string> record;
                while ((record = records.ReadRecord()) != null)
                {
                    for (var i = 0; i < record.Count; i++)
                    {
                        if (i == lengths.Count)
                            lengths.Add(0);
                        lengths[i] = Math.Max(lengths[i], record[i].Length);
                    }
                }
            }

            // With headers the header names the columns and longer records are reported by Read;
            // without, the longest record decides how many columns there are.
            var count = _hasHeaders ? names.Count : lengths.Count;
            _fields.Clear();
            for (var i = 0; i < count; i++)
            {
                var name = i < names.Count ? names[i].Trim() : string.Empty;
                AddField(name.Length > 0 ? name : "Column" + (i + 1), typeof(string), i < lengths.Count ? lengths[i] : 0);
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);

            _records = OpenRecords();
            if (_hasHeaders)
                _records.ReadRecord();
        }

        /// <summary>
        /// Moves to the next record; false at the end, or when ReadTable has not opened the file.
        /// A record with more or fewer values than there are columns is still returned, and noted
        /// in ErrorLog with the line it starts on.
        /// </summary>
        public override bool Read()
        {
            _current = _records?.ReadRecord();
            if (_current == null)
                return false;
            if (_current.Count != _fields.Count)
                _errorLog.AppendLine(string.Format("Line {0}: {1} values where {2} columns are expected.",
                    _records.RecordLineNumber, _current.Count, _fields.Count));
            return true;
        }

        /// <summary>The value as a string; DBNull when the record has no value at that position.</summary>
        public override object Value(int ordinal)
        {
            return ordinal < _current.Count ? (object)_current[ordinal] : DBNull.Value;
        }

        private RecordReader OpenRecords()
        {
            var stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new RecordReader(new StreamReader(stream, Encoding, true), _delimiter, _comment, _enclosedInQuotes);
        }

        #endregion

        #region Writing

        /// <summary>
        /// Empties the file but keeps its header record (when the file has headers), and leaves
        /// it open so InsertValues appends after it. A missing file is created empty. The schema
        /// and table names play no part: the file is the table.
        /// </summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            Disconnect();
            List<string> header = null;
            if (_hasHeaders && File.Exists(FileName))
            {
                using (var records = OpenRecords())
                {
                    header = records.ReadRecord();
                }
            }
            _writer = new StreamWriter(FileName, false, Encoding);
            if (header != null)
                WriteRecord(header);
        }

        /// <summary>
        /// Creates the file, or overwrites it, and writes the field names as the header record
        /// when the file has headers. The fields become this reader's fields. The schema and table
        /// names play no part, and nothing is asked: the result is always true.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            Disconnect();
            _writer = new StreamWriter(FileName, false, Encoding);
            if (_hasHeaders)
                WriteRecord(fields.Select(f => f.Name).ToList());

            _fields.Clear();
            foreach (var field in fields)
                AddField(field.Name, typeof(string), field.MaxLength);
            return true;
        }

        /// <summary>
        /// Writes one record at the end of the file: null and DBNull as empty values, dates as
        /// yyyy-MM-dd HH:mm:ss, numbers in the invariant culture. Opens the file for appending when
        /// neither CreateTable nor TruncateTable has opened it.
        /// </summary>
        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            if (_writer == null)
                _writer = new StreamWriter(FileName, true, Encoding);
            WriteRecord(values.Select(ToText).ToList());
        }

        private void WriteRecord(List<string> values)
        {
            var line = string.Join(_delimiter, values.Select((value, i) => Quote(value, i == 0)));
            // A record of one empty value would be an empty line, which reading skips.
            if (line.Length == 0 && values.Count == 1)
                line = "\"\"";
            _writer.Write(line);
            _writer.Write("\r\n");
        }

        private string Quote(string value, bool first)
        {
            var needsQuotes = UseQuotation
                              || value.IndexOf(_delimiter, StringComparison.Ordinal) >= 0
                              || value.IndexOfAny(QuotedCharacters) >= 0
                              || (first && _comment.Length > 0 && value.StartsWith(_comment, StringComparison.Ordinal));
            return needsQuotes ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        #endregion

        #region Helpers shared by the file readers

        /// <summary>
        /// A value as the file readers write it: null and DBNull as an empty string, dates as
        /// yyyy-MM-dd HH:mm:ss, numbers and other formattable values in the invariant culture.
        /// </summary>
        internal static string ToText(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return string.Empty;
                case DateTime date:
                    return date.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// The key=value pairs of a ConfigurationString (see the class comment), keys compared
        /// without case; empty for a null or empty string.
        /// </summary>
        internal static Dictionary<string, string> ParseConfigurationString(string configurationString)
        {
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in (configurationString ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                if (equals > 0)
                    options[pair.Substring(0, equals).Trim()] = Uri.UnescapeDataString(pair.Substring(equals + 1));
            }
            return options;
        }

        /// <summary>Writes pairs in the ConfigurationString form, each value escaped; a null value is written empty.</summary>
        internal static string FormatConfigurationString(IEnumerable<KeyValuePair<string, string>> options)
        {
            return string.Join(";", options.Select(o => o.Key + "=" + Uri.EscapeDataString(o.Value ?? string.Empty)));
        }

        #endregion

        /// <summary>
        /// Splits a text stream into records: reads physical lines, skips empty and comment
        /// lines, and joins the lines of a quoted value that holds line breaks.
        /// </summary>
        private sealed class RecordReader : IDisposable
        {
            private readonly TextReader _reader;
            private readonly string _delimiter;
            private readonly string _comment;
            private readonly bool _enclosedInQuotes;
            private int _lineNumber;

            public RecordReader(TextReader reader, string delimiter, string comment, bool enclosedInQuotes)
            {
                _reader = reader;
                _delimiter = delimiter;
                _comment = comment;
                _enclosedInQuotes = enclosedInQuotes;
            }

            /// <summary>The line, counted from 1, on which the last record returned starts.</summary>
            public int RecordLineNumber { get; private set; }

            /// <summary>The values of the next record; null at the end of the file.</summary>
            public List<string> ReadRecord()
            {
                while (true)
                {
                    var line = ReadLine(out var lineBreak);
                    if (line == null)
                        return null;
                    if (line.Length == 0 || (_comment.Length > 0 && line.StartsWith(_comment, StringComparison.Ordinal)))
                        continue;

                    RecordLineNumber = _lineNumber;
                    return _enclosedInQuotes
                        ? SplitQuoted(line, lineBreak)
                        : line.Split(new[] { _delimiter }, StringSplitOptions.None).ToList();
                }
            }

            /// <summary>
            /// Splits a line whose values may be quoted. A quoted value that is still open at the
            /// end of the line goes on over the line break, which becomes part of the value; at the
            /// end of the file it ends there. Text after a closing quote belongs to the same value.
            /// </summary>
            private List<string> SplitQuoted(string line, string lineBreak)
            {
                var values = new List<string>();
                var value = new StringBuilder();
                var pos = 0;
                while (true)
                {
                    value.Clear();
                    if (pos < line.Length && line[pos] == '"')
                    {
                        pos++;
                        while (true)
                        {
                            var quote = line.IndexOf('"', pos);
                            if (quote < 0)
                            {
                                value.Append(line, pos, line.Length - pos).Append(lineBreak);
                                line = ReadLine(out lineBreak);
                                pos = 0;
                                if (line == null)
                                {
                                    values.Add(value.ToString());
                                    return values;
                                }
                                continue;
                            }
                            value.Append(line, pos, quote - pos);
                            pos = quote + 1;
                            if (pos < line.Length && line[pos] == '"')
                            {
                                value.Append('"');
                                pos++;
                                continue;
                            }
                            break;
                        }
                    }

                    var next = line.IndexOf(_delimiter, pos, StringComparison.Ordinal);
                    var end = next < 0 ? line.Length : next;
                    value.Append(line, pos, end - pos);
                    values.Add(value.ToString());
                    if (next < 0)
                        return values;
                    pos = next + _delimiter.Length;
                }
            }

            /// <summary>
            /// The next physical line without its line break, which is returned in lineBreak
            /// ("\r\n", "\n", "\r", or empty at the end of the file); null when nothing is left.
            /// </summary>
            private string ReadLine(out string lineBreak)
            {
                lineBreak = string.Empty;
                var c = _reader.Read();
                if (c < 0)
                    return null;

                _lineNumber++;
                var line = new StringBuilder();
                while (c >= 0 && c != '\r' && c != '\n')
                {
                    line.Append((char)c);
                    c = _reader.Read();
                }
                if (c == '\n')
                {
                    lineBreak = "\n";
                }
                else if (c == '\r')
                {
                    lineBreak = "\r";
                    if (_reader.Peek() == '\n')
                    {
                        _reader.Read();
                        lineBreak = "\r\n";
                    }
                }
                return line.ToString();
            }

            public void Dispose()
            {
                _reader.Dispose();
            }
        }
    }
}
