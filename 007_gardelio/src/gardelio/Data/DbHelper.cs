using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VelviNex.Connectors.Exceptions;

namespace gardelio.Data
{
    /// <summary>
    /// What the database readers share, over the ADO.NET connection each one makes: the connection
    /// string (kept as the configuration string), the table or query read, the list of tables,
    /// and the writing of an export table with parameterised INSERTs. A reader names its type,
    /// makes its connection and says how the database quotes names, names its parameters, lists
    /// its tables and types its columns.
    /// <para>
    /// The connection opens when it is first needed and stays open until Disconnect. A table is
    /// read with <c>SELECT * FROM</c> its FullObjectName, or with SelectCmd when one is set.
    /// </para>
    /// </summary>
    public abstract class DbHelper : IReader
    {
        private string _fileName;
        private DbConnection _connection;
        private DbDataReader _dataReader;
        private DataTable _columnsSettings;
        private DbCommand _insertCommand;
        private string _insertTarget;
        protected readonly Fields _fields = new Fields();
        protected readonly StringBuilder _errorLog = new StringBuilder();

        protected DbHelper()
        {
        }

        protected DbHelper(string connectionString)
        {
            ConnectionString = connectionString;
        }

        #region Properties

        /// <summary>The provider's connection string; the configuration keeps it as its ConfigurationString.</summary>
        public string ConnectionString { get; set; }

        /// <summary>The database the connection string names, unless another name is set.</summary>
        public virtual string FileName
        {
            get => _fileName ?? DatabaseName;
            set => _fileName = value;
        }

        public abstract string TypeIdentification { get; }

        public string ErrorLog => _errorLog.ToString();

        public Fields Fields => _fields;

        public int FieldCount => _fields.Count;

        public string SchemaName { get; set; }

        public string TableName { get; set; }

        /// <summary>The query read instead of the table, when set.</summary>
        public string SelectCmd { get; set; }

        /// <summary>The longest text, in characters, a text column of this database holds; longer values are cut to it on bulk copy.</summary>
        public virtual int NcharLimit => 4000;

        /// <summary>The database the connection string names (empty when it names none).</summary>
        public string DatabaseName
        {
            get
            {
                try
                {
                    using (var connection = CreateConnection())
                        return connection.Database ?? string.Empty;
                }
                catch (ArgumentException)
                {
                    return string.Empty;
                }
            }
        }

        #endregion

        #region What each database says

        /// <summary>A new, closed connection over ConnectionString.</summary>
        protected abstract DbConnection CreateConnection();

        /// <summary>What opens a quoted name in the database's SQL: a double quote unless the database says otherwise.</summary>
        protected virtual string OpenQuote => "\"";

        /// <summary>What closes a quoted name; written twice inside a name.</summary>
        protected virtual string CloseQuote => "\"";

        /// <summary>A name as the database's SQL quotes it.</summary>
        protected string QuoteName(string name)
        {
            return OpenQuote + name.Replace(CloseQuote, CloseQuote + CloseQuote) + CloseQuote;
        }

        /// <summary>The placeholder of the index-th parameter in SQL text: @p0, @p1, … unless the database names them otherwise.</summary>
        protected virtual string ParameterPlaceholder(int index)
        {
            return "@p" + index;
        }

        /// <summary>
        /// The query listing the tables and views: two columns, the schema and the name. Null
        /// (the default) lists them from the provider's "Tables" schema collection instead.
        /// </summary>
        protected virtual string TablesSql => null;

        /// <summary>The column names CreateTable and InsertValues give the fields: their own names unless the database needs shorter ones.</summary>
        protected virtual List<string> ColumnNames(List<Field> fields)
        {
            return fields.Select(f => f.Name).ToList();
        }

        /// <summary>The column type CreateTable gives a field.</summary>
        protected abstract string ColumnType(Field field);

        #endregion

        #region Configuration

        public ReaderConfiguration GetConfiguration()
        {
            return new ReaderConfiguration
            {
                DataSourceTypeDescription = TypeIdentification,
                FileName = FileName,
                TableName = TableName,
                SchemaName = SchemaName,
                SelectCmd = SelectCmd,
                ConfigurationString = ConnectionString,
                ColumnsSettings = _fields.SaveColumnsSettings()
            };
        }

