using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace gardelio.Data
{
    /// <summary>
    /// A dBase table file (.dbf, dBase III/IV layout) read and written as one table. The file
    /// starts with a 32-byte header (version, date of the last update, number of records, header
    /// and record lengths, code page mark), then one 32-byte descriptor per field (name of up to
    /// 10 characters, type, length, decimals) and the byte 0x0D; the records follow, each as long
    /// as the record length: a deletion flag ('*' for a deleted record, a space otherwise) and the
    /// fields side by side, all as text. The byte 0x1A ends the file.
    /// <para>
    /// Reading: deleted records are skipped. Field types: C (character) gives a string without
    /// its trailing spaces; N (numeric) gives a long when it has no decimals and at most 18
    /// characters, otherwise a decimal; F (float) a double; L (logical) a bool from T/Y or F/N
    /// (any case); D (date, yyyyMMdd) a DateTime. A blank value gives DBNull, and so does a
    /// value that cannot be read as its type, which is also noted in ErrorLog. A field of another
    /// type (memo, binary, …) gives its bytes as text, trailing spaces cut, and is noted in
    /// ErrorLog. Character fields are decoded with the code page the header's code page mark
    /// names; a file with no mark (or an unknown one) is read as Windows-1252.
    /// </para>
    /// <para>
    /// Writing (dBase III, no memo, code page mark Windows-1252, so characters outside it become
    /// '?'): bool fields become L(1), dates D(8) (the time of day is lost), whole numbers N with
    /// room for their type's range and no decimals, other numbers N(20,6), and anything else
    /// C, as long as the field's MaxLength (1 to 254; 254 when it is not set). Field names are
    /// written in upper case and cut to 10 characters, characters other than letters, digits and
    /// '_' become '_', a name that does not start with a letter gets an F in front, and a name
    /// that repeats an earlier one gets a number at its end. Text longer than its field is cut;
    /// a value that does not fit a numeric, date or logical field is written blank and noted in
    /// ErrorLog.
    /// </para>
    /// <para>ConfigurationString is empty: the file (its header) says everything about it.</para>
    /// </summary>
    public class DBaseHelper : FileReader
    {
        private const int HeaderLength = 32;
        private const int DescriptorLength = 32;
        private const byte HeaderTerminator = 0x0D;
        private const byte EndOfFile = 0x1A;
        private const byte DeletedFlag = (byte)'*';
        private const byte ActiveFlag = (byte)' ';
        private const int MaxNameLength = 10;
        private const int MaxCharacterLength = 254;
        private const byte WrittenVersion = 0x03;
        private const byte WrittenCodePageMark = 0x03;
        private const int DefaultCodePage = 1252;
        private const string DateFormat = "yyyyMMdd";

        /// <summary>The code pages of the code page marks in use (header byte 29).</summary>
        private static readonly Dictionary<byte, int> CodePages = new Dictionary<byte, int>
        {
            [0x01] = 437, [0x02] = 850, [0x03] = 1252, [0x04] = 10000, [0x57] = 1252, [0x58] = 1252, [0x59] = 1252,
            [0x64] = 852, [0x65] = 866, [0x66] = 865, [0x67] = 861, [0x6A] = 737, [0x6B] = 857,
            [0x78] = 950, [0x79] = 949, [0x7A] = 936, [0x7B] = 932, [0x7C] = 874, [0x7D] = 1255, [0x7E] = 1256,
            [0xC8] = 1250, [0xC9] = 1251, [0xCA] = 1254, [0xCB] = 1253
        };

        private Header _header;
        private FileStream _readStream;
        private int _recordIndex;
        private byte[] _current;
        private FileStream _writeStream;

        #region Constructors

        /// <summary>A reader with no file.</summary>
        public DBaseHelper()
        {
        }

        /// <summary>The file; nothing is opened until it is read or written.</summary>
        public DBaseHelper(string fileName)
        {
            FileName = fileName;
        }

        #endregion

        #region Properties

        public override string TypeIdentification => nameof(SourceDb.DBF);

        protected override string Description => "A dBase file";

        #endregion

        #region Connection

        /// <summary>
        /// Finishes a file being written (end-of-file mark, record count and date of the last
        /// update in the header) and closes it, and closes a file being read. Safe to call when
        /// nothing is open.
        /// </summary>
        public override void Disconnect()
        {
            _readStream?.Dispose();
            _readStream = null;
            _current = null;
            if (_writeStream != null)
            {
                var end = (long)_header.HeaderLength + (long)_header.RecordCount * _header.RecordLength;
                _writeStream.SetLength(end);
                _writeStream.Position = end;
                _writeStream.WriteByte(EndOfFile);
                _writeStream.Position = 1;
                _writeStream.Write(UpdateFields(DateTime.Today, _header.RecordCount), 0, 7);
                _writeStream.Dispose();
                _writeStream = null;
            }
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null), reads the header and opens the file for
        /// Read. The fields are the file's, each as long as its declared length, with the type
        /// its values are read as (see the class comment). With resetFields false the
        /// configuration's columns settings (alias, inclusion) are applied to them. Throws
        /// FileNotFoundException when the file is missing and InvalidDataException when it is not
        /// a dBase file.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);

            _readStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            _header = ReadHeader(_readStream);

            _fields.Clear();
            foreach (var column in _header.Columns)
            {
                AddField(column.Name, column.ValueType, column.Length);
                if (!column.IsKnownType)
                    _errorLog.AppendLine(string.Format("Field '{0}' has the type '{1}', which is read as plain text.", column.Name, column.Type));
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);

            _readStream.Position = _header.HeaderLength;
            _recordIndex = 0;
            _current = null;
        }

        /// <summary>
        /// Moves to the next record that is not deleted; false at the end, or when ReadTable has
        /// not opened the file. The header's record count decides where the records end; a file
        /// that ends before (or holds the end-of-file mark early) ends the reading there, and is
        /// noted in ErrorLog.
        /// </summary>
        public override bool Read()
        {
            _current = null;
            if (_readStream == null)
                return false;
            while (_recordIndex < _header.RecordCount)
            {
                var record = new byte[_header.RecordLength];
                var read = ReadFully(_readStream, record, 0, record.Length);
                if (read == 0 || record[0] == EndOfFile || read < record.Length)
                {
                    _errorLog.AppendLine(string.Format("The file ends after {0} records where its header counts {1}.",
                        _recordIndex, _header.RecordCount));
                    _recordIndex = _header.RecordCount;
                    return false;
                }
                _recordIndex++;
                if (record[0] == DeletedFlag)
                    continue;
                _current = record;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The field of the current record as its type (see the class comment); DBNull for a blank
        /// value, and for a value that cannot be read as its type, which is also noted in ErrorLog
        /// with the record's number in the file (deleted records counted).
        /// </summary>
        public override object Value(int ordinal)
        {
            var column = _header.Columns[ordinal];
            var text = _header.Encoding.GetString(_current, column.Offset, column.Length);
            switch (column.Type)
            {
                case 'C':
                    return text.TrimEnd(' ', '\0');
                case 'N':
                case 'F':
                case 'L':
                case 'D':
                    text = text.Trim(' ', '\0');
                    if (text.Length == 0 || (column.Type == 'D' && text == "00000000") || (column.Type == 'L' && text == "?"))
                        return DBNull.Value;
                    var value = ParseValue(column, text);
                    if (value == null)
                    {
                        _errorLog.AppendLine(string.Format("Record {0}, field '{1}': '{2}' is not a valid {3} value.",
                            _recordIndex, column.Name, text, column.Type));
                        return DBNull.Value;
                    }
                    return value;
                default:
                    return text.TrimEnd(' ', '\0');
            }
        }

        /// <summary>A trimmed, non-blank value of an N, F, L or D field as its type; null when it is not one.</summary>
        private static object ParseValue(Column column, string text)
        {
            switch (column.Type)
            {
                case 'N':
                    if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                        return null;
                    if (column.ValueType != typeof(long))
                        return number;
                    if (number != decimal.Truncate(number) || number < long.MinValue || number > long.MaxValue)
                        return null;
                    return (long)number;
                case 'F':
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var real) ? (object)real : null;
                case 'L':
                    switch (char.ToUpperInvariant(text[0]))
                    {
                        case 'T':
                        case 'Y':
                            return true;
                        case 'F':
                        case 'N':
                            return false;
                        default:
                            return null;
                    }
                default:
                    return DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                        ? (object)date
                        : null;
            }
        }

        /// <summary>Reads count bytes into the buffer from offset on, or fewer when the stream ends first; the number of bytes read.</summary>
        private static int ReadFully(Stream stream, byte[] buffer, int offset, int count)
        {
            var total = 0;
            int read;
            while (total < count && (read = stream.Read(buffer, offset + total, count - total)) > 0)
                total += read;
            return total;
        }

        #endregion

        #region Writing

        /// <summary>
        /// Removes every record of the file but keeps its fields, and leaves it open so
        /// InsertValues writes from the first record on. The schema and table names play no part:
        /// the file is the table. Throws FileNotFoundException when the file is missing (a dBase
        /// file cannot be made without its fields), and InvalidDataException when it is not a
        /// dBase file.
        /// </summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            Disconnect();
            OpenForWriting();
            _header.RecordCount = 0;
        }

        /// <summary>
        /// Creates the file, or overwrites it, with a field for each of fields (see the class
        /// comment for the types, lengths and names) and no records yet, and leaves it open for
        /// InsertValues. The fields become this reader's fields, under the names written. The
        /// schema and table names play no part, and nothing is asked: the result is always true.
        /// Throws ArgumentException when there are no fields, or more than a record or header can hold.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            if (fields.Count == 0)
                throw new ArgumentException("A dBase file needs at least one field.", nameof(fields));
            Disconnect();
            _errorLog.Clear();
            var columns = new List<Column>();
            var names = ShortNames(fields.Select(f => f.Name).ToList());
            var offset = 1;
            for (var i = 0; i < fields.Count; i++)
            {
                var column = ColumnFor(fields[i], names[i]);
                column.Offset = offset;
                offset += column.Length;
                columns.Add(column);
            }
            if (offset > ushort.MaxValue || HeaderLength + DescriptorLength * columns.Count + 1 > ushort.MaxValue)
                throw new ArgumentException("The fields are too many or too long for a dBase file.", nameof(fields));
            _header = new Header
            {
                Version = WrittenVersion,
                CodePageMark = WrittenCodePageMark,
                Encoding = Encoding.GetEncoding(DefaultCodePage),
                HeaderLength = HeaderLength + DescriptorLength * columns.Count + 1,
                RecordLength = offset,
                Columns = columns
            };

            _writeStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite);
            var header = HeaderBytes(_header);
            _writeStream.Write(header, 0, header.Length);

            _fields.Clear();
            foreach (var column in columns)
                AddField(column.Name, column.ValueType, column.Length);
            return true;
        }

        /// <summary>
        /// Writes one record after the last one in the file, the values in field order: null and
        /// DBNull as blank, numbers right-aligned with the field's decimals, dates as yyyyMMdd,
        /// bools as T/F, and text (see Text for how values become text) cut to the field's length.
        /// A string is read as the number, date (in the invariant culture) or logical value
        /// (True/T/Y/1 or False/F/N/0) its field needs. Values past the last field are left out;
        /// missing ones are blank. Opens the existing file for appending when neither CreateTable
        /// nor TruncateTable has opened it (FileNotFoundException when it is missing).
        /// </summary>
        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            if (_writeStream == null)
                OpenForWriting();

            var record = new byte[_header.RecordLength];
            for (var i = 0; i < record.Length; i++)
                record[i] = (byte)' ';
            record[0] = ActiveFlag;
            var recordNumber = _header.RecordCount + 1;
            for (var i = 0; i < _header.Columns.Count && i < values.Count; i++)
            {
                var column = _header.Columns[i];
                var value = values[i];
                if (value == null || value is DBNull)
                {
                    if (column.Type == 'L')
                        record[column.Offset] = (byte)'?';
                    continue;
                }
                var text = FormatValue(column, value);
                if (text == null)
                {
                    _errorLog.AppendLine(string.Format("Record {0}, field '{1}': '{2}' does not fit a field of type {3}({4}); it is written blank.",
                        recordNumber, column.Name, Text.ToText(value), column.Type, column.Length));
                    continue;
                }
                var bytes = _header.Encoding.GetBytes(text);
                Array.Copy(bytes, 0, record, column.Offset, Math.Min(bytes.Length, column.Length));
            }

            _writeStream.Position = (long)_header.HeaderLength + (long)_header.RecordCount * _header.RecordLength;
            _writeStream.Write(record, 0, record.Length);
            _header.RecordCount++;
        }

        /// <summary>
        /// A value as the text its field holds; null when it does not fit. Numeric text is
        /// right-aligned to the field's length.
        /// </summary>
        private static string FormatValue(Column column, object value)
        {
            switch (column.Type)
            {
                case 'N':
                case 'F':
                    decimal number;
                    try
                    {
                        number = value is string s
                            ? decimal.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture)
                            : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    }
                    catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                    {
                        return null;
                    }
                    var text = Math.Round(number, column.Decimals, MidpointRounding.AwayFromZero)
                        .ToString("F" + column.Decimals, CultureInfo.InvariantCulture);
                    return text.Length > column.Length ? null : text.PadLeft(column.Length);
                case 'L':
                    if (value is bool flag)
                        return flag ? "T" : "F";
                    switch (Text.ToText(value).Trim().ToUpperInvariant())
                    {
                        case "TRUE":
                        case "T":
                        case "Y":
                        case "1":
                            return "T";
                        case "FALSE":
                        case "F":
                        case "N":
                        case "0":
                            return "F";
                        default:
                            return null;
                    }
                case 'D':
                    if (value is DateTime date)
                        return date.ToString(DateFormat, CultureInfo.InvariantCulture);
                    return DateTime.TryParse(Text.ToText(value), CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                        ? date.ToString(DateFormat, CultureInfo.InvariantCulture)
                        : null;
                default:
                    return Text.ToText(value);
            }
        }

        /// <summary>Opens the existing file for writing after its records. Throws FileNotFoundException when it is missing.</summary>
        private void OpenForWriting()
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);
            _errorLog.Clear();
            _writeStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite);
            try
            {
                _header = ReadHeader(_writeStream);
            }
            catch
            {
                _writeStream.Dispose();
                _writeStream = null;
                throw;
            }
            // A file shorter than its header says gets the records it really holds.
            var held = (_writeStream.Length - _header.HeaderLength) / _header.RecordLength;
            _header.RecordCount = (int)Math.Max(0, Math.Min(_header.RecordCount, held));
        }

        /// <summary>The field a dBase file holds for a field to export (see the class comment).</summary>
        private static Column ColumnFor(Field field, string name)
        {
            var type = field.Type ?? typeof(string);
            type = Nullable.GetUnderlyingType(type) ?? type;
            char dbfType;
            int length;
            var decimals = 0;
            if (type == typeof(bool))
            {
                dbfType = 'L';
                length = 1;
            }
            else if (type == typeof(DateTime))
            {
                dbfType = 'D';
                length = 8;
            }
            else if (type == typeof(byte) || type == typeof(sbyte))
            {
                dbfType = 'N';
                length = 4;
            }
            else if (type == typeof(short) || type == typeof(ushort))
            {
                dbfType = 'N';
                length = 6;
            }
            else if (type == typeof(int) || type == typeof(uint))
            {
                dbfType = 'N';
                length = 11;
            }
            else if (type == typeof(long) || type == typeof(ulong))
            {
                dbfType = 'N';
                length = 20;
            }
            else if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
            {
                dbfType = 'N';
                length = 20;
                decimals = 6;
            }
            else
            {
                dbfType = 'C';
                length = field.MaxLength <= 0 ? MaxCharacterLength : Math.Min(field.MaxLength, MaxCharacterLength);
            }
            return new Column { Name = name, Type = dbfType, Length = length, Decimals = decimals };
        }

        /// <summary>
        /// Names a dBase file accepts, in order: upper case, at most 10 characters of letters,
        /// digits and '_', starting with a letter ("F" is put in front otherwise, and "FIELD"
        /// stands for an empty name), and a name equal to an earlier one cut shorter and numbered.
        /// </summary>
        private static List<string> ShortNames(List<string> names)
        {
            var result = new List<string>();
            foreach (var name in names)
            {
                var clean = new string((name ?? string.Empty).ToUpperInvariant()
                    .Select(c => c < 128 && char.IsLetterOrDigit(c) ? c : '_').ToArray());
                if (clean.Length == 0)
                    clean = "FIELD";
                else if (!char.IsLetter(clean[0]))
                    clean = "F" + clean;
                var shortName = clean.Length > MaxNameLength ? clean.Substring(0, MaxNameLength) : clean;
                for (var n = 2; result.Contains(shortName); n++)
                {
                    var suffix = n.ToString(CultureInfo.InvariantCulture);
                    shortName = clean.Substring(0, Math.Min(clean.Length, MaxNameLength - suffix.Length)) + suffix;
                }
                result.Add(shortName);
            }
            return result;
        }

        #endregion

        #region File layout

        /// <summary>
        /// Reads the header and field descriptors from the start of the stream. Throws
        /// InvalidDataException when they do not describe a dBase file: too short, no fields, or
        /// lengths that do not add up.
        /// </summary>
        private Header ReadHeader(Stream stream)
        {
            var notDbase = "The file '" + FileName + "' is not a dBase file.";
            stream.Position = 0;
            var bytes = new byte[HeaderLength];
            if (ReadFully(stream, bytes, 0, HeaderLength) < HeaderLength)
                throw new InvalidDataException(notDbase);
            var header = new Header
            {
                Version = bytes[0],
                RecordCount = BitConverter.ToInt32(bytes, 4),
                HeaderLength = BitConverter.ToUInt16(bytes, 8),
                RecordLength = BitConverter.ToUInt16(bytes, 10),
                CodePageMark = bytes[29],
                Columns = new List<Column>()
            };
            if (header.RecordCount < 0 || header.HeaderLength < HeaderLength + DescriptorLength + 1 || header.RecordLength < 2)
                throw new InvalidDataException(notDbase);
            header.Encoding = EncodingOf(header.CodePageMark);

            var offset = 1;
            var descriptor = new byte[DescriptorLength];
            while (stream.Position + 1 <= header.HeaderLength)
            {
                var first = stream.ReadByte();
                if (first == HeaderTerminator)
                    break;
                if (first < 0 || stream.Position + DescriptorLength - 1 > header.HeaderLength)
                    throw new InvalidDataException(notDbase);
                descriptor[0] = (byte)first;
                ReadFully(stream, descriptor, 1, DescriptorLength - 1);

                var nameLength = Array.IndexOf(descriptor, (byte)0, 0, MaxNameLength + 1);
                var name = Encoding.ASCII.GetString(descriptor, 0, nameLength < 0 ? MaxNameLength + 1 : nameLength).Trim();
                var column = new Column
                {
                    Name = name.Length > 0 ? name : "Column" + (header.Columns.Count + 1),
                    Type = char.ToUpperInvariant((char)descriptor[11]),
                    Length = descriptor[16],
                    Decimals = descriptor[17],
                    Offset = offset
                };
                offset += column.Length;
                header.Columns.Add(column);
            }
            if (header.Columns.Count == 0 || offset > header.RecordLength)
                throw new InvalidDataException(notDbase);
            return header;
        }

        /// <summary>The header, field descriptors and terminator of a new file with no records.</summary>
        private static byte[] HeaderBytes(Header header)
        {
            var bytes = new byte[header.HeaderLength];
            bytes[0] = header.Version;
            Array.Copy(UpdateFields(DateTime.Today, 0), 0, bytes, 1, 7);
            Array.Copy(BitConverter.GetBytes((ushort)header.HeaderLength), 0, bytes, 8, 2);
            Array.Copy(BitConverter.GetBytes((ushort)header.RecordLength), 0, bytes, 10, 2);
            bytes[29] = header.CodePageMark;
            for (var i = 0; i < header.Columns.Count; i++)
            {
                var column = header.Columns[i];
                var at = HeaderLength + DescriptorLength * i;
                var name = Encoding.ASCII.GetBytes(column.Name);
                Array.Copy(name, 0, bytes, at, Math.Min(name.Length, MaxNameLength));
                bytes[at + 11] = (byte)column.Type;
                bytes[at + 16] = (byte)column.Length;
                bytes[at + 17] = (byte)column.Decimals;
            }
            bytes[header.HeaderLength - 1] = HeaderTerminator;
            return bytes;
        }

        /// <summary>Header bytes 1 to 7: the date of the last update (years since 1900, month, day) and the record count.</summary>
        private static byte[] UpdateFields(DateTime date, int recordCount)
        {
            var bytes = new byte[7];
            bytes[0] = (byte)(date.Year - 1900);
            bytes[1] = (byte)date.Month;
            bytes[2] = (byte)date.Day;
            Array.Copy(BitConverter.GetBytes(recordCount), 0, bytes, 3, 4);
            return bytes;
        }

        /// <summary>The encoding a code page mark names; Windows-1252 for no mark, an unknown one, or a code page this machine lacks.</summary>
        private static Encoding EncodingOf(byte codePageMark)
        {
            if (CodePages.TryGetValue(codePageMark, out var codePage))
            {
                try
                {
                    return Encoding.GetEncoding(codePage);
                }
                catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
                {
                    // Falls back to the default below.
                }
            }
            return Encoding.GetEncoding(DefaultCodePage);
        }

        #endregion

        /// <summary>What the header of a dBase file says.</summary>
        private sealed class Header
        {
            public byte Version;
            public int RecordCount;
            public int HeaderLength;
            public int RecordLength;
            public byte CodePageMark;
            public Encoding Encoding;
            public List<Column> Columns;
        }

        /// <summary>One field descriptor, with the field's place in a record counted from the deletion flag.</summary>
        private sealed class Column
        {
            public string Name;
            public char Type;
            public int Length;
            public int Decimals;
            public int Offset;

            /// <summary>Whether values of this type are read as their own type rather than as plain text.</summary>
            public bool IsKnownType => "CNFLD".IndexOf(Type) >= 0;

            /// <summary>The type Value gives for this field.</summary>
            public Type ValueType
            {
                get
                {
                    switch (Type)
                    {
                        case 'N':
                            return Decimals == 0 && Length <= 18 ? typeof(long) : typeof(decimal);
                        case 'F':
                            return typeof(double);
                        case 'L':
                            return typeof(bool);
                        case 'D':
                            return typeof(DateTime);
                        default:
                            return typeof(string);
                    }
                }
            }
        }
    }
}
