using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using gardelio.IO;
using gardelio.XtraGridHelper;

namespace gardelio.Data
{
    /// <summary>
    /// A table kept in three files in a folder (FilesPath), all named after FileNameBase:
    /// <list type="bullet">
    /// <item><c>FileNameBase.hdr</c>, the header: UTF-8 text, one record a line, the fields of a
    /// line separated by tabs (written [tab] here). The first line is <c>OnDriveTable[tab]1</c> (the
    /// format and its version), the second <c>Name[tab]the table's name</c>, then one line
    /// <c>Column[tab]name[tab]type</c> per column in order, the type being the full name of a
    /// .NET type (<c>System.String</c>; a type that cannot be found reads back as System.Object).
    /// In names a backslash is written <c>\\</c>, a tab <c>\t</c>, a line feed <c>\n</c> and a
    /// carriage return <c>\r</c>.</item>
    /// <item><c>FileNameBase.dat</c>, the rows: each row is an Int32 count of values followed by
    /// that many values, each a type byte and its bytes (little-endian, as BinaryWriter writes
    /// them): 0 null, 1 DBNull, 2 String (7-bit encoded length and UTF-8 bytes), 3 Boolean,
    /// 4 Byte, 5 SByte, 6 Int16, 7 UInt16, 8 Int32, 9 UInt32, 10 Int64, 11 UInt64, 12 Single,
    /// 13 Double, 14 Decimal, 15 DateTime (Int64 of DateTime.ToBinary, which keeps the kind),
    /// 16 Char (UInt16), 17 TimeSpan (Int64 ticks), 18 Guid (16 bytes), 19 Byte[] (Int32 length
    /// and the bytes). A value of any other type is kept as its invariant-culture text (type 2).
    /// A row with fewer values than there are columns (a column added later) reads DBNull in the
    /// missing ones.</item>
    /// <item><c>FileNameBase.idx</c>, the row index: one Int64 per row, the row's offset in the
    /// data file, so row r is found at offset 8 * r without reading the rows before it. The
    /// number of rows is the length of this file divided by 8.</item>
    /// </list>
    /// A changed row is appended to the data file again and its index entry pointed at the new
    /// copy; the old bytes stay unused in the file, which grows. Cells set one after another in
    /// one row are gathered and the row is written once, when another row is touched or the
    /// table is flushed.
    /// <para>
    /// The rows stay on disk, or in memory when the table is opened in Memory mode or prefers
    /// RAM (see OperationModes and PrioritiesForMemory): an in-memory table reads its rows when
    /// first needed and writes its files only on Flush, Move and SaveHeaderFile. A table opened
    /// from existing files is writable unless it was opened with FileAccess.Read; its files are
    /// opened for writing only at the first change, so several tables can read the same files.
    /// Calls on one table are serialised; a reader on another thread should use
    /// GetReadOnlyView, which has its own access to the files.
    /// </para>
    /// </summary>
    public class OnDriveTable : ITable2CoordsMapper
    {
        /// <summary>Where a table keeps its rows when its OperationModes does not decide it.</summary>
        public enum PrioritiesForMemory
        {
            /// <summary>Rows on disk, read one at a time when needed.</summary>
            PreferDisk,

            /// <summary>Rows in memory, written to the files only on Flush, Move and SaveHeaderFile.</summary>
            PreferRam
        }

        public const string HeaderExtension = ".hdr";
        public const string DataExtension = ".dat";
        public const string IndexExtension = ".idx";

        private const string FormatName = "OnDriveTable";
        private const int FormatVersion = 1;
        private const string NameKey = "Name";
        private const string ColumnKey = "Column";
        private const int DefaultBufferSize = 64 * 1024;
        private const int IndexEntrySize = sizeof(long);

        /// <summary>The last thing done with the open files; see PositionStreams.</summary>
        private enum Access
        {
            None,
            Read,
            Write
        }

        private enum ValueKind : byte
        {
            Null, DBNull, String, Boolean, Byte, SByte, Int16, UInt16, Int32, UInt32, Int64, UInt64,
            Single, Double, Decimal, DateTime, Char, TimeSpan, Guid, Bytes
        }

        private sealed class Column
        {
            public readonly string Name;
            public readonly Type Type;
            public readonly object Tag;

            public Column(string name, Type type, object tag)
            {
                Name = name;
                Type = type;
                Tag = tag;
            }
        }

        /// <summary>A column of the table: its name, index and type.</summary>
        public sealed class ColumnInfo
        {
            public ColumnInfo(string name, int index, Type type)
            {
                Name = name;
                Index = index;
                Type = type;
            }

            public string Name { get; }

            public int Index { get; }

            public Type Type { get; }
        }

        private static string _commonPath;