        /// <summary>
        /// Takes the connection string (ConfigurationString), the table, schema and query of the
        /// configuration. A new connection string closes the connection. The fields become the
        /// ones the columns settings name, until ReadTable reads them from the database.
        /// </summary>
        public void SetConfiguration(ReaderConfiguration configuration)
        {
            if (configuration.ConfigurationString != ConnectionString)
            {
                Disconnect();
                ConnectionString = configuration.ConfigurationString;
            }
            _fileName = configuration.FileName;
            TableName = configuration.TableName;
            SchemaName = configuration.SchemaName;
            SelectCmd = configuration.SelectCmd;
            _columnsSettings = configuration.ColumnsSettings;
            _fields.Clear();
            _fields.LoadColumnsSettings(_columnsSettings);
        }

        #endregion

        #region Connection

        /// <summary>Opens the connection; error holds the provider's message when it cannot be opened.</summary>
        public void Connect(out string error)
        {
            error = string.Empty;
            try
            {
                OpenConnection();
            }
            catch (Exception ex)
            {
                Disconnect();
                error = ex.Message;
            }
        }

        /// <summary>Closes the open query and the connection. Safe to call when nothing is open.</summary>
        public void Disconnect()
        {
            CloseReader();
            _insertCommand?.Dispose();
            _insertCommand = null;
            _insertTarget = null;
            _connection?.Dispose();
            _connection = null;
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>The open connection, opened first when it is not.</summary>
        protected DbConnection OpenConnection()
        {
            if (_connection == null)
                _connection = CreateConnection();
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
            return _connection;
        }

        private void CloseReader()
        {
            _dataReader?.Dispose();
            _dataReader = null;
        }

        /// <summary>A command on the open connection with the given parameter values (@p0, @p1, … in the text).</summary>
        protected DbCommand CreateCommand(string sql, params object[] values)
        {
            var command = OpenConnection().CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout = 0;
            for (var i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = ParameterPlaceholder(i);
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>Runs a statement that returns no rows.</summary>
        protected void Execute(string sql, params object[] values)
        {
            CloseReader();
            using (var command = CreateCommand(sql, values))
                command.ExecuteNonQuery();
        }

        #endregion

        #region Tables

        /// <summary>The tables and views of the database: columns SchemaName and TableName, sorted.</summary>
        public virtual DataTable GetTables()
        {
            var tables = new DataTable("Tables");
            tables.Columns.Add(TableListColumns.Schema, typeof(string));
            tables.Columns.Add(TableListColumns.Name, typeof(string));
            CloseReader();
            if (TablesSql == null)
            {
                // ODBC names the schema column TABLE_SCHEM, OLE DB TABLE_SCHEMA; system tables are left out.
                var collection = OpenConnection().GetSchema("Tables");
                var schemaColumn = collection.Columns.Contains("TABLE_SCHEM") ? "TABLE_SCHEM" : "TABLE_SCHEMA";
                foreach (DataRow row in collection.Rows)
                {
                    var type = collection.Columns.Contains("TABLE_TYPE") ? Convert.ToString(row["TABLE_TYPE"]) : "TABLE";
                    if (type == "TABLE" || type == "VIEW")
                        tables.Rows.Add(collection.Columns.Contains(schemaColumn) ? Convert.ToString(row[schemaColumn]) : string.Empty,
                            Convert.ToString(row["TABLE_NAME"]));
                }
                tables.DefaultView.Sort = TableListColumns.Schema + ", " + TableListColumns.Name;
                return tables.DefaultView.ToTable();
            }
            using (var command = CreateCommand(TablesSql))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                    tables.Rows.Add(Convert.ToString(reader.GetValue(0)).Trim(), Convert.ToString(reader.GetValue(1)).Trim());
            }
            return tables;
        }

        /// <summary>The table as SQL names it: the quoted schema and table, or the table alone when the schema is empty.</summary>
        public virtual string FullObjectName(string schemaName, string tableName)
        {
            return string.IsNullOrEmpty(schemaName) ? QuoteName(tableName) : QuoteName(schemaName) + "." + QuoteName(tableName);
        }

        /// <summary>Whether the table (or view) exists: it can be selected from.</summary>
        public bool TableExists(string schemaName, string tableName)
        {
            return ExistingColumns(FullObjectName(schemaName, tableName)) != null;
        }

        /// <summary>The columns of the table with their types, or null when it cannot be selected from.</summary>
        private DataTable ExistingColumns(string fullObjectName)
        {
            CloseReader();
            try
            {
                using (var command = CreateCommand("SELECT * FROM " + fullObjectName + " WHERE 1 = 0"))
                using (var reader = command.ExecuteReader())
                {
                    var columns = new DataTable();
                    for (var i = 0; i < reader.FieldCount; i++)
                        columns.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    return columns;
                }
            }
            catch (DbException)
            {
                // A failed statement leaves some servers' connection in an error state; a fresh
                // one is opened for what follows.
                Disconnect();
                return null;
            }
        }

        /// <summary>
        /// Names cut to maxLength characters and kept distinct, for databases with short column
        /// names: a name cut to the same as one before it ends in a number instead
        /// ("customer_address_1" and "customer_address_2" at 15 become "customer_addres" and
        /// "customer_addre1"). Names that fit are kept as they are.
        /// </summary>
        public static List<string> GetShortNames(List<Field> fields, int maxLength)
        {
            var names = new List<string>();
            var taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var field in fields)
            {
                var name = field.Name.Length <= maxLength ? field.Name : field.Name.Substring(0, maxLength);
                for (var i = 1; taken.Contains(name); i++)
                {
                    var suffix = i.ToString();
                    var stem = field.Name.Length > maxLength - suffix.Length ? field.Name.Substring(0, maxLength - suffix.Length) : field.Name;
                    name = stem + suffix;
                }
                taken.Add(name);
                names.Add(name);
            }
            return names;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null) and opens the table for Read: SelectCmd
        /// when one is set, else every column of the table. With resetFields false the columns
        /// settings of the configuration are applied to the columns read.
        /// </summary>
        public virtual void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            if (configuration != null)
                SetConfiguration(configuration);
            OpenReader(string.IsNullOrEmpty(SelectCmd) ? "SELECT * FROM " + FullObjectName(SchemaName, TableName) : SelectCmd, resetFields);
        }

