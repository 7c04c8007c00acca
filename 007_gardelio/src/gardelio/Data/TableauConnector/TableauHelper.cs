using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TableauExtract;

namespace gardelio.Data.TableauConnector
{
    /// <summary>
    /// A Tableau extract file (.tde), through the extract library: a target of exports and a
    /// source read as one table. An export makes the file anew (or adds a table to it) with a
    /// column for each field: whole numbers as Integer, other numbers as Double, true/false as
    /// Boolean, dates as DateTime and everything else as UnicodeString; its rows are written when
    /// the export ends (Disconnect). The table read is the configured one when the file has it,
    /// else the file's first table.
    /// </summary>
    public class TableauHelper : FileReader
    {
        /// <summary>The name a table gets when the export names none.</summary>
        public const string DefaultTableName = "Extract";

        private Extract _extract;
        private Table _table;
        private int _rowIndex;
        private object[] _current;

        public TableauHelper(string fileName)
        {
            FileName = fileName;
        }

        #region Properties

        public override string TypeIdentification => nameof(SourceDb.TABLEAU);

        protected override string Description => "A Tableau extract";

        #endregion

        #region Connection

        /// <summary>Writes what an export added and closes the file. Safe to call when nothing is open.</summary>
        public override void Disconnect()
        {
            _extract?.Close();
            _extract = null;
            _table = null;
            _current = null;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null) and opens the table for Read (see the
        /// class comment). With resetFields false the columns settings are applied to its columns.
        /// Throws FileNotFoundException when the file is missing and InvalidDataException when it
        /// holds no table.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);
            _extract = new Extract(FileName);
            var name = _extract.HasTable(TableName) ? TableName : _extract.TableNames.FirstOrDefault();
            if (name == null)
                throw new InvalidDataException("The extract '" + FileName + "' holds no table.");
            _table = _extract.OpenTable(name);

            _fields.Clear();
            for (var i = 0; i < _table.Definition.ColumnCount; i++)
            {
                var type = ClrType(_table.Definition.GetColumnType(i));
                var maxLength = 0;
                if (type == typeof(string))
                {
                    for (var r = 0; r < _table.RowCount; r++)
                        maxLength = Math.Max(maxLength, (_table.GetRow(r)[i] as string)?.Length ?? 0);
                }
                AddField(_table.Definition.GetColumnName(i), type, maxLength);
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);
            _rowIndex = -1;
            _current = null;
        }

        public override bool Read()
        {
            if (_table == null || _rowIndex + 1 >= _table.RowCount)
            {
                _current = null;
                return false;
            }
            _current = _table.GetRow(++_rowIndex);
            return true;
        }

        /// <summary>The value of the current row at that column; DBNull for a null.</summary>
        public override object Value(int ordinal)
        {
            return _current[ordinal] ?? DBNull.Value;
        }

        #endregion

        #region Writing

        /// <summary>
        /// Opens the extract for an export and adds the table (tableName, or "Extract" when it is
        /// empty) with a column for each field. An existing file is replaced with dropIfExists
        /// (after a Yes when withOverwriteDialog is set; a No returns false); otherwise the table
        /// is added to it, and a table of that name there already makes InvalidOperationException.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            Disconnect();
            if (File.Exists(FileName) && dropIfExists)
            {
                if (withOverwriteDialog && XtraMessageBox.Show("The file '" + FileName + "' already exists. Replace it?", "Export",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
                File.Delete(FileName);
            }
            var definition = new TableDefinition();
            foreach (var field in fields)
                definition.AddColumn(field.Name, ExtractType(field.Type));
            _extract = new Extract(FileName);
            _table = _extract.AddTable(string.IsNullOrEmpty(tableName) ? DefaultTableName : tableName, definition);
            return true;
        }

        /// <summary>Empties the table of that name (or the file's first table): the file is written anew without its rows.</summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            Disconnect();
            var tables = new List<Table>();
            using (var extract = new Extract(FileName))
                tables.AddRange(extract.TableNames.Select(extract.OpenTable));
            var name = tables.Any(t => t.Name == tableName) ? tableName : tables.Select(t => t.Name).FirstOrDefault();
            File.Delete(FileName);
            _extract = new Extract(FileName);
            foreach (var table in tables)
            {
                var copy = _extract.AddTable(table.Name, table.Definition);
                if (table.Name == name)
                    _table = copy;
                else
                    for (var r = 0; r < table.RowCount; r++)
                        copy.Insert(table.GetRow(r));
            }
        }

        /// <summary>Adds a row to the table the export opened (values in the fields' order); it is written when the export ends.</summary>
        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            if (_table == null)
                throw new InvalidOperationException("No table of the extract '" + FileName + "' is open for the export.");
            _table.Insert(values.ToArray());
        }

        #endregion

        private static ColumnType ExtractType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    return ColumnType.Integer;
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return ColumnType.Double;
                case TypeCode.Boolean:
                    return ColumnType.Boolean;
                case TypeCode.DateTime:
                    return ColumnType.DateTime;
                default:
                    return ColumnType.UnicodeString;
            }
        }

        private static Type ClrType(ColumnType type)
        {
            switch (type)
            {
                case ColumnType.Integer: return typeof(long);
                case ColumnType.Double: return typeof(double);
                case ColumnType.Boolean: return typeof(bool);
                case ColumnType.DateTime: return typeof(DateTime);
                default: return typeof(string);
            }
        }
    }
}