        private readonly object _sync = new object();
        private readonly List<Column> _columns = new List<Column>();
        private readonly bool _inMemory;
        private readonly bool _isView;
        private readonly FileShare _share;
        private readonly int _bufferSize;
        private bool _readOnly;
        private string _name;
        private bool _headerChanged;
        private int _recordCount;
        private bool _disposed;

        // The rows of an in-memory table; null until they are first needed.
        private List<object[]> _rows;
        private bool _rowsChanged;

        // The open files of an on-disk table.
        private FileStream _data;
        private FileStream _index;
        private BinaryReader _dataReader;
        private BinaryReader _indexReader;
        private BinaryWriter _dataWriter;
        private BinaryWriter _indexWriter;
        private bool _streamsWritable;
        private long _dataLength;
        private Access _lastAccess;

        // The one row of an on-disk table held for reading and for gathering changes.
        private int _cachedRow = -1;
        private object[] _cachedValues;
        private bool _cachedChanged;

        #region Constructors

        /// <summary>
        /// Opens the table kept in the files named fileNameBase in path; when there are none,
        /// starts an empty table there with no columns. A null or empty path means CommonPath.
        /// The rows stay on disk; the table is writable, and other tables may read and write the
        /// same files meanwhile.
        /// </summary>
        public OnDriveTable(string path, string fileNameBase)
            : this(path, fileNameBase, FileAccess.ReadWrite, FileShare.ReadWrite, false, false,
                OperationModes.Default, false, PrioritiesForMemory.PreferDisk, 0)
        {
        }

        /// <summary>
        /// Opens or starts the table kept in the files named fileNameBase in path (CommonPath when
        /// null or empty).
        /// </summary>
        /// <param name="path">The folder of the files; it is created for a new table.</param>
        /// <param name="fileNameBase">The name of the files, without extension.</param>
        /// <param name="access">FileAccess.Read opens existing files read-only (changes throw until
        /// MakeWritable); Write or ReadWrite makes the table writable. A new table is always writable.</param>
        /// <param name="share">What other tables may do with the files while this one has them open.</param>
        /// <param name="toDeleteFilesAfterClosing">The first value of ToDeleteFilesAfterClosing.</param>
        /// <param name="mustExist">True to throw FileNotFoundException when the files are missing,
        /// instead of starting a new table.</param>
        /// <param name="operationMode">How the rows are kept; see OperationModes.</param>
        /// <param name="clear">True to delete existing files first, so the table starts empty.</param>
        /// <param name="priority">Where the rows are kept when operationMode does not decide it.</param>
        /// <param name="bufferSize">The buffer of the data file in bytes; 0 or less for 64 KB.</param>
        public OnDriveTable(string path, string fileNameBase, FileAccess access, FileShare share,
            bool toDeleteFilesAfterClosing, bool mustExist, OperationModes operationMode, bool clear,
            PrioritiesForMemory priority, int bufferSize)
        {
            FilesPath = string.IsNullOrEmpty(path) ? CommonPath : path;
            FileNameBase = fileNameBase;
            _name = fileNameBase;
            _share = share;
            _bufferSize = bufferSize > 0 ? bufferSize : DefaultBufferSize;
            ToDeleteFilesAfterClosing = toDeleteFilesAfterClosing;
            OperationMode = operationMode;
            _inMemory = operationMode == OperationModes.Memory
                        || operationMode != OperationModes.Disk && priority == PrioritiesForMemory.PreferRam;

            if (clear)
                DeleteFiles();

            if (File.Exists(HeaderFile))
            {
                ReadHeader();
                _readOnly = access == FileAccess.Read;
                if (_inMemory)
                    _recordCount = File.Exists(IndexFile) ? (int)(new FileInfo(IndexFile).Length / IndexEntrySize) : 0;
                else
                    OpenStreams(false);
            }
            else if (mustExist)
            {
                throw new FileNotFoundException("The table '" + fileNameBase + "' was not found in '" + FilesPath + "'.", HeaderFile);
            }
            else if (_inMemory)
            {
                _rows = new List<object[]>();
                _rowsChanged = true;
                _headerChanged = true;
            }
            else
            {
                // Data or index files left without their header are not this table's rows.
                DeleteFiles();
                Directory.CreateDirectory(FilesPath);
                WriteHeader();
                OpenStreams(true);
            }
        }