        /// <summary>Runs the query, which becomes SelectCmd, and opens its result for Read.</summary>
        public virtual void ExecuteReader(string sql, bool resetFields)
        {
            SelectCmd = sql;
            OpenReader(sql, resetFields);
        }

        private void OpenReader(string sql, bool resetFields)
        {
            CloseReader();
            _errorLog.Clear();
            using (var command = CreateCommand(sql))
                _dataReader = command.ExecuteReader();

            var sizes = ColumnSizes(_dataReader);
            _fields.Clear();
            for (var i = 0; i < _dataReader.FieldCount; i++)
            {
                var field = new Field { Ordinal = i, Type = _dataReader.GetFieldType(i), MaxLength = sizes[i] };
                field.SetName(_dataReader.GetName(i));
                _fields.Add(field);
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);
        }

        /// <summary>The declared size of each column of the result, 0 where the provider gives none.</summary>
        private static int[] ColumnSizes(DbDataReader reader)
        {
            var sizes = new int[reader.FieldCount];
            DataTable schema = null;
            try
            {
                schema = reader.GetSchemaTable();
            }
            catch (NotSupportedException)
            {
            }
            if (schema == null || !schema.Columns.Contains("ColumnSize"))
                return sizes;
            for (var i = 0; i < sizes.Length && i < schema.Rows.Count; i++)
            {
                var size = schema.Rows[i]["ColumnSize"];
                sizes[i] = size == DBNull.Value ? 0 : (int)Math.Min(int.MaxValue, Math.Max(0L, Convert.ToInt64(size)));
            }
            return sizes;
        }

        /// <summary>Moves to the next row; false at the end, or when nothing was opened for reading.</summary>
        public virtual bool Read()
        {
            return _dataReader != null && _dataReader.Read();
        }

        /// <summary>The value of the current row at that column, DBNull for a null.</summary>
        public virtual object Value(int ordinal)
        {
            return _dataReader.GetValue(ordinal);
        }

        #endregion

        #region Writing

        /// <summary>Deletes every row of the table.</summary>
        public virtual void TruncateTable(string schemaName, string tableName)
        {
            Execute("TRUNCATE TABLE " + FullObjectName(schemaName, tableName));
        }

