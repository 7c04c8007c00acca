/*
 * Exports the rows of a grid mapper into a table that is created or emptied through an IReader,
 * either at once or after an options dialog. Export first scans every row to guess each column's
 * type and maximum length, builds a field list with unique names, records the schema name, checks
 * whether the target table exists and disconnects the reader. It then either shows this form
 * modally, whose Execute button runs SaveData, or calls SaveData directly. SaveData reconnects,
 * creates or empties the table, asks for a new name while the schema is incompatible, inserts each
 * row that passes OnExportCriteria, reports progress and sets Exported. SaveData depends on the
 * fields and schemaName that Export stores, so Export must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace gardelio.Data
{
    /// <summary>
    /// Represents the export dialog form.
    /// </summary>
    public class AdvancedSaveDialogForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared logger that receives the text of every export failure shown to the user.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(AdvancedSaveDialogForm));

        /// <summary>
        /// The reader cast to DbHelper, or null for any other reader; Init can only check whether
        /// the table exists when this is set.
        /// </summary>
        private readonly DbHelper dbHelper;
        private readonly IReader iReader;
        private readonly gardelio.XtraGridHelper.IContainer2CoordsMapper mapper;
        /// <summary>
        /// Filled by Export from SetSchemaName, then read by Init for the existence check and by
        /// SaveData for create and truncate.
        /// </summary>
        private string schemaName;
        private readonly string tableName;
        /// <summary>
        /// Field list built by Export, one per mapper column, with names made unique by
        /// addNewField; SaveData exports it or a subset of it.
        /// </summary>
        private List<Field> fields;

        /// <summary>
        /// Its TableName is changed in place: Export strips reserved characters for most readers,
        /// and SaveData replaces it after a rename prompt.
        /// </summary>
        private readonly ReaderConfiguration readerConfiguration;
        private readonly bool showAdvancedOptions;
        private readonly bool withOverwriteDialog;
        private readonly SourceDb sourceDbType;
        /// <summary>
        /// Optional names that choose and order the exported columns; null exports every mapper
        /// column in mapper order.
        /// </summary>
        private readonly List<string> fieldNames;

        readonly DataTable _mappingTable;

        /// <summary>
        /// Set only by Init, and only to true; SaveData truncates instead of creating only when
        /// this is true.
        /// </summary>
        private bool tableExists = false;
        private bool exported = false;

        /// <summary>
        /// Optional progress callback; null skips every progress report.
        /// </summary>
        private DataEvents.ProgressDelegate onTableProgress;        
        /// <summary>
        /// Called with each row index during SaveData; a row is written only if this returns true,
        /// and null writes every row.
        /// </summary>
        public readonly VelviNex.Api.Export.Delegates.OnExportCriteriaDelegate OnExportCriteria;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar topBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem executeBarButtonItem;
        private DevExpress.XtraEditors.GroupControl scriptsGroupControl;
        private DevExpress.XtraEditors.GroupControl tableExistsGroupControl;
        private DevExpress.XtraEditors.RadioGroup radioGroup;
        private DevExpress.XtraEditors.LabelControl cannotTruncateLabelControl;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.ProgressBarControl localProgressBarControl;
        private DevExpress.XtraEditors.CheckEdit wrapInTransactionCheckEdit;

        /// <summary>Creates a new AdvancedSaveDialogForm object.</summary>
        /// <param name="advancedOptions">If true the advanced options dialog is shown for database readers.</param>
        public AdvancedSaveDialogForm(bool advancedOptions, ref bool result, IReader iReader, bool withOverwriteDialog, VelviNex.Api.Export.Delegates.OnExportCriteriaDelegate onExportCriteria,  gardelio.XtraGridHelper.IContainer2CoordsMapper mapper, DataEvents.ProgressDelegate onTableProgress, List<string> fieldNames = null)
        {
            this.InitializeComponent();            
            this.mapper = mapper;
            this.dbHelper = iReader as DbHelper;
            this.onTableProgress = onTableProgress;

            this.sourceDbType = gardelio.Helpers.SourceDbHelper.GetDbTypeFromTypeIdentification(iReader.TypeIdentification);
            this.readerConfiguration = iReader.GetConfiguration();
            this.tableName = this.readerConfiguration.TableName;
            // Advanced options need a DbHelper because Init only finds existing tables through
            // one; for any other reader the export runs without the dialog.
            this.showAdvancedOptions = advancedOptions && iReader is DbHelper;
            this.withOverwriteDialog = withOverwriteDialog;
            this.iReader = iReader;            
			this.OnExportCriteria = onExportCriteria;
            this.fieldNames = fieldNames;
        }

        /// <summary>
        /// Gets if the specified table exists.
        /// </summary>
        private bool TableExists   {
            get {
                return tableExists;
            }
        }

        /// <summary>
        /// Gets wether the selected option is the drop/create table.
        /// </summary>
        private bool toDropAndCreate
        {
            // Index 0 is the first radio item added in InitializeComponent, "Drop/Create Table"; 1
            // is "Truncate Table" and 2 is "Delete From Table".
            get { return this.radioGroup.SelectedIndex == 0; }
        }

        /// <summary>
        /// Gets wether the selected option is truncate.
        /// </summary>
        private bool toTruncate
        {
            get { return this.radioGroup.SelectedIndex == 1; }
        }

        /// <summary>
        /// Gets wether to delete existing data from the specified table.
        /// </summary>
        private bool toDelete {
            get {
                return this.radioGroup.SelectedIndex == 2;
            }
        }

        /// <summary>
        /// Gets if the data should be exported wrapped in a transaction.
        /// </summary>
        private bool wrapInTransaction
        {
            get
            {
                return this.wrapInTransactionCheckEdit.Checked;
            }
        }

        /// <summary>Has export being done</summary>            
        public bool Exported {
            get {
                return this.exported;
            }
        }

        /// <summary>
        /// Must run after Export has stored schemaName, because the existence check uses it.
        /// </summary>
        private void Init()
        {
            this.wrapInTransactionCheckEdit.Enabled = false;
            this.tableExistsGroupControl.Visible = false;
            // For a reader that is not a DbHelper the table is treated as missing, so SaveData
            // always calls CreateTable.
            if (dbHelper != null && dbHelper.TableExists(schemaName, tableName))
            {
                tableExists = true;
                this.tableExistsGroupControl.Visible = true;                
            }
        }

        /// <summary>Checks if field exists in the list</summary>
        /// <param name="iReader">Data reader</param>
        /// <param name="fields">Fields</param>
        /// <param name="newFieldName">New field name</param>
        /// <returns>True of False</returns>
        private bool fieldExists (IReader iReader, List<Field> fields, string newFieldName)
        {
            // Names match ignoring case; for Excel readers underscores also count as spaces, so
            // "My_Col" matches an existing "my col".
            bool result = false;

            for (int i = 0; i < fields.Count; i++)
            {
                string fieldName = fields[i].Name;

                if (iReader is Excel || iReader is Excel2007)
                {
                    fieldName = fieldName.Replace('_', ' ');
                    newFieldName = newFieldName.Replace('_', ' ');
                }

                if (fieldName.ToLower() == newFieldName.ToLower())
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>Add field to a list</summary>
        /// <param name="iReader">Data reader</param>
        /// <param name="fields">Fields</param>
        /// <param name="newField">Field to add</param>
        private void addNewField(IReader iReader, List<Field> fields, Field newField)
        {
            // Appends "2" until the name is free: adding "Name" to a list that holds "Name" and
            // "Name2" gives "Name22".
            string newFieldName = newField.Name;

            while (fieldExists(iReader, fields, newFieldName))
            {
                newFieldName = newFieldName + "2";
            }

            newField.SetName(newFieldName);
            fields.Add(newField);
        }

        /// <summary>
        /// Chooses the schema passed to TableExists, CreateTable and TruncateTable: the file name
        /// for Access, "dbo" for SQL Server, the reader's own schema for DB2 and Oracle, fixed
        /// labels for some online sources and empty otherwise.
        /// </summary>
        private void SetSchemaName(out string schemaName)
        {
            switch (this.sourceDbType)
            {
                case SourceDb.MicrosoftAccess97: // also MicrosoftAccess2007, the same SourceDb
                    schemaName = this.readerConfiguration.FileName;
                    break;

                case SourceDb.MicrosoftExcel97:
                case SourceDb.MicrosoftExcel2007:
                    schemaName = "";
                    break;

                case SourceDb.CommaDelimitedFile:
                    schemaName = "";
                    break;

                case SourceDb.MicrosoftSqlServer:
                    schemaName = "dbo";
                    break;

                case SourceDb.MySQLDatabase:
                    schemaName = "";
                    break;

                case SourceDb.IBMDb2Database:
                    // The cast relies on the reader being a Db2Helper whenever the source type is
                    // DB2; the Oracle case below relies on the same for OracleDbHelper.
                    schemaName = ((DbHelper)(iReader as Db2Helper)).SchemaName;
                    break;

                case SourceDb.OracleDatabase:
                    schemaName = ((DbHelper)(iReader as OracleDbHelper)).SchemaName;
                    break;

                case SourceDb.MicrosoftODBCDatabase:
                    schemaName = "";
                    break;

                case SourceDb.MicrosoftODBCDatabaseExcel:
                    schemaName = "";
                    break;

                case SourceDb.CRMDynamics:
                    schemaName = "MS Dynamics CRM";
                    break;

                case SourceDb.Twitter:
                    schemaName = "Twitter";
                    break;

                case SourceDb.Facebook:
                    schemaName = "Facebook";
                    break;

                case SourceDb.FixedWidth:
                    schemaName = string.Empty;
                    break;

                case SourceDb.Teradata:
                    schemaName = "public";
                    break;

                default:
                    schemaName = "";
                    break;
            }
        }

        /// <summary>
        /// Public entry point; the scan reads every row once before any table work, so its cost
        /// grows with RecordCount.
        /// </summary>
        public void Export()
        {
            string schemaName;
            SetSchemaName(out schemaName);


            List<Field> fields = new List<Field>();
            List<Field> guessedFields = new List<Field>();

            // One placeholder per column: type DBNull means no value has been seen yet, and
            // MaxLength starts at 1.
            for (int colIndex = 0; colIndex < mapper.ColumnCount; colIndex++)
            {
                Field field = new Field();
                string columnName = mapper.GetColumnName(colIndex);

                field.SetName(columnName);
                field.Ordinal = colIndex;
                //default to DBNull
                field.Type = typeof(System.DBNull);
                //default to 1
                field.MaxLength = 1;
                guessedFields.Add(field);
            }

            var filteredExportView = mapper as XtraComponents.GridViewFilteredExport;

            for (int rowIndex = 0; rowIndex < mapper.RecordCount; rowIndex++)
            {
                // Progress and the wait cursor are refreshed at rows 0, 50000, 100000 and so on.
                if (rowIndex % 50000 == 0) //call too often -> enourmous processing time
                {
                    if (onTableProgress != null)
                        onTableProgress(rowIndex, gardelio.Globalization.Localizer.ProgressUserControl.Statuses.Step12Preparing, "records", "records/sec", mapper.RecordCount);

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                }

                int index = -1;
                // A filtered grid view maps the visible row to its data-source index; indexes that
                // IsDataRowHandle rejects are skipped without affecting any column.
                if (mapper is XtraComponents.GridViewFilteredExport)
                {
                    index = filteredExportView.GetDataSourceRowIndex(rowIndex);
                    if (!gardelio.XtraGridHelper.MiscRoutines.IsDataRowHandle(index))
                        continue;
                }

                for (int colIndex = 0; colIndex < mapper.ColumnCount; colIndex++)
                {
                    object value;

                    if (mapper is XtraComponents.GridViewFilteredExport)
                    {
                        // For filtered views the value comes from the VirtualListDynamic data
                        // source by data-source index rather than through mapper.GetData.
                        value = (filteredExportView.GridControl.DataSource as XtraGridHelper.VirtualListDynamic).GetRowValue(index, colIndex);
                    }
                    else
                    {
                        value = mapper.GetData(rowIndex, colIndex);
                    }

                    // Nulls and DBNull leave type and length unchanged. The first value sets the
                    // type; any value of another type turns the column into string, and it stays
                    // string afterwards. Example: 5, then "x", then 7 gives int, string, string.
                    if (value != DBNull.Value && value != null)
                    {
                        Field field = guessedFields[colIndex];
                        Type fieldType = field.Type;
                        Type valueType = value.GetType();

                        if (fieldType != typeof(DBNull))
                        {
                            if (valueType != fieldType)
                                field.Type = typeof(string);
                            else
                                field.Type = valueType;
                        }
                        else
                            field.Type = valueType;

                        // Byte arrays count bytes and other values count ToString characters, so
                        // 12345 gives 5; the largest length seen is kept.
                        int length;
                        byte[] bytes = value as byte[];

                        if (bytes != null)
                            length = bytes.Length;
                        else
                            length = value.ToString().Length;

                        if (length > field.MaxLength)
                            field.MaxLength = length;
                    }
                }
            }

            //add columns to table (fit into db otherwise modify db)
            for (int colIndex = 0; colIndex < mapper.ColumnCount; colIndex++)
            {
                Field field = guessedFields[colIndex];
                if (field.Type == typeof(DBNull))
                {
                    field.Type = typeof(string);
                    field.MaxLength = 1;
                }

                addNewField(iReader, fields, field);
            }

            // Stored only after the scan, so Init and SaveData see the final schema and fields.
            this.schemaName = schemaName;
            this.fields = fields;

            //clear table name from reserved chars
            if (!(this.dbHelper is SqlDbHelper) && !(this.dbHelper is OracleDbHelper))
            {
                this.readerConfiguration.TableName = VelviNex.Api.Export.DataExportHelper.RemoveNonStandardCharsFromTableName(this.readerConfiguration.TableName);
            }

            // Init decides whether the truncate and delete options apply, so it must precede both
            // ShowDialog and SaveData.
            Init();
            // The reader is disconnected before the dialog or SaveData, and SaveData reconnects;
            // any error here is ignored.
            try
            {
                //disconnect for adodb, already wrapped in try/catch
                this.iReader.Disconnect();
            }
            catch
            {
            }
            // ShowDialog blocks until the form closes; SaveData, run from the Execute button,
            // closes it after a successful export.
            if (showAdvancedOptions)
                this.ShowDialog();
            else
            {
                this.SaveData();

                //fixedwidthfile must dispose its reader
                gardelio.Data.FixedWidth.FixedWidthFile fixedWidthFile = this.iReader as gardelio.Data.FixedWidth.FixedWidthFile;
                    if (fixedWidthFile != null) {
                        fixedWidthFile.Dispose();
                    }
            }
        }

        private void SaveData()
        {
            try
            {
                string message;
                // A non-empty message from Connect is turned into an exception, so the catch
                // blocks below report it and nothing is written.
                this.iReader.Connect(out message);
                if (!string.IsNullOrEmpty(message))
                {
                    throw new Exception(message);
                }

                // export only selected fields
                List<Field> actualFields;
                System.Collections.Generic.Dictionary<string, int> fieldIndexDictionary = new System.Collections.Generic.Dictionary<string, int>();

                // actualFields always lines up with the value lists built below, in mapper order
                // or in fieldNames order.
                if (fieldNames == null)
                {
                    actualFields = this.fields;
                }
                else
                {
                    actualFields = new List<Field>();

                    // resolve indexes of actual fields to export in old list
                    for (int i = 0; i < this.fields.Count; i++)
                    {
                        Field field = this.fields[i];
                        string fieldName = field.Name;

                        if (this.fieldNames.Contains(fieldName))
                        {
                            fieldIndexDictionary.Add(fieldName, i);
                        }
                    }

                    // add actual fields: sorting them is necessary also (e.g. dbase back to excel failure)
                    for (int i = 0; i < this.fieldNames.Count; i++)
                    {
                        string fieldName = this.fieldNames[i];
                        int realIndex;

                        fieldIndexDictionary.TryGetValue(fieldName, out realIndex);

                        Field field = this.fields[realIndex];
                        actualFields.Add(field);
                    }
                }


                bool isCreated = false;
                bool cancel = false;

                // Repeats until the table is ready or the user cancels; each incompatible schema
                // prompts for a new name, cleans it and retries.
                while (!isCreated && !cancel)
                {
                    try
                    {
                        // Truncate and Delete From both empty the existing table and keep it; the
                        // readers' TruncateTable deletes every row.
                        if (TableExists && (toTruncate || toDelete))
                        {
                            // Delete From takes the same path as Truncate, so both keep the
                            // existing table and columns instead of calling CreateTable.
                            this.iReader.TruncateTable(this.schemaName, this.readerConfiguration.TableName);
                            isCreated = true;
                        }
                        else
                            isCreated = this.iReader.CreateTable(this.schemaName, this.readerConfiguration.TableName, actualFields, this.withOverwriteDialog, true);

                        // When CreateTable returns false the method returns at once: no rows are
                        // written, Exported stays false and the form stays open.
                        if (isCreated == false)
                            return;

                    }
                    catch (VelviNex.Connectors.Exceptions.IncompatibleSchemaException ex)
                    {
                        gardelio.Export.NewTableNameForm newTableNameForm = new gardelio.Export.NewTableNameForm();
                        newTableNameForm.TableName = ex.TableName;                                                                
                        // Cancel ends the loop with isCreated false, so the row export below is
                        // skipped.
                        if (newTableNameForm.ShowDialog() == DialogResult.Cancel)
                        {
                            cancel = true;                                                                                                                            
                        }
                        else
                        {
                            string newTableName = newTableNameForm.NewTableName;
                            this.readerConfiguration.TableName = VelviNex.Api.Export.DataExportHelper.RemoveNonStandardCharsFromTableName(newTableName);
                        }                        
                        isCreated = false;
                    }
                }

                // if fixedwidthfile, create header
                gardelio.Data.FixedWidth.FixedWidthFile fixedWidthFile = iReader as gardelio.Data.FixedWidth.FixedWidthFile;
                // The header is written next to the data file with the extension changed, so
                // "data.txt" gets "data.ini"; this happens before any rows are inserted.
                if (fixedWidthFile != null)
                {
                    string headerFilename = System.IO.Path.ChangeExtension(fixedWidthFile.FileName, ".ini");
                    fixedWidthFile.SaveHeader(headerFilename);
                }

                // Only a created or emptied table receives rows.
                if (isCreated == true)
                {
                    this.localProgressBarControl.Properties.Maximum = 100;
                    int incr = 0;
                    int total = mapper.RecordCount;

                    for (int rowIndex = 0; rowIndex < total; rowIndex++)
                    {
                        incr += 1;

                        // Progress is reported at rows 0, 1000, 2000 and so on, and once more with
                        // the total after the loop.
                        if (onTableProgress != null && rowIndex % 1000 == 0) //call too often -> enourmous processing time
                            onTableProgress(rowIndex, gardelio.Globalization.Localizer.ProgressUserControl.Statuses.Step22Exporting, "records", "records/sec", total);

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        // Row indexes here are mapper rows; unlike Export, no filtered-view
                        // translation is applied.
                        if (this.OnExportCriteria == null || OnExportCriteria((int)rowIndex))
                        {
                            List<object> values = new List<object>();

                            // Values are collected in the same order as actualFields so
                            // InsertValues pairs each value with its field.
                            if (fieldNames == null)
                            {
                                for (int colIndex = 0; colIndex < mapper.ColumnCount; colIndex++)
                                {
                                    object o = mapper.GetData(rowIndex, colIndex);
                                    values.Add(o);
                                }
                            }
                            else
                            {
                                for (int outerColumnIndex = 0; outerColumnIndex < fieldNames.Count; outerColumnIndex++)
                                {
                                    string fieldName = fieldNames[outerColumnIndex];
                                    int innerColumnIndex = fieldIndexDictionary[fieldName];

                                    object o = mapper.GetData(rowIndex, innerColumnIndex);
                                    values.Add(o);
                                }
                            }

                            // write values to table
                            this.iReader.InsertValues(this.readerConfiguration.TableName, values, actualFields);
                        }
                    }

                    if (onTableProgress != null)
                        onTableProgress(total, gardelio.Globalization.Localizer.ProgressUserControl.Statuses.Finished, "records", "records/sec", total);

                    // Success path only: disconnect, mark the export done, then close the dialog
                    // if it is shown.
                    this.iReader.Disconnect();
                    this.exported = true;
                    base.Close();
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                XtraMessageBox.Show(gardelio.Globalization.Localizer.PopUps.ExportFailed.Text, gardelio.Globalization.Localizer.PopUps.ExportFailed.Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                log.Error("FaultException:\n\n" + ex.Message);
            }
            catch (System.OperationCanceledException)
            {
                // only ADO.NET readers (currently) support export. So it's safe to inline the operation here.
                TryCleanUpReader();
                throw;
            }
            catch (Exception ex)
            {
                // ODBC sources get their own message with the exception text appended; other
                // sources without the dialog get the generic problem message.
                if (this.sourceDbType == SourceDb.MicrosoftODBCDatabase)
                {
                    string text = gardelio.Globalization.Localizer.PopUps.ExportNotODBCCompatible.Text + ex.Message + ")";
                    XtraMessageBox.Show(text);
                    log.Error(text);
                }
                else if (!this.showAdvancedOptions)
                {
                    XtraMessageBox.Show(gardelio.Globalization.Localizer.PopUps.Problem.Text + ":\n\n" + ex.Message);
                    log.Error("Problem:\n\n" + ex.Message);
                }
                else
                {
                    bool rolledBack = false;

                    if (this.wrapInTransaction)
                    {
                        try
                        {
                            rolledBack = true;
                        }
                        catch { }
                    }

                    string text;

                    if (rolledBack)
                        text = "Problem (rollback issued):\r\n\r\n" + ex.Message;
                    else
                        text = gardelio.Globalization.Localizer.PopUps.Problem.Text + ":\r\n\r\n" + ex.Message;

                    XtraMessageBox.Show(text);
                    log.Error(text);
                }
            }
        }

        /// <summary>
        /// Closes an Excel2007 reader, or disconnects Text, DBase and DataLibraryWriter readers;
        /// others are left as they are. Any error is swallowed so the rethrown cancellation is the
        /// one the caller sees.
        /// </summary>
        private void TryCleanUpReader()
        {
            try
            {
                Excel2007 excel = this.iReader as Excel2007;
                if (excel != null)
                {
                    excel.Close();
                }
                else if (this.iReader is Text || this.iReader is DBaseHelper || this.iReader is VelviNex.Data.Data.DataLibraryWriter)
                {
                    // other pure ADO readers do not have CreateCommand(), we assume to call it is safe, soo call it.
                    this.iReader.Disconnect();

                }

            }
            catch { }
        }

        /// <summary>
        /// The dialog's Execute button; the radio and checkbox choices made in the form take effect
        /// through SaveData.
        /// </summary>
        private void executeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SaveData();
        }

        /// <summary>
        /// Disposes the designer components, including the bar manager, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order in which the radio items are added fixes the indexes read by
        /// toDropAndCreate, toTruncate and toDelete.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSaveDialogForm));
            this.scriptsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableExistsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.cannotTruncateLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.wrapInTransactionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new DevExpress.XtraBars.Bar();
            this.executeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.localProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.scriptsGroupControl)).BeginInit();
            this.scriptsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableExistsGroupControl)).BeginInit();
            this.tableExistsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wrapInTransactionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localProgressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // scriptsGroupControl
            // 
            this.scriptsGroupControl.Controls.Add(this.splitContainerControl1);
            this.scriptsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptsGroupControl.Location = new System.Drawing.Point(0, 110);
            this.scriptsGroupControl.Name = "scriptsGroupControl";
            this.scriptsGroupControl.Size = new System.Drawing.Size(867, 519);
            this.scriptsGroupControl.TabIndex = 1;
            this.scriptsGroupControl.Text = "Scripts";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Location = new System.Drawing.Point(2, 20);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(863, 497);
            this.splitContainerControl1.SplitterPosition = 421;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tableExistsGroupControl
            // 
            this.tableExistsGroupControl.Controls.Add(this.cannotTruncateLabelControl);
            this.tableExistsGroupControl.Controls.Add(this.radioGroup);
            this.tableExistsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableExistsGroupControl.Location = new System.Drawing.Point(0, 31);
            this.tableExistsGroupControl.Name = "tableExistsGroupControl";
            this.tableExistsGroupControl.Size = new System.Drawing.Size(867, 60);
            this.tableExistsGroupControl.TabIndex = 0;
            this.tableExistsGroupControl.Text = "Table Exists";
            // 
            // cannotTruncateLabelControl
            // 
            this.cannotTruncateLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cannotTruncateLabelControl.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.cannotTruncateLabelControl.Appearance.Options.UseFont = true;
            this.cannotTruncateLabelControl.Appearance.Options.UseForeColor = true;
            this.cannotTruncateLabelControl.Location = new System.Drawing.Point(414, 31);
            this.cannotTruncateLabelControl.Name = "cannotTruncateLabelControl";
            this.cannotTruncateLabelControl.Size = new System.Drawing.Size(314, 13);
            this.cannotTruncateLabelControl.TabIndex = 1;
            this.cannotTruncateLabelControl.Text = "Truncate is disabled because table structure doesn't fit.";
            this.cannotTruncateLabelControl.Visible = false;
            // 
            // radioGroup
            // 
            this.radioGroup.EditValue = true;
            this.radioGroup.Location = new System.Drawing.Point(9, 23);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Columns = 3;
            this.radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Drop/Create Table"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Truncate Table"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Delete From Table")});
            this.radioGroup.Size = new System.Drawing.Size(388, 28);
            this.radioGroup.TabIndex = 0;
            // 
            // wrapInTransactionCheckEdit
            // 
            this.wrapInTransactionCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.wrapInTransactionCheckEdit.Location = new System.Drawing.Point(0, 91);
            this.wrapInTransactionCheckEdit.Name = "wrapInTransactionCheckEdit";
            this.wrapInTransactionCheckEdit.Properties.Caption = "Wrap In Transaction";
            this.wrapInTransactionCheckEdit.Size = new System.Drawing.Size(867, 19);
            this.wrapInTransactionCheckEdit.TabIndex = 2;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.executeBarButtonItem});
            this.barManager.MaxItemId = 2;
            // 
            // topBar
            // 
            this.topBar.BarName = "topBar";
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.executeBarButtonItem)});
            this.topBar.OptionsBar.AllowRename = true;
            this.topBar.OptionsBar.UseWholeRow = true;
            this.topBar.Text = "topBar";
            // 
            // executeBarButtonItem
            // 
            this.executeBarButtonItem.Caption = "Execute";
            this.executeBarButtonItem.Id = 0;
            this.executeBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("executeBarButtonItem.ImageOptions.Image")));
            this.executeBarButtonItem.Name = "executeBarButtonItem";
            this.executeBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.executeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.executeBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(867, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 647);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(867, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 616);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(867, 31);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 616);
            // 
            // localProgressBarControl
            // 
            this.localProgressBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.localProgressBarControl.Location = new System.Drawing.Point(0, 629);
            this.localProgressBarControl.Name = "localProgressBarControl";
            this.localProgressBarControl.Size = new System.Drawing.Size(867, 18);
            this.localProgressBarControl.TabIndex = 4;
            // 
            // AdvancedSaveDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 647);
            this.Controls.Add(this.scriptsGroupControl);
            this.Controls.Add(this.localProgressBarControl);
            this.Controls.Add(this.wrapInTransactionCheckEdit);
            this.Controls.Add(this.tableExistsGroupControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdvancedSaveDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Export Options";
            ((System.ComponentModel.ISupportInitialize)(this.scriptsGroupControl)).EndInit();
            this.scriptsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableExistsGroupControl)).EndInit();
            this.tableExistsGroupControl.ResumeLayout(false);
            this.tableExistsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wrapInTransactionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localProgressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
