using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace gardelio.Data
{
    /// <summary>
    /// What the file readers share: the file, the fields and the error log, the file, table,
    /// schema, query and columns settings of the configuration, Connect's check of the file, the
    /// first steps of ReadTable, the adding of a field, and the members a file does not support,
    /// which throw NotSupportedException: a query, and the export members of a reader that only
    /// reads.
    /// </summary>
    public abstract class FileReader : IReader
    {
        private string _schemaName;
        private string _selectCmd;
        protected string _tableName;
        protected DataTable _columnsSettings;
        protected readonly Fields _fields = new Fields();
        protected readonly StringBuilder _errorLog = new StringBuilder();

        #region Properties

        public virtual string FileName { get; set; }

        public abstract string TypeIdentification { get; }

        /// <summary>What the last read (or export) noted, one line each; the members that note something say what.</summary>
        public virtual string ErrorLog => _errorLog.ToString();

        public Fields Fields => _fields;

        public int FieldCount => _fields.Count;

        /// <summary>The configured table name, or the file name without its extension when none is set.</summary>
        protected virtual string TableName => string.IsNullOrEmpty(_tableName) ? Path.GetFileNameWithoutExtension(FileName) : _tableName;

        /// <summary>What the file is, as the messages of the NotSupportedExceptions name it ("A JSON file").</summary>
        protected abstract string Description { get; }

        #endregion

        #region Configuration

        /// <summary>The file, table, options and columns settings, as SetConfiguration takes them back.</summary>
        public virtual ReaderConfiguration GetConfiguration()
        {
            return new ReaderConfiguration
            {
                DataSourceTypeDescription = TypeIdentification,
                FileName = FileName,
                TableName = TableName,
                SchemaName = _schemaName,
                SelectCmd = _selectCmd,
                ConfigurationString = GetConfigurationString(),
                ColumnsSettings = _fields.SaveColumnsSettings()
            };
        }

        /// <summary>
        /// Takes the file and table of the configuration and the options its ConfigurationString
        /// holds. The fields become the ones its columns settings name, until ReadTable reads them
        /// from the file.
        /// </summary>
        public virtual void SetConfiguration(ReaderConfiguration configuration)
        {
            FileName = configuration.FileName;
            _tableName = configuration.TableName;
            _schemaName = configuration.SchemaName;
            _selectCmd = configuration.SelectCmd;
            SetConfigurationString(configuration.ConfigurationString);
            _columnsSettings = configuration.ColumnsSettings;
            _fields.Clear();
            _fields.LoadColumnsSettings(_columnsSettings);
        }

        /// <summary>The options as ConfigurationString holds them; empty for a file that has none.</summary>
        protected virtual string GetConfigurationString()
        {
            return string.Empty;
        }

        /// <summary>Takes the options a ConfigurationString holds; a file that has none takes nothing.</summary>
        protected virtual void SetConfigurationString(string configurationString)
        {
        }

        #endregion

        #region Connection

        /// <summary>
        /// Opens nothing: the file is opened or read when it is first needed. error tells when
        /// there is no file name, or when the file is missing and its folder is too. A missing
        /// file in an existing folder is no error here, because the export callers connect before
        /// CreateTable makes the file; reading it then fails in ReadTable.
        /// </summary>
        public virtual void Connect(out string error)
        {
            error = CheckFile(FileName);
        }

        /// <summary>Closes what the reader has open. Safe to call when nothing is open.</summary>
        public abstract void Disconnect();

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>Null: the file is a single table.</summary>
        public virtual DataTable GetTables()
        {
            return null;
        }

        /// <summary>
        /// What Connect of a file reader reports: no file name, or a file that is missing in a
        /// folder that is missing too. Empty when the file exists or can be created.
        /// </summary>
        private static string CheckFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return "No file name is set.";
            if (!File.Exists(fileName) && !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(fileName))))
                return "The file '" + fileName + "' was not found, nor its folder.";
            return string.Empty;
        }

        #endregion

        #region Reading

        /// <summary>Applies the configuration (unless it is null) and opens the table for Read.</summary>
        public abstract void ReadTable(ReaderConfiguration configuration, bool resetFields);

        /// <summary>The first steps of ReadTable: applies the configuration (unless it is null), closes what is open and clears the error log.</summary>
        protected void BeginRead(ReaderConfiguration configuration)
        {
            if (configuration != null)
                SetConfiguration(configuration);
            Disconnect();
            _errorLog.Clear();
        }

        /// <summary>Adds a field named name at the end of the fields (its ordinal is its place) and returns it.</summary>
        protected Field AddField(string name, Type type, int maxLength = 0)
        {
            var field = new Field { Ordinal = _fields.Count, Type = type, MaxLength = maxLength };
            field.SetName(name);
            _fields.Add(field);
            return field;
        }

        /// <summary>Not supported: a file cannot run a query.</summary>
        public virtual void ExecuteReader(string sql, bool resetFields)
        {
            throw new NotSupportedException(Description + " cannot run SQL queries.");
        }

        /// <summary>Moves to the next record; false at the end.</summary>
        public abstract bool Read();

        /// <summary>The value of the current record at that column.</summary>
        public abstract object Value(int ordinal);

        #endregion

        #region Writing

        /// <summary>Not supported by a reader that only reads.</summary>
        public virtual void TruncateTable(string schemaName, string tableName)
        {
            throw new NotSupportedException(Description + " cannot be written to.");
        }

        /// <summary>Not supported by a reader that only reads.</summary>
        public virtual bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            throw new NotSupportedException(Description + " cannot be written to.");
        }

        /// <summary>Not supported by a reader that only reads.</summary>
        public virtual void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            throw new NotSupportedException(Description + " cannot be written to.");
        }

        #endregion
    }
}
