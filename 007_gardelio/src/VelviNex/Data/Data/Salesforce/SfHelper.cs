using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.ConnectorsGUI.Salesforce;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using gardelio.Data;
using ServiceProviders.Salesforce;

namespace VelviNex.Data.Data.Salesforce
{
    /// <summary>
    /// Salesforce, signed in with a profile: its objects are the tables. An object is read with a
    /// query of all its fields (or SelectCmd, a SOQL query, when set). An export writes into an
    /// object Salesforce has: CreateTable asks which column goes to which field and whether new
    /// records are made or records changed (SfMappingForm); the rows are sent in batches of 200,
    /// Salesforce saves or refuses each on its own, and when the export ends (Disconnect) the
    /// refused rows are shown with their errors (SfErrorForm) and kept in ErrorLog.
    /// <para>The configuration keeps the profile as its ConfigurationString.</para>
    /// </summary>
    public class SfHelper : IReader
    {
        private const int BatchSize = 200;
        private const string IdField = "Id";

        private readonly Fields _fields = new Fields();
        private readonly StringBuilder _errorLog = new StringBuilder();
        private SalesforceSession _session;
        private string _fileName;
        private string _tableName;
        private string _schemaName;
        private string _selectCmd;
        private DataTable _columnsSettings;
        private DataTable _rows;
        private int _rowIndex;
        private DataRow _current;

        private readonly List<IDictionary<string, object>> _batch = new List<IDictionary<string, object>>();
        private readonly List<int> _batchRows = new List<int>();
        private readonly List<string> _refused = new List<string>();
        private string _exportObject;
        private int _rowsExported;

        public SfHelper()
            : this(new SfUserProfileInfo())
        {
        }

        public SfHelper(SfUserProfileInfo profile)
        {
            Profile = profile;
        }

        #region Properties

        /// <summary>The profile that signs in.</summary>
        public SfUserProfileInfo Profile { get; private set; }

        /// <summary>Each exported column with the field it goes to (none until an export is mapped).</summary>
        protected Dictionary<string, string> Mapping { get; set; }

        /// <summary>How an export writes: new records, or changes to the records of the mapped Id.</summary>
        public SfExportType ExportType { get; set; }

        /// <summary>The Salesforce user, unless another name is set.</summary>
        public string FileName
        {
            get => _fileName ?? Profile.UserName;
            set => _fileName = value;
        }

        public string TypeIdentification => nameof(SourceDb.SALESFORCE);

        /// <summary>What the last read noted, and the rows the last export had refused, a line each.</summary>
        public string ErrorLog => _errorLog.ToString();

        public Fields Fields => _fields;

        public int FieldCount => _fields.Count;

        #endregion

        #region Configuration

        public ReaderConfiguration GetConfiguration()
        {
            return new ReaderConfiguration
            {
                DataSourceTypeDescription = TypeIdentification,
                FileName = FileName,
                TableName = _tableName,
                SchemaName = _schemaName,
                SelectCmd = _selectCmd,
                ConfigurationString = Profile.ToConnectionString(),
                ColumnsSettings = _fields.SaveColumnsSettings()
            };
        }

        /// <summary>Takes the profile (ConfigurationString), the object, query and columns settings of the configuration; a new profile signs out.</summary>
        public void SetConfiguration(ReaderConfiguration configuration)
        {
            if (configuration.ConfigurationString != Profile.ToConnectionString())
            {
                Disconnect();
                Profile = SfUserProfileInfo.FromConnectionString(configuration.ConfigurationString);
            }
            _fileName = configuration.FileName;
            _tableName = configuration.TableName;
            _schemaName = configuration.SchemaName;
            _selectCmd = configuration.SelectCmd;
            _columnsSettings = configuration.ColumnsSettings;
            _fields.Clear();
            _fields.LoadColumnsSettings(_columnsSettings);
        }

        #endregion

        #region Connection

        /// <summary>Signs in; error holds Salesforce's answer when it refuses.</summary>
        public void Connect(out string error)
        {
            error = string.Empty;
            try
            {
                Session();
            }
            catch (SalesforceException ex)
            {
                error = ex.Message;
            }
        }