        /// <summary>
        /// Makes the table to export to, with a column for each field (ColumnType gives its type).
        /// When the table exists: with dropIfExists it is dropped and made anew, after a Yes to
        /// the question when withOverwriteDialog is set; otherwise (or after a No) it is kept and
        /// the rows are added to it, when it has a column of each field's name; if not,
        /// IncompatibleSchemaException tells the table. Returns true: the table is there to write to.
        /// </summary>
        public virtual bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            var fullObjectName = FullObjectName(schemaName, tableName);
            var existing = ExistingColumns(fullObjectName);
            if (existing != null)
            {
                if (dropIfExists && (!withOverwriteDialog || AskToReplace(tableName)))
                {
                    Execute("DROP TABLE " + fullObjectName);
                }
                else
                {
                    if (ColumnNames(fields).Any(name => !existing.Columns.Contains(name)))
                        throw new IncompatibleSchemaException(tableName);
                    return true;
                }
            }
            var columns = ColumnNames(fields).Select((name, i) => QuoteName(name) + " " + ColumnType(fields[i]));
            Execute("CREATE TABLE " + fullObjectName + " (" + string.Join(", ", columns) + ")");
            return true;
        }

        private static bool AskToReplace(string tableName)
        {
            return XtraMessageBox.Show("The table '" + tableName + "' already exists. Replace it?", "Export",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Adds a row to the table, one parameter a value (null becomes NULL; a value of another
        /// type than its field's is converted to it). objectName is a table name, or the
        /// FullObjectName of one. The statement is prepared once for a table and reused.
        /// </summary>
        public virtual void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            var target = objectName.StartsWith(OpenQuote, StringComparison.Ordinal) ? objectName : QuoteName(objectName);
            if (_insertCommand == null || _insertTarget != target || _insertCommand.Parameters.Count != fields.Count
                || _insertCommand.Connection != _connection)
            {
                _insertCommand?.Dispose();
                CloseReader();
                var names = string.Join(", ", ColumnNames(fields).Select(QuoteName));
                var placeholders = string.Join(", ", fields.Select((f, i) => ParameterPlaceholder(i)));
                _insertCommand = CreateCommand("INSERT INTO " + target + " (" + names + ") VALUES (" + placeholders + ")",
                    new object[fields.Count]);
                for (var i = 0; i < fields.Count; i++)
                    _insertCommand.Parameters[i].DbType = ParameterType(fields[i].Type);
                _insertTarget = target;
            }
            for (var i = 0; i < fields.Count; i++)
                _insertCommand.Parameters[i].Value = ToFieldType(values[i], fields[i].Type);
            _insertCommand.ExecuteNonQuery();
        }

        /// <summary>The value as its field's type: null and DBNull as DBNull, text for a text field.</summary>
        protected static object ToFieldType(object value, Type type)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            if (type == null || type == typeof(DBNull) || value.GetType() == type)
                return value;
            if (type == typeof(string))
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The parameter type of a field's type.</summary>
        protected virtual DbType ParameterType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.UInt16:
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.UInt32:
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.UInt64: return DbType.Decimal;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
            }
            if (type == typeof(byte[]))
                return DbType.Binary;
            if (type == typeof(Guid))
                return DbType.Guid;
            return DbType.String;
        }

        /// <summary>
        /// The kind of column a field's type needs, for ColumnType to name in the database's
        /// words: whole numbers small and large, other numbers, true/false, date and time,
        /// bytes, and text (everything else).
        /// </summary>
        protected enum ColumnKind
        {
            Integer,
            BigInteger,
            Decimal,
            Float,
            Boolean,
            DateTime,
            Binary,
            Text
        }

        protected static ColumnKind KindOf(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return ColumnKind.Boolean;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32: return ColumnKind.Integer;
                case TypeCode.UInt32:
                case TypeCode.Int64: return ColumnKind.BigInteger;
                case TypeCode.UInt64: return ColumnKind.Decimal;
                case TypeCode.Single:
                case TypeCode.Double: return ColumnKind.Float;
                case TypeCode.Decimal: return ColumnKind.Decimal;
                case TypeCode.DateTime: return ColumnKind.DateTime;
            }
            return type == typeof(byte[]) ? ColumnKind.Binary : ColumnKind.Text;
        }

        #endregion
    }
}