        /// <summary>A read-only view of source: its own access to the files, or the rows of an in-memory table.</summary>
        private OnDriveTable(OnDriveTable source)
        {
            _isView = true;
            _readOnly = true;
            FilesPath = source.FilesPath;
            FileNameBase = source.FileNameBase;
            _name = source._name;
            OperationMode = source.OperationMode;
            _inMemory = source._inMemory;
            _share = FileShare.ReadWrite;
            _bufferSize = source._bufferSize;
            _columns.AddRange(source._columns);
            _recordCount = source._recordCount;
            if (_inMemory)
                _rows = source.LoadRows();
            else
                OpenStreams(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The folder of the tables made without one. Until it is set, the application's temp
        /// data folder.
        /// </summary>
        public static string CommonPath
        {
            get => string.IsNullOrEmpty(_commonPath) ? gardelio.Matching.ApplicationSettings.TempDataPath : _commonPath;
            set => _commonPath = value;
        }

        /// <summary>The folder of the table's files.</summary>
        public string FilesPath { get; private set; }

        /// <summary>The name of the table's files, without extension.</summary>
        public string FileNameBase { get; private set; }

        /// <summary>
        /// The name the table is shown under; FileNameBase until set. It is kept in the header,
        /// which an on-disk table rewrites at once and an in-memory one on Flush; a read-only
        /// table keeps a new name in memory only.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                lock (_sync)
                {
                    _name = value;
                    StructureChanged();
                }
            }
        }

        /// <summary>The mode the table was opened in; MOVING turns into Default when the table is moved.</summary>
        public OperationModes OperationMode { get; private set; }

        /// <summary>
        /// True to delete the files when the table is disposed. A table in MOVING mode deletes
        /// them whatever this says. A read-only view never deletes them.
        /// </summary>
        public bool ToDeleteFilesAfterClosing { get; set; }

        public int RecordCount => _recordCount;

        public int ColumnCount => _columns.Count;

        /// <summary>
        /// The bytes the table's files take on disk, after writing out what an on-disk table holds
        /// back. An in-memory table counts its files as last written; 0 when it has none yet.
        /// </summary>
        public long DataSize
        {
            get
            {
                lock (_sync)
                {
                    if (!_inMemory && CanWrite)
                    {
                        WriteCachedRow();
                        FlushStreams();
                    }
                    long size = 0;
                    foreach (var file in new[] { HeaderFile, DataFile, IndexFile })
                    {
                        var info = new FileInfo(file);
                        if (info.Exists)
                            size += info.Length;
                    }
                    return size;
                }
            }
        }

        private string HeaderFile => GetFileName(FilesPath, FileNameBase, HeaderExtension);

        private string DataFile => GetFileName(FilesPath, FileNameBase, DataExtension);

        private string IndexFile => GetFileName(FilesPath, FileNameBase, IndexExtension);

        private bool CanWrite => !_readOnly && !_isView;

        #endregion

        #region Columns

        public string GetColumnName(int colIndex)
        {
            return _columns[colIndex].Name;
        }

        /// <summary>The column of this name and its index; ArgumentException when there is none.</summary>
        public ColumnInfo this[string columnName]
        {
            get
            {
                var index = _columns.FindIndex(c => c.Name == columnName);
                if (index < 0)
                    throw new ArgumentException("The table has no column '" + columnName + "'.", nameof(columnName));
                return new ColumnInfo(columnName, index, _columns[index].Type);
            }
        }

        /// <summary>The names of the columns in order.</summary>
        public List<string> GetColumnNames()
        {
            var names = new List<string>(_columns.Count);
            foreach (var column in _columns)
                names.Add(column.Name);
            return names;
        }

        /// <summary>The tag given to the column by AddField; null when none was given.</summary>
        public object GetTag(int colIndex)
        {
            return _columns[colIndex].Tag;
        }

        /// <summary>The type the column was added with.</summary>
        internal Type GetColumnType(int colIndex)
        {
            return _columns[colIndex].Type;
        }

        /// <summary>
        /// Adds a column at the end; the rows already there read DBNull in it. type is kept in the
        /// header (System.Object when null); any value can still be set in the column. The tag is
        /// kept in memory only, for GetTag. Names need not be unique, but SetData by name finds
        /// the first column of a name.
        /// </summary>
        public void AddField(string name, Type type = null, object tag = null)
        {
            lock (_sync)
            {
                EnsureWritable();
                _columns.Add(new Column(name, type ?? typeof(object), tag));
                StructureChanged();
            }
        }

        #endregion

        #region Rows

        /// <summary>The value of a cell: what was set, or DBNull for a cell never set.</summary>
        public object GetData(int rowIndex, int colIndex)
        {
            lock (_sync)
            {
                CheckCell(rowIndex, colIndex);
                var values = GetRow(rowIndex);
                return colIndex < values.Length ? values[colIndex] : DBNull.Value;
            }
        }