        /// <summary>Signs in as the profile, unless signed in; throws SalesforceException when refused.</summary>
        public void TestConnection()
        {
            SalesforceSession.Login(Profile.UserName, Profile.Password, Profile.SecurityToken, Profile.UseSandbox);
        }

        /// <summary>Ends an export (sending the rows left and showing the refused ones) and signs out.</summary>
        public void Disconnect()
        {
            if (_exportObject != null)
            {
                try
                {
                    SendBatch();
                    if (_refused.Count > 0)
                        ReportRefusedRows(_exportObject, _rowsExported, _refused);
                }
                finally
                {
                    _exportObject = null;
                    Mapping = null;
                }
            }
            _rows = null;
            _current = null;
            _session = null;
        }

        public void Dispose()
        {
            Disconnect();
        }

        private SalesforceSession Session()
        {
            return _session ?? (_session = SalesforceSession.Login(Profile.UserName, Profile.Password, Profile.SecurityToken, Profile.UseSandbox));
        }

        /// <summary>The objects, sorted, with an empty SchemaName.</summary>
        public DataTable GetTables()
        {
            var tables = new DataTable("Tables");
            tables.Columns.Add(TableListColumns.Schema, typeof(string));
            tables.Columns.Add(TableListColumns.Name, typeof(string));
            foreach (var name in Session().DescribeGlobal())
                tables.Rows.Add(string.Empty, name);
            return tables;
        }

        #endregion

        #region Reading

        /// <summary>Applies the configuration (unless it is null) and reads the object: SelectCmd when set, else all its fields.</summary>
        public void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            if (configuration != null)
                SetConfiguration(configuration);
            var soql = !string.IsNullOrEmpty(_selectCmd)
                ? _selectCmd
                : "SELECT " + string.Join(", ", Session().Describe(_tableName).Select(f => f.Name)) + " FROM " + _tableName;
            Open(soql, resetFields);
        }

        /// <summary>Runs a SOQL query, which becomes SelectCmd, and opens its records for Read.</summary>
        public void ExecuteReader(string sql, bool resetFields)
        {
            _selectCmd = sql;
            Open(sql, resetFields);
        }

        private void Open(string soql, bool resetFields)
        {
            _errorLog.Clear();
            var columnsSettings = _fields.SaveColumnsSettings();
            _rows = Session().Query(soql);
            _fields.Clear();
            foreach (DataColumn column in _rows.Columns)
            {
                var field = new Field
                {
                    Ordinal = column.Ordinal,
                    Type = column.DataType,
                    MaxLength = column.MaxLength > 0 ? column.MaxLength : 0
                };
                field.SetName(column.ColumnName);
                _fields.Add(field);
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(columnsSettings);
            _rowIndex = -1;
            _current = null;
        }

        public bool Read()
        {
            if (_rows == null || _rowIndex + 1 >= _rows.Rows.Count)
            {
                _current = null;
                return false;
            }
            _current = _rows.Rows[++_rowIndex];
            return true;
        }

        public object Value(int ordinal)
        {
            return _current[ordinal];
        }

        #endregion

        #region Writing

        /// <summary>Not supported: an export does not delete Salesforce records.</summary>
        public void TruncateTable(string schemaName, string tableName)
        {
            throw new NotSupportedException("Salesforce records are not deleted by an export: export into the object instead.");
        }

        /// <summary>
        /// Begins an export into the object, which Salesforce must have (an export makes no
        /// object): the columns are mapped to its fields (MapFields). Returns false when the
        /// mapping is cancelled.
        /// </summary>
        public bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            var sfFields = Session().Describe(tableName);
            if (!MapFields(fields.Select(f => f.Name).ToList(), sfFields))
                return false;
            BeginExport(tableName);
            return true;
        }

