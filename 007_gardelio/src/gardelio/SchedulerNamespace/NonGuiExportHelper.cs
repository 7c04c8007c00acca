/*
 * Exports mapper data into a new table or file through an IReader. ExportDataSaver.Export first
 * scans every record to work out each column's type and maximum length. It then gives the columns
 * unique names, stores the schema name and field list, and hands off to SaveData. SaveData
 * connects, creates the table and inserts the rows, optionally only a subset of fields and rows.
 * NonGuiExportHelper wraps this with no dialog: it picks a reader from a configuration and writes
 * XML directly. For the Selected source type, it also registers the written file as a shared data
 * source in a sources file next to the output.
 */
using System.Collections.Generic;
using gardelio.Data;
using gardelio.Data.FixedWidth;
using static gardelio.Data.DataEvents;
using gardelio.XtraGridHelper;
using gardelio.XtraComponents;
using gardelio.AddressVerification;
using gardelio.DataSources;
using gardelio.Matching.Project;
using System;
using System.IO;
using gardelio.Helpers;
using System.Data;
using System.Linq;

namespace gardelio.SchedulerNamespace
{
    /// <summary>
    /// Holds one export run; Export must be called before SaveData, because SaveData reads the
    /// fields and schemaName that Export stores.
    /// </summary>
    public class ExportDataSaver
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ExportDataSaver));

        /// <summary>
        /// Target reader; SaveData connects it, creates the table, inserts rows and disconnects it.
        /// </summary>
        private readonly IReader iReader;
        /// <summary>
        /// Null when the reader is not a DbHelper; in that case Init makes no table-existence
        /// check.
        /// </summary>
        private readonly DbHelper dbHelper;
        private readonly IContainer2CoordsMapper mapper;
        /// <summary>
        /// Set by Export from SetSchemaName before Init and SaveData use it.
        /// </summary>
        private string schemaName;
        private readonly string tableName;
        /// <summary>
        /// Columns with inferred type, length and unique names, filled by Export.
        /// </summary>
        private List<Field> fields;
        private readonly ReaderConfiguration readerConfiguration;
        private readonly bool withOverwriteDialog;
        private readonly SourceDb sourceDbType;
        /// <summary>
        /// When set, SaveData writes only these columns, in this order, matching them against the
        /// deduplicated names in fields.
        /// </summary>
        private readonly List<string> fieldNames; // null if save all fields
        private readonly System.Data.DataTable _mappingTable;
        /// <summary>
        /// Set true by Init only, and never reset.
        /// </summary>
        private bool tableExists;
        /// <summary>
        /// Becomes true only after all rows are inserted and the reader is disconnected.
        /// </summary>
        private bool exported;
        /// <summary>
        /// May be null; every call site checks for null first.
        /// </summary>
        private ProgressDelegate onTableProgress = null;

        /// <summary>
        /// When set, decides per record index whether that row is inserted; null exports every row.
        /// </summary>
        public readonly VelviNex.Api.Export.Delegates.OnExportCriteriaDelegate OnExportCriteria = null;

        /// <summary>
        /// Reads the source type, configuration and table name at construction. tableName keeps the
        /// configured value even after Export later cleans readerConfiguration.TableName.
        /// </summary>
        public ExportDataSaver(IReader iReader, bool withOverwriteDialog, VelviNex.Api.Export.Delegates.OnExportCriteriaDelegate onExportCriteria, IContainer2CoordsMapper mapper, ProgressDelegate onTableProgress, List<string> fieldNames = null)
        {
            this.mapper = mapper;
            this.dbHelper = iReader as DbHelper;

            this.onTableProgress = onTableProgress;

            sourceDbType = SourceDbHelper.GetDbTypeFromTypeIdentification(iReader.TypeIdentification);
            readerConfiguration = iReader.GetConfiguration();
            tableName = readerConfiguration.TableName;

            this.withOverwriteDialog = withOverwriteDialog;
            this.iReader = iReader;
            this.OnExportCriteria = onExportCriteria;
            this.fieldNames = fieldNames;
        }

        private bool TableExists { get { return tableExists; } }
        public bool Exported { get { return exported; } }

        /// <summary>
        /// Checks the existence of the table as originally named, using the schemaName stored by
        /// Export.
        /// </summary>
        private void Init()
        {
            if (dbHelper != null)
                if (dbHelper.TableExists(schemaName, tableName))
                {
                    tableExists = true;
                }
        }

        /// <summary>
        /// Compares names case-insensitively. For Excel readers underscores count as spaces, so
        /// "First_Name" matches an existing "first name".
        /// </summary>
        private bool fieldExists(IReader iReader, List<Field> fields, string newFieldName)
        {
            bool fieldExists = false;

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
                    fieldExists = true;
                    break;
                }
            }
            return fieldExists;
        }
        /// <summary>
        /// Appends '2' until the name is unused: "Name" becomes "Name2", or "Name22" if "Name2" is
        /// also taken. Renames newField itself before adding it.
        /// </summary>
        private void AddNewField(IReader iReader, List<Field> fields, Field newField)
        {
            string newFieldName = newField.Name;
            while (fieldExists(iReader, fields, newFieldName))
                newFieldName = newFieldName + '2';

            newField.SetName(newFieldName);

            fields.Add(newField);
        }

        /// <summary>
        /// Runs in two passes: a type-and-length scan over all records, then SaveData for the
        /// actual write.
        /// </summary>
        public void Export()
        {
            //append data to the mg table, export to new file or replace specific fields
            string schemaName;

            SetSchemaName(out schemaName);

            List<Field> fields = new List<Field>();
            List<Field> fieldsOld = new List<Field>();
            for (int j = 0; j < mapper.ColumnCount; j++)
            {
                // Placeholder typed DBNull with MaxLength 1 until a non-null value is seen in the
                // column.
                Field field = new Field();
                string newFieldName = mapper.GetColumnName(j);
                field.SetName(newFieldName);
                field.Ordinal = j;
                field.Type = typeof(System.DBNull);
                field.MaxLength = 1;
                fieldsOld.Add(field);
            }
            GridViewFilteredExport gv_fl = null;
            if (mapper is GridViewFilteredExport)
            {
                gv_fl = mapper as GridViewFilteredExport;
            }

            for (int i = 0; i < mapper.RecordCount; i++)
            {
                // Reports progress every 50,000 records.
                if (i % 50000 == 0 && onTableProgress != null)
                {
                    onTableProgress(i, "Step 1 of 2: Preparing", "records", "records/sec", mapper.RecordCount);
                }
                int rowHandle = -1;
                if (mapper is GridViewFilteredExport)
                {
                    // For a filtered grid, record i is mapped to a data source row; records whose
                    // handle is not a data row are skipped.
                    rowHandle = gv_fl.GetDataSourceRowIndex(i);
                    if (!MiscRoutines.IsDataRowHandle(rowHandle)) continue;
                }

                for (int j = 0; j < mapper.ColumnCount; j++)
                {
                    object fieldValue;
                    if (mapper is GridViewFilteredExport)
                    {
                        // Filtered grids are read from the grid's VirtualListDynamic data source
                        // by row handle, not through mapper.GetData.
                        fieldValue = (gv_fl.GridControl.DataSource as VirtualListDynamic).GetRowValue(rowHandle, j);
                    }
                    else
                    {
                        fieldValue = mapper.GetData(i, j);

                    }
                    if (fieldValue != DBNull.Value && fieldValue != null)
                    {
                        Field field = fieldsOld[j];
                        Type newFieldType = field.Type;
                        Type fieldType = fieldValue.GetType();

                        // The first non-null value fixes the column type, and any later value of
                        // another type turns it into string, which it then keeps. Example: 5, 7,
                        // "x" gives Int32, Int32, then String; 5 then 2.5 also ends as String.
                        if (newFieldType != typeof(System.DBNull) && fieldType != newFieldType)
                        {
                            field.Type = typeof(string);
                        }
                        else
                        {
                            field.Type = fieldType;
                        }

                        int fieldMaxLength;
                        // Length is the byte count for byte arrays and the length of ToString
                        // otherwise, so 12345 counts as 5.
                        if (fieldValue is Byte[])
                        {
                            fieldMaxLength = (fieldValue as Byte[]).Length;
                        }
                        else
                        {
                            fieldMaxLength = fieldValue.ToString().Length;
                        }

                        if (fieldMaxLength > field.MaxLength)
                        {
                            field.MaxLength = fieldMaxLength;
                        }
                    }
                }
            }

            for (int j = 0; j < mapper.ColumnCount; j++)
            {
                Field field = fieldsOld[j];

                // Columns with no non-null value are exported as one-character strings.
                if (field.Type == typeof(System.DBNull))
                {
                    field.Type = typeof(string);
                    field.MaxLength = 1;

                }
                // Deduplicates names in column order, so the list keeps the mapper's column
                // positions.
                AddNewField(iReader, fields, field);
            }

            this.schemaName = schemaName;
            this.fields = fields;

            // Table names are cleaned for every reader except the SQL and Oracle helpers,
            // including readers that are not DbHelpers at all.
            if (!(dbHelper is SqlDbHelper) && !(dbHelper is OracleDbHelper))
            {
                readerConfiguration.TableName = VelviNex.Api.Export.DataExportHelper.RemoveNonStandardCharsFromTableName(readerConfiguration.TableName);
            }

            // Must follow the assignment of this.schemaName, which Init reads.
            Init();

            // Disconnect first to refresh configuration
            try
            {
                // Any exception from Disconnect is ignored, and SaveData still runs.
                iReader.Disconnect();
            }
            catch (Exception)
            {

            }

            SaveData();

            // The fixed-width reader is disposed once its data and header have been written.
            if (iReader is FixedWidthFile)
            {
                (iReader as FixedWidthFile).Dispose();
            }
        }

        private void SaveData()
        {
            try
            {
                string newConnectionString;
                // A non-empty connection string from Connect is thrown as an exception; the
                // general catch below then logs it and rethrows it.
                iReader.Connect(out newConnectionString);
                if (!string.IsNullOrEmpty(newConnectionString))
                {
                    //reconnect returned new connection string
                    throw new Exception(newConnectionString);
                }

                List<Field> fields;

                Dictionary<string, int> fieldNamesToOldFieldIndex = new Dictionary<string, int>();

                // With fieldNames null, every field is written in column order.
                if (fieldNames == null)
                {
                    fields = this.fields;
                }
                else
                {

                    // first find the fields needed using fieldNames list
                    for (int i = 0; i < this.fields.Count; i++)
                    {
                        string fieldName = this.fields[i].Name;
                        if (fieldNames.Contains(fieldName))
                        {
                            // Maps each requested name to its column index in this.fields;
                            // InsertValues later reads values by that index.
                            fieldNamesToOldFieldIndex.Add(fieldName, i);
                        }
                    }

                    // now find their information
                    fields = new List<Field>();
                    for (int i = 0; i < fieldNames.Count; i++)
                    {
                        string fieldName = fieldNames[i];
                        int k;
                        fieldNamesToOldFieldIndex.TryGetValue(fieldName, out k);
                        Field field = this.fields[k];
                        fields.Add(field);
                    }
                }

                bool tableCreated = false;

                try
                {
                    // Returns whether the table was created. If it returns false, no rows are
                    // written and Exported stays false without any exception.
                    tableCreated = iReader.CreateTable(schemaName, readerConfiguration.TableName, fields, withOverwriteDialog, false);
                }
                catch (VelviNex.Connectors.Exceptions.IncompatibleSchemaException ex)
                {
                    // Logs the table name for schema mismatches and rethrows; the outer catch
                    // passes the exception on unchanged.
                    log.Error("Incompatible schema for \"" + ex.TableName + "\" ", ex);
                    throw;
                }

                FixedWidthFile fixedWidthFile = iReader as FixedWidthFile;
                if (fixedWidthFile != null)
                {
                    // The fixed-width layout is saved next to the data file with an .ini
                    // extension, such as out.txt to out.ini, whether or not the table was created.
                    string headerFileNamePath = Path.ChangeExtension(fixedWidthFile.FileName, ".ini");
                    fixedWidthFile.SaveHeader(headerFileNamePath);
                }

                if (tableCreated)
                {
                    int count = 0;
                    var e = iReader as IExportLimitable;
                    // Readers without IExportLimitable have no row limit.
                    int limit = (e != null) ? e.RowLimit : int.MaxValue;
                    // At or above the limit, one row fewer than the limit is written. With a limit
                    // of 65536 and 100,000 records, this gives 65535 rows.
                    int recsCount = (mapper.RecordCount < limit) ? mapper.RecordCount : limit - 1;
                    for (int i = 0; i < recsCount; i++)
                    {
                        count++;

                        if (onTableProgress != null && i % 1000 == 0)
                        {
                            // Reports progress every 1,000 records.
                            onTableProgress(i, "Step 2 of 2: Exporting", "records", "records/sec", recsCount);
                        }

                        

                        // The criteria delegate gets the mapper's record index i.
                        if (OnExportCriteria == null || OnExportCriteria(i))
                        {
                            var fieldValues = new List<object>(); ;
                            if (fieldNames == null)
                            {
                                for (int j = 0; j < mapper.ColumnCount; j++)
                                {
                                    // Values here always come from mapper.GetData, including for
                                    // filtered grids.
                                    object fieldValue = mapper.GetData(i, j);
                                    fieldValues.Add(fieldValue);
                                }
                            }
                            else
                            {
                                for (int j = 0; j < fieldNames.Count; j++)
                                {
                                    string fieldName = fieldNames[j];
                                    // Reads the value from the requested column's original index,
                                    // so values follow the order of fieldNames.
                                    int k = fieldNamesToOldFieldIndex[fieldName];
                                    object fieldValue = mapper.GetData(i, k);
                                    fieldValues.Add(fieldValue);
                                }
                            }


                            iReader.InsertValues(readerConfiguration.TableName, fieldValues, fields);
                        }
                    }

                    if (onTableProgress != null)
                    {
                        onTableProgress(recsCount, "Finished", "records", "records/sec", recsCount);
                    }
                    // Disconnecting and setting exported happen only after all rows are inserted.
                    iReader.Disconnect();
                    exported = true;
                }
            }
            catch (System.ServiceModel.FaultException fex)
            {
                string msg = "Sorry, the export has failed. Please check: \n\n"
                    + " - the match mapping for possible type mismatches\n"
                    + " - the export mapping for lack of required fields or\n"
                    + "   for presence of not allowed fields";
                // Fault exceptions are logged and not rethrown, so Export returns normally with
                // Exported still false.
                log.ErrorFormat("{0}\n\nFaultException:\n\n{1}", msg, fex.Message);
            }
            catch (UnauthorizedAccessException)
            {
                // Access-denied and schema exceptions pass to the caller without being logged
                // here.
                throw;
            }
            catch (VelviNex.Connectors.Exceptions.IncompatibleSchemaException )
            {
                throw;
            }
            catch (Exception e)
            {
                // ODBC failures get a message about driver compatibility; all other failures are
                // logged with the plain message. Both are rethrown.
                if (sourceDbType == SourceDb.ODBC)
                {
                    var msg = "The requested export is not compatible with your ODBC driver. Please select a different export option." + "\r\n" + "\r\n" + "(Problem details:\n\n" + e.Message + ")";
                    log.Error(msg);
                }
                else
                {
                    log.Error("Problem:\n\n" + e.Message);
                }
                throw;
            }
        }

        /// <summary>
        /// Chooses the schema for the target type. File types use the file name, DB2 and Oracle
        /// read SchemaName from the reader, and some service targets get fixed labels.
        /// </summary>
        private void SetSchemaName(out string schemaName)
        {
            switch (sourceDbType)
            {
                case SourceDb.Delimited:
                case SourceDb.FixedWidthField:
                    schemaName = readerConfiguration.FileName;
                    break;

                case SourceDb.Excel:
                case SourceDb.Excel2007:
                    schemaName = "";
                    break;

                case SourceDb.Access:
                    schemaName = "";
                    break;

                case SourceDb.Sql:
                    schemaName = "dbo";
                    break;

                case SourceDb.MySql:
                    schemaName = "";
                    break;

                case SourceDb.Db2:
					// Assumes that a Db2 source type always comes with a Db2Helper reader.
					schemaName = (iReader as Db2Helper).SchemaName;
                    break;

                case SourceDb.Oracle:
					// Assumes that an Oracle source type always comes with an OracleDbHelper
					// reader.
					schemaName = (iReader as OracleDbHelper).SchemaName;
                    break;

                case SourceDb.ODBC:
                    schemaName = "";
                    break;

                case SourceDb.Teradata:
                    schemaName = "";
                    break;

                case SourceDb.DynamicsCrm:
                    schemaName = "MS Dynamics CRM";
                    break;

                case SourceDb.Twitter:
                    schemaName = "Twitter";
                    break;

                case SourceDb.Facebook:
                    schemaName = "Facebook";
                    break;

                case SourceDb.SalesForce:
                    schemaName = string.Empty;
                    break;

                case SourceDb.SugarCrm:
                    schemaName = string.Empty;
                    break;

                case SourceDb.Postgres:
                    schemaName = "public";
                    break;

                default:
                    schemaName = "";
                    break;
            }
        }

        /// <summary>
        /// Calls SaveData without Export's scan, so it depends on fields and schemaName already
        /// being set by an earlier Export.
        /// </summary>
        private void executeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveData();
        }
    }

    /// <summary>
    /// Helper for transferring data that does not show any gui
    /// </summary>
    public static class NonGuiExportHelper
    {
        /// <summary>
        /// exports without gui
        /// </summary>
        /// <param name="mapper"></param>
        /// <param name="readerConfiguration"></param>
        /// <param name="sourcesToDisable"></param>
        /// <returns></returns>
        public static bool Export(IContainer2CoordsMapper mapper, ReaderConfiguration readerConfiguration, IEnumerable<SourceDb> sourcesToDisable = null)
        {
            // Gets a reader for the configured type; if none is created, the method returns false.
            var iReader = IReaderHelperGUI.CreateReader(readerConfiguration.DataSourceTypeDescription);

            if (iReader != null)
            {
                // XML output skips the reader and is written directly from the mapper, and the
                // method reports success.
                if (readerConfiguration.DataSourceTypeDescription == "XML")
                {
                    // A special case of writing data to Xml
                    Container2CoordsHelper.Save(mapper, readerConfiguration.TableName, readerConfiguration.FileName);
                    return true;
                }
                iReader.SetConfiguration(readerConfiguration);
                // WriteData runs without an overwrite dialog, criteria, progress reporting or a
                // field subset.
                var exported = WriteData(iReader, mapper);
                if (exported)
                {
                    // Only exports of the Selected type are registered as shared data sources,
                    // compared case-insensitively.
                    var canShareSelectedDataSource = string.Equals(readerConfiguration.DataSourceTypeDescription, SourceDb.Selected.ToString(), StringComparison.OrdinalIgnoreCase);
                    if (canShareSelectedDataSource)
                    {
                        var usedReaderConfiguration = iReader.GetConfiguration();
                        var fileName = usedReaderConfiguration.FileName;
                        var tableName = usedReaderConfiguration.TableName;
                        var mapperAsExportFiltered = mapper as GridViewFilteredExport;
                        // The grid's active filter is stored with the shared source; other mappers
                        // store an empty filter.
                        var filterString = mapperAsExportFiltered != null ? mapperAsExportFiltered.ActiveFilterString : string.Empty;
                        AddSharedDataSource(fileName, tableName, usedReaderConfiguration, filterString);
                    }
                }
                return exported;
            }

            return false;
        }

        /// <summary>
        /// Registers the exported file in a sources config file in the export's own folder. The
        /// file has the same name as DataSourcesStorage.SourcesConfigFile, and it is loaded,
        /// extended and saved again.
        /// </summary>
        private static void AddSharedDataSource(string fullFileName, string tableName, ReaderConfiguration configuration, string filterString)
        {
            var storage = new DataSourcesStorage();

            var dataSourcesConfigFileName = Path.GetFileName(DataSourcesStorage.SourcesConfigFile);
            var dataSourcesConfigFilePath = Path.Combine(Path.GetDirectoryName(fullFileName), dataSourcesConfigFileName);
            storage.LoadSources(dataSourcesConfigFilePath);

            var path = Path.GetDirectoryName(fullFileName);
            var fileNameBase = Path.GetFileNameWithoutExtension(fullFileName);
            // Opens the exported table read-only by folder and base name to read its counts and
            // size; it is disposed after the sources file is saved.
            using (var onDriveTable = new OnDriveTable(path, fileNameBase, FileAccess.Read, FileShare.Read, false, true, OperationModes.Normal, false, OnDriveTable.PrioritiesForMemory.PreferRam, 0))
            {
                var sourceDescription = new InputTableDescription(onDriveTable.RecordCount, onDriveTable.ColumnCount, onDriveTable.FilesPath, onDriveTable.DataSize, onDriveTable.FileNameBase);

                var filteredSource = new FilteredSource(onDriveTable, configuration, filterString);
                // Records the exported table name as the source's original table name.
                filteredSource.GetConfiguration().OriginalTableName = tableName;

                var infoTable = new DataSourceInfo(filteredSource, onDriveTable, null).ToTable();
                var dataSource = new DataSourceDescription()
                {
                    DateAdded = DateTime.Now,
                    DateUpdated = DateTime.Now,
                    DataType = SourceDb.Selected,
                    Name = tableName,
                    IsUsed = false,
                    Configuration = filteredSource.GetConfiguration(),
                    SourceDescription = sourceDescription,
                    ProjectName = "<shared data>",
                    ImportedSuccessfully = true,
                    ImportIssueText = string.Empty,
                    ProjectInfoTable = infoTable
                };

                storage.AddSource(dataSource);
                storage.SaveSources(dataSourcesConfigFilePath);
            }
        }

        /// <summary>
        /// Returns true only when rows were actually written and the reader was disconnected.
        /// </summary>
        public static bool WriteData(IReader iReader, IContainer2CoordsMapper mapper)
        {
            var exportDataSaver = new ExportDataSaver(iReader, false, null, mapper, null);
            exportDataSaver.Export();
            return exportDataSaver.Exported;
        }
    }
}