        /// <summary>
        /// Sets a cell. Setting one at or past the end adds rows up to it, their other cells
        /// DBNull, so a table can be filled row by row with SetData alone. Throws when the table
        /// is read-only or the column does not exist.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            lock (_sync)
            {
                if (colIndex < 0 || colIndex >= _columns.Count)
                    throw new ArgumentOutOfRangeException(nameof(colIndex));
                if (rowIndex < 0)
                    throw new ArgumentOutOfRangeException(nameof(rowIndex));
                EnsureWritable();
                if (_inMemory)
                {
                    var rows = LoadRows();
                    while (rows.Count <= rowIndex)
                        rows.Add(NewRow());
                    _recordCount = rows.Count;
                    var values = Widen(rows[rowIndex]);
                    values[colIndex] = obj;
                    rows[rowIndex] = values;
                    _rowsChanged = true;
                }
                else
                {
                    if (rowIndex >= _recordCount)
                    {
                        WriteCachedRow();
                        while (_recordCount < rowIndex)
                            AppendRow(NewRow());
                        _cachedRow = rowIndex;
                        _cachedValues = NewRow();
                        _recordCount = rowIndex + 1;
                    }
                    else
                    {
                        _cachedValues = Widen(GetRow(rowIndex));
                    }
                    _cachedValues[colIndex] = obj;
                    _cachedChanged = true;
                }
            }
        }