        /// <summary>
        /// Sends a row: each mapped column's value to its field. The rows go in batches; a refused
        /// row is noted with its number and error. An export that CreateTable did not begin maps
        /// each column to the field of its own name and makes new records.
        /// </summary>
        public void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            if (_exportObject == null || _exportObject != objectName)
            {
                if (_exportObject != null)
                    SendBatch();
                var sfFields = Session().Describe(objectName);
                if (Mapping == null)
                {
                    Mapping = MapByName(fields.Select(f => f.Name), sfFields);
                    ExportType = SfExportType.Insert;
                }
                BeginExport(objectName);
            }
            var record = new Dictionary<string, object>();
            for (var i = 0; i < fields.Count; i++)
            {
                if (Mapping.TryGetValue(fields[i].Name, out var field))
                    record[field] = values[i] == DBNull.Value ? null : values[i];
            }
            _batch.Add(record);
            _batchRows.Add(++_rowsExported);
            if (_batch.Count >= BatchSize)
                SendBatch();
        }

        /// <summary>
        /// Asks which column goes to which field, and how the records are written (SfMappingForm);
        /// false when the user cancels. Fields Salesforce makes
        /// itself are offered only as the Id of an update.
        /// </summary>
        protected virtual bool MapFields(List<string> columnNames, List<SalesforceField> sfFields)
        {
            using (var mappingForm = new SfMappingForm())
            {
                // The grid is filled once the form is shown: the grid builds its columns then.
                var offered = sfFields.Where(f => f.Createable || f.Name == IdField).Select(f => f.Name).ToList();
                mappingForm.Shown += (sender, e) => mappingForm.PopulateFieldGrid(columnNames, offered);
                // OK closes the form only for a mapping that can be exported; otherwise it says why.
                mappingForm.FormClosing += (sender, e) =>
                {
                    if (mappingForm.DialogResult != DialogResult.OK)
                        return;
                    try
                    {
                        mappingForm.ValidateMapping();
                    }
                    catch (InvalidOperationException ex)
                    {
                        e.Cancel = true;
                        mappingForm.DialogResult = DialogResult.None;
                        XtraMessageBox.Show(ex.Message, "Salesforce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                };
                if (mappingForm.ShowDialog() != DialogResult.OK)
                    return false;
                Mapping = mappingForm.MappingDictionary;
                ExportType = mappingForm.ExportType;
            }
            return true;
        }

        /// <summary>Each column mapped to the field of its own name (without regard to case), where the object has one.</summary>
        protected Dictionary<string, string> MapByName(IEnumerable<string> columnNames, List<SalesforceField> sfFields)
        {
            var mapping = new Dictionary<string, string>();
            foreach (var name in columnNames)
            {
                var field = sfFields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (field != null)
                    mapping[name] = field.Name;
            }
            return mapping;
        }

        /// <summary>Shows the rows Salesforce refused, with their errors.</summary>
        protected virtual void ReportRefusedRows(string objectName, int rowCount, List<string> refusedRows)
        {
            using (var errorForm = new SfErrorForm())
            {
                errorForm.ErrorHeader = string.Format("Salesforce refused {0} of the {1} rows exported to {2}.", refusedRows.Count, rowCount, objectName);
                errorForm.ErrorDetails = string.Join(Environment.NewLine, refusedRows);
                errorForm.ShowDialog();
            }
        }

        private void BeginExport(string objectName)
        {
            _exportObject = objectName;
            _rowsExported = 0;
            _batch.Clear();
            _batchRows.Clear();
            _refused.Clear();
            _errorLog.Clear();
        }

        private void SendBatch()
        {
            if (_batch.Count == 0)
                return;
            var results = ExportType == SfExportType.Update
                ? Session().Update(_exportObject, _batch)
                : Session().Create(_exportObject, _batch);
            for (var i = 0; i < results.Count; i++)
            {
                if (results[i].Success)
                    continue;
                var line = "Row " + _batchRows[i] + ": " + results[i].Error;
                _refused.Add(line);
                _errorLog.AppendLine(line);
            }
            _batch.Clear();
            _batchRows.Clear();
        }

        #endregion
    }
}