        /// <summary>
        /// Sets a cell of the column named columnName (compared exactly, then ignoring case), as
        /// SetData by index does. Throws ArgumentException when there is no such column.
        /// </summary>
        public void SetData(object obj, int rowIndex, string columnName)
        {
            var colIndex = _columns.FindIndex(c => string.Equals(c.Name, columnName, StringComparison.Ordinal));
            if (colIndex < 0)
                colIndex = _columns.FindIndex(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase));
            if (colIndex < 0)
                throw new ArgumentException("The table '" + Name + "' has no column '" + columnName + "'.", nameof(columnName));
            SetData(obj, rowIndex, colIndex);
        }

        /// <summary>
        /// Adds a row at the end with the values in column order. Missing values at the end are
        /// DBNull; values past the last column are left out. The array is copied, so the caller
        /// may reuse it.
        /// </summary>
        public void AddRecord(object[] values)
        {
            lock (_sync)
            {
                EnsureWritable();
                var row = NewRow();
                Array.Copy(values, row, Math.Min(values.Length, row.Length));
                if (_inMemory)
                {
                    var rows = LoadRows();
                    rows.Add(row);
                    _recordCount = rows.Count;
                    _rowsChanged = true;
                }
                else
                {
                    WriteCachedRow();
                    AppendRow(row);
                }
            }
        }

        /// <summary>
        /// Removes all rows; with clearColumns the columns too. The files shrink at once for an
        /// on-disk table, on Flush for an in-memory one.
        /// </summary>
        public void Clear(bool clearColumns)
        {
            lock (_sync)
            {
                EnsureWritable();
                _cachedRow = -1;
                _cachedValues = null;
                _cachedChanged = false;
                if (_inMemory)
                {
                    _rows = new List<object[]>();
                    _rowsChanged = true;
                }
                else
                {
                    _data.SetLength(0);
                    _index.SetLength(0);
                    _dataLength = 0;
                    _lastAccess = Access.None;
                }
                _recordCount = 0;
                if (clearColumns)
                {
                    _columns.Clear();
                    StructureChanged();
                }
            }
        }

        #endregion

        #region Writing out, moving, closing

        /// <summary>
        /// Makes a table opened read-only writable. Throws InvalidOperationException for a
        /// read-only view, which can never be written.
        /// </summary>
        public void MakeWritable()
        {
            lock (_sync)
            {
                if (_isView)
                    throw new InvalidOperationException("A read-only view of the table '" + Name + "' cannot be made writable.");
                _readOnly = false;
                EnsureWritable();
            }
        }

        /// <summary>
        /// Writes to the files what the table holds back: the gathered row of an on-disk table,
        /// the rows of an in-memory one, and the header when it changed. Does nothing for a
        /// read-only table.
        /// </summary>
        public void Flush()
        {
            lock (_sync)
            {
                if (CanWrite)
                    WriteOut(false);
            }
        }

        /// <summary>
        /// Writes the header file (name and columns) now, with the rows the table holds back, so
        /// the files on disk describe the whole table. Throws for a read-only table.
        /// </summary>
        public void SaveHeaderFile()
        {
            lock (_sync)
            {
                CheckCanWrite();
                WriteOut(true);
            }
        }

        /// <summary>Moves the files into path, keeping their name; see Move(string, string).</summary>
        public bool Move(string path)
        {
            return Move(path, FileNameBase);
        }

        /// <summary>
        /// Writes out what the table holds back, then moves its files into path under
        /// fileNameBase (files already there under that name are replaced) and goes on working
        /// from there; a table in MOVING mode is then in Default mode. Returns false when the
        /// files cannot be moved: those already moved go back and the table stays where it was.
        /// Moving to where the table already is does nothing and returns true.
        /// </summary>
        public bool Move(string path, string fileNameBase)
        {
            lock (_sync)
            {
                if (_isView)
                    throw new InvalidOperationException("A read-only view of the table '" + Name + "' cannot be moved.");
                if (CanWrite)
                    WriteOut(false);
                if (path.PathsAreEqual(FilesPath) && fileNameBase == FileNameBase)
                    return true;

                var writable = _streamsWritable;
                CloseStreams();
                var moved = new List<KeyValuePair<string, string>>();
                try
                {
                    Directory.CreateDirectory(path);
                    foreach (var extension in new[] { HeaderExtension, DataExtension, IndexExtension })
                    {
                        var source = GetFileName(FilesPath, FileNameBase, extension);
                        var destination = GetFileName(path, fileNameBase, extension);
                        if (File.Exists(destination))
                            File.Delete(destination);
                        if (!File.Exists(source))
                            continue;
                        File.Move(source, destination);
                        moved.Add(new KeyValuePair<string, string>(source, destination));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    foreach (var pair in moved)
                        File.Move(pair.Value, pair.Key);
                    if (!_inMemory)
                        OpenStreams(writable);
                    return false;
                }

                FilesPath = path;
                FileNameBase = fileNameBase;
                if (OperationMode == OperationModes.MOVING)
                    OperationMode = OperationModes.Default;
                if (!_inMemory)
                    OpenStreams(writable);
                return true;
            }
        }

        /// <summary>
        /// A read-only view of the table, for reading on another thread: an on-disk table is
        /// first written out and the view reads the files through its own streams, seeing the
        /// rows there are now; a view of an in-memory table shares its rows. Dispose the view when
        /// done; that leaves the table and its files alone.
        /// </summary>
        public ITable2CoordsMapper GetReadOnlyView()
        {
            lock (_sync)
            {
                if (!_inMemory && CanWrite)
                    WriteOut(false);
                return new OnDriveTable(this);
            }
        }

        /// <summary>
        /// Writes out the gathered row and the changed header of an on-disk table, closes the
        /// files, and deletes them when ToDeleteFilesAfterClosing is set or the table is still in
        /// MOVING mode. An in-memory table is not written: what was not flushed is lost. A second
        /// call does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            lock (_sync)
            {
                if (_disposed)
                    return;
                _disposed = true;
                var delete = !_isView && (ToDeleteFilesAfterClosing || OperationMode == OperationModes.MOVING);
                try
                {
                    if (!delete && !_inMemory && CanWrite)
                        WriteOut(false);
                }
                finally
                {
                    CloseStreams();
                    _rows = null;
                    if (delete)
                        DeleteFiles();
                }
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// Writes the table to a UTF-8 text file, replacing it: a line of column names (unless
        /// skipHeader) and a line per row, values separated by tabs, lines ended by CR LF. Columns
        /// named in excludedColumns (may be null) are left out. Empty cells (null, DBNull) are
        /// empty, dates are written yyyy-MM-dd HH:mm:ss, numbers in the invariant culture; tabs
        /// and line breaks inside a value become spaces. onProgress (may be null) hears every
        /// 10000 rows and at the end.
        /// </summary>
        public void ExportToTabDelimitedFile(string fileName, bool skipHeader, DataEvents.ProgressDelegate onProgress, List<string> excludedColumns)
        {
            var columns = new List<int>();
            for (var i = 0; i < _columns.Count; i++)
            {
                if (excludedColumns == null || !excludedColumns.Contains(_columns[i].Name))
                    columns.Add(i);
            }

            using (var writer = new StreamWriter(fileName, false))
            {
                writer.NewLine = "\r\n";
                var line = new StringBuilder();
                if (!skipHeader)
                {
                    for (var i = 0; i < columns.Count; i++)
                    {
                        if (i > 0)
                            line.Append('\t');
                        line.Append(CleanText(_columns[columns[i]].Name ?? string.Empty));
                    }
                    writer.WriteLine(line.ToString());
                }

                var count = RecordCount;
                for (var row = 0; row < count; row++)
                {
                    line.Clear();
                    for (var i = 0; i < columns.Count; i++)
                    {
                        if (i > 0)
                            line.Append('\t');
                        line.Append(FormatText(GetData(row, columns[i])));
                    }
                    writer.WriteLine(line.ToString());
                    if (onProgress != null && (row + 1) % 10000 == 0)
                        onProgress(row + 1, "Exporting", "records", "records/sec", count);
                }
                onProgress?.Invoke(count, "Exporting", "records", "records/sec", count);
            }
        }

        private static string FormatText(object value) => CleanText(Text.ToText(value));

        private static string CleanText(string text)
        {
            return text.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        #endregion

        #region Files

        /// <summary>The full name of one of the files of the table fileNameBase in path.</summary>
        internal static string GetFileName(string path, string fileNameBase, string extension)
        {
            return Path.Combine(path, fileNameBase + extension);
        }

        private void DeleteFiles()
        {
            foreach (var file in new[] { HeaderFile, DataFile, IndexFile })
            {
                if (File.Exists(file))
                    File.Delete(file);
            }
        }

        /// <summary>Opens the data and index files for reading, or for reading and writing (created when missing).</summary>
        private void OpenStreams(bool forWriting)
        {
            var mode = forWriting ? FileMode.OpenOrCreate : FileMode.Open;
            var access = forWriting ? FileAccess.ReadWrite : FileAccess.Read;
            _data = new FileStream(DataFile, mode, access, _share, _bufferSize);
            _index = new FileStream(IndexFile, mode, access, _share, 4096);
            _dataReader = new BinaryReader(_data, Encoding.UTF8, true);
            _indexReader = new BinaryReader(_index, Encoding.UTF8, true);
            if (forWriting)
            {
                _dataWriter = new BinaryWriter(_data, Encoding.UTF8, true);
                _indexWriter = new BinaryWriter(_index, Encoding.UTF8, true);
            }
            _streamsWritable = forWriting;
            _lastAccess = Access.None;
            _dataLength = _data.Length;
            if (!_isView)
                _recordCount = (int)(_index.Length / IndexEntrySize);
        }

        private void CloseStreams()
        {
            _dataWriter?.Dispose();
            _indexWriter?.Dispose();
            _dataReader?.Dispose();
            _indexReader?.Dispose();
            _data?.Dispose();
            _index?.Dispose();
            _dataWriter = _indexWriter = null;
            _dataReader = _indexReader = null;
            _data = _index = null;
            _streamsWritable = false;
            _cachedRow = -1;
            _cachedValues = null;
        }

        private void CheckCanWrite()
        {
            if (_isView)
                throw new InvalidOperationException("The table '" + Name + "' is a read-only view.");
            if (_readOnly)
                throw new InvalidOperationException("The table '" + Name + "' was opened read-only; call MakeWritable first.");
        }

        /// <summary>Throws for a read-only table; reopens the files of an on-disk table for writing at its first change.</summary>
        private void EnsureWritable()
        {
            CheckCanWrite();
            if (_inMemory || _streamsWritable)
                return;
            CloseStreams();
            OpenStreams(true);
        }

        /// <summary>After a change of name or columns: an on-disk table rewrites its header now, an in-memory one on Flush.</summary>
        private void StructureChanged()
        {
            if (!_inMemory && CanWrite)
                WriteHeader();
            else
                _headerChanged = true;
        }

        /// <summary>Writes what is held back; the header when it changed, or always with writeHeader.</summary>
        private void WriteOut(bool writeHeader)
        {
            if (_inMemory)
            {
                if (_rowsChanged || !File.Exists(DataFile) || !File.Exists(IndexFile))
                    WriteAllRows();
            }
            else
            {
                WriteCachedRow();
                FlushStreams();
            }
            if (writeHeader || _headerChanged || !File.Exists(HeaderFile))
                WriteHeader();
        }

        private void WriteHeader()
        {
            var text = new StringBuilder();
            text.Append(FormatName).Append('\t').Append(FormatVersion.ToString(CultureInfo.InvariantCulture)).Append('\n');
            text.Append(NameKey).Append('\t').Append(Escape(_name)).Append('\n');
            foreach (var column in _columns)
                text.Append(ColumnKey).Append('\t').Append(Escape(column.Name)).Append('\t').Append(column.Type.FullName).Append('\n');
            Directory.CreateDirectory(FilesPath);
            File.WriteAllText(HeaderFile, text.ToString(), new UTF8Encoding(false));
            _headerChanged = false;
        }

        private void ReadHeader()
        {
            var lines = File.ReadAllText(HeaderFile, Encoding.UTF8).Split('\n');
            var first = lines[0].TrimEnd('\r').Split('\t');
            if (first.Length < 2 || first[0] != FormatName || first[1] != FormatVersion.ToString(CultureInfo.InvariantCulture))
                throw new InvalidDataException("'" + HeaderFile + "' is not the header of a table.");
            _columns.Clear();
            for (var i = 1; i < lines.Length; i++)
            {
                var parts = lines[i].TrimEnd('\r').Split('\t');
                if (parts[0] == NameKey && parts.Length > 1)
                    _name = Unescape(parts[1]);
                else if (parts[0] == ColumnKey && parts.Length > 2)
                    _columns.Add(new Column(Unescape(parts[1]), Type.GetType(parts[2], false) ?? typeof(object), null));
            }
        }

        private static string Escape(string text)
        {
            return (text ?? string.Empty).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string text)
        {
            var result = new StringBuilder(text.Length);
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    i++;
                    switch (text[i])
                    {
                        case 't': c = '\t'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        default: c = text[i]; break;
                    }
                }
                result.Append(c);
            }
            return result.ToString();
        }

        #endregion

        #region Rows on disk and in memory

        private void CheckCell(int rowIndex, int colIndex)
        {
            if (rowIndex < 0 || rowIndex >= _recordCount)
                throw new ArgumentOutOfRangeException(nameof(rowIndex));
            if (colIndex < 0 || colIndex >= _columns.Count)
                throw new ArgumentOutOfRangeException(nameof(colIndex));
        }

        private object[] NewRow()
        {
            var values = new object[_columns.Count];
            for (var i = 0; i < values.Length; i++)
                values[i] = DBNull.Value;
            return values;
        }

        /// <summary>The row's values made as long as there are columns, the new ones DBNull.</summary>
        private object[] Widen(object[] values)
        {
            if (values.Length >= _columns.Count)
                return values;
            var wider = NewRow();
            Array.Copy(values, wider, values.Length);
            return wider;
        }

        /// <summary>The values of a row: from memory, from the gathered row, or read from the files.</summary>
        private object[] GetRow(int rowIndex)
        {
            if (_inMemory)
                return LoadRows()[rowIndex];
            if (_cachedRow != rowIndex)
            {
                WriteCachedRow();
                _cachedValues = ReadRow(_indexReader, _dataReader, rowIndex, _lastAccess == Access.Read);
                _lastAccess = Access.Read;
                _cachedRow = rowIndex;
            }
            return _cachedValues;
        }

        /// <summary>The rows of an in-memory table, read from its files the first time.</summary>
        private List<object[]> LoadRows()
        {
            if (_rows != null)
                return _rows;
            _rows = new List<object[]>(_recordCount);
            if (_recordCount > 0)
            {
                using (var data = new FileStream(DataFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, _bufferSize))
                using (var index = new FileStream(IndexFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var dataReader = new BinaryReader(data, Encoding.UTF8))
                using (var indexReader = new BinaryReader(index, Encoding.UTF8))
                {
                    for (var row = 0; row < _recordCount; row++)
                        _rows.Add(ReadRow(indexReader, dataReader, row, true));
                }
            }
            return _rows;
        }

        /// <summary>Reads a row; positioned tells that the streams were last used for reading, see PositionStreams.</summary>
        private object[] ReadRow(BinaryReader indexReader, BinaryReader dataReader, int rowIndex, bool positioned)
        {
            PositionStream(indexReader.BaseStream, (long)rowIndex * IndexEntrySize, positioned);
            var offset = indexReader.ReadInt64();
            PositionStream(dataReader.BaseStream, offset, positioned);
            var count = dataReader.ReadInt32();
            var values = NewRow();
            for (var i = 0; i < count; i++)
            {
                var value = ReadValue(dataReader);
                if (i < values.Length)
                    values[i] = value;
            }
            return values;
        }

        /// <summary>Writes the gathered row of an on-disk table, if it changed, at the end of the data file.</summary>
        private void WriteCachedRow()
        {
            if (!_cachedChanged)
                return;
            WriteRow(_cachedRow, _cachedValues);
            _cachedChanged = false;
        }

        /// <summary>Writes a new row after the last one.</summary>
        private void AppendRow(object[] values)
        {
            WriteRow(_recordCount, values);
            _recordCount++;
        }

        /// <summary>Appends the values to the data file and points the row's index entry at them.</summary>
        private void WriteRow(int rowIndex, object[] values)
        {
            var positioned = _lastAccess == Access.Write;
            _lastAccess = Access.Write;
            var offset = _dataLength;
            PositionStream(_data, offset, positioned);
            _dataWriter.Write(values.Length);
            foreach (var value in values)
                WriteValue(_dataWriter, value);
            _dataLength = _data.Position;

            PositionStream(_index, (long)rowIndex * IndexEntrySize, positioned);
            _indexWriter.Write(offset);
        }

        /// <summary>
        /// Moves a stream to position. When the stream was last used the same way (positioned)
        /// and is already there, it is left alone, so rows read or written one after another go
        /// through the stream's buffer. Otherwise it is always moved: under Mono a FileStream
        /// whose buffer was flushed, or that switches between reading and writing, can report a
        /// position other than the one it reads or writes at next, until it is moved.
        /// </summary>
        private static void PositionStream(Stream stream, long position, bool positioned)
        {
            if (!positioned || stream.Position != position)
                stream.Position = position;
        }

        /// <summary>Writes the buffers of the open files through.</summary>
        private void FlushStreams()
        {
            _data.Flush();
            _index.Flush();
            _lastAccess = Access.None;
        }

        /// <summary>Rewrites the data and index files of an in-memory table from its rows.</summary>
        private void WriteAllRows()
        {
            var rows = LoadRows();
            Directory.CreateDirectory(FilesPath);
            using (var data = new FileStream(DataFile, FileMode.Create, FileAccess.Write, _share, _bufferSize))
            using (var index = new FileStream(IndexFile, FileMode.Create, FileAccess.Write, _share))
            using (var dataWriter = new BinaryWriter(data, Encoding.UTF8))
            using (var indexWriter = new BinaryWriter(index, Encoding.UTF8))
            {
                foreach (var values in rows)
                {
                    indexWriter.Write(data.Position);
                    dataWriter.Write(values.Length);
                    foreach (var value in values)
                        WriteValue(dataWriter, value);
                }
            }
            _rowsChanged = false;
        }

        private static void WriteValue(BinaryWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    writer.Write((byte)ValueKind.Null);
                    break;
                case DBNull _:
                    writer.Write((byte)ValueKind.DBNull);
                    break;
                case string text:
                    writer.Write((byte)ValueKind.String);
                    writer.Write(text);
                    break;
                case bool flag:
                    writer.Write((byte)ValueKind.Boolean);
                    writer.Write(flag);
                    break;
                case byte number:
                    writer.Write((byte)ValueKind.Byte);
                    writer.Write(number);
                    break;
                case sbyte number:
                    writer.Write((byte)ValueKind.SByte);
                    writer.Write(number);
                    break;
                case short number:
                    writer.Write((byte)ValueKind.Int16);
                    writer.Write(number);
                    break;
                case ushort number:
                    writer.Write((byte)ValueKind.UInt16);
                    writer.Write(number);
                    break;
                case int number:
                    writer.Write((byte)ValueKind.Int32);
                    writer.Write(number);
                    break;
                case uint number:
                    writer.Write((byte)ValueKind.UInt32);
                    writer.Write(number);
                    break;
                case long number:
                    writer.Write((byte)ValueKind.Int64);
                    writer.Write(number);
                    break;
                case ulong number:
                    writer.Write((byte)ValueKind.UInt64);
                    writer.Write(number);
                    break;
                case float number:
                    writer.Write((byte)ValueKind.Single);
                    writer.Write(number);
                    break;
                case double number:
                    writer.Write((byte)ValueKind.Double);
                    writer.Write(number);
                    break;
                case decimal number:
                    writer.Write((byte)ValueKind.Decimal);
                    writer.Write(number);
                    break;
                case DateTime date:
                    writer.Write((byte)ValueKind.DateTime);
                    writer.Write(date.ToBinary());
                    break;
                case char character:
                    writer.Write((byte)ValueKind.Char);
                    writer.Write((ushort)character);
                    break;
                case TimeSpan span:
                    writer.Write((byte)ValueKind.TimeSpan);
                    writer.Write(span.Ticks);
                    break;
                case Guid guid:
                    writer.Write((byte)ValueKind.Guid);
                    writer.Write(guid.ToByteArray());
                    break;
                case byte[] bytes:
                    writer.Write((byte)ValueKind.Bytes);
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                    break;
                default:
                    writer.Write((byte)ValueKind.String);
                    writer.Write(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
                    break;
            }
        }

        private static object ReadValue(BinaryReader reader)
        {
            var type = (ValueKind)reader.ReadByte();
            switch (type)
            {
                case ValueKind.Null: return null;
                case ValueKind.DBNull: return DBNull.Value;
                case ValueKind.String: return reader.ReadString();
                case ValueKind.Boolean: return reader.ReadBoolean();
                case ValueKind.Byte: return reader.ReadByte();
                case ValueKind.SByte: return reader.ReadSByte();
                case ValueKind.Int16: return reader.ReadInt16();
                case ValueKind.UInt16: return reader.ReadUInt16();
                case ValueKind.Int32: return reader.ReadInt32();
                case ValueKind.UInt32: return reader.ReadUInt32();
                case ValueKind.Int64: return reader.ReadInt64();
                case ValueKind.UInt64: return reader.ReadUInt64();
                case ValueKind.Single: return reader.ReadSingle();
                case ValueKind.Double: return reader.ReadDouble();
                case ValueKind.Decimal: return reader.ReadDecimal();
                case ValueKind.DateTime: return DateTime.FromBinary(reader.ReadInt64());
                case ValueKind.Char: return (char)reader.ReadUInt16();
                case ValueKind.TimeSpan: return new TimeSpan(reader.ReadInt64());
                case ValueKind.Guid: return new Guid(reader.ReadBytes(16));
                case ValueKind.Bytes: return reader.ReadBytes(reader.ReadInt32());
                default: throw new InvalidDataException("Unknown value type " + (byte)type + " in a table's data file.");
            }
        }

        #endregion
    }
}
