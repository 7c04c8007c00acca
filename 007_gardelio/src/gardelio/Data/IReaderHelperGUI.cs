/*
 * GUI helpers for data sources: file open and save dialogs that remember the last visited folder,
 * factories that turn a SourceDb value, a type string, a configuration or a file extension into an
 * IReader, and an export routine. The export routine writes mapped data into a database table.
 * Export runs in a fixed order. First PrepareData builds the field list, then it connects, empties
 * or creates the target, and writes every row. Rows go either one insert at a time or in batches
 * through a temporary DataTable from CreateTempTableForBulkInsert. Finally it disconnects and
 * closes the bulk wrapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardelio.App;
using gardelio.Data;
using gardelio.Data.AdoNetClients;
using gardelio.Data.AdoNetClients.DB;
using gardelio.Data.BulkCopy;
using gardelio.Data.FixedWidth;
using gardelio.Data.TableauConnector;
using gardelio.Globalization;
using gardelio.Helpers;
using gardelio.IO;
using gardelio.XtraGridHelper;
using VelviNex.Connectors.Data.Compatibility.Readers;
using VelviNex.Data.Data;
using VelviNex.Data.Data.BulkCopy;
using DevExpress.XtraEditors;
using DataTable = System.Data.DataTable;

namespace gardelio.Data
{
    public class IReaderHelperGUI:IReaderHelper
    {
        /// <summary>
        /// Starts in the last folder opened for this sourceDb and writes the chosen path back into
        /// fileName. On OK it also stores that folder for next time. On cancel it returns false and
        /// leaves fileName unchanged. With description "CSV files" and filter "*.csv", the filter
        /// string becomes "CSV files (*.csv)|*.csv".
        /// </summary>
        static bool OpenFile(SourceDb sourceDb, string filter, string description, ref string fileName)
        {
            bool result = false;

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = description + @" (" + filter + @")|" + filter;
                dlg.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.Open, sourceDb);

                dlg.Multiselect = false;
                // The dialog is prefilled only when a non-empty name was passed in.
                if (fileName != string.Empty)
                {
                    dlg.FileName = fileName;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    fileName = dlg.FileName;
                    PathsHelper.SetLastVisitedPath(Path.GetDirectoryName(fileName), VisitedPathKind.Open, sourceDb);
                    result = true;
                }

            }

            return result;
        }  

        /// <summary>
        /// Keeps reopening the save dialog until the user picks a location that IOHelper accepts,
        /// or cancels. The last visited save folder is always stored under the SourceDb.CSV key,
        /// whatever format is being saved.
        /// </summary>
        public static bool SaveFile(string filter, string description, ref string fileName, bool checkFolderPermissions)
        {
            bool result = false;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = description + @" (" + filter + @")|" + filter;
                dlg.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.Save, SourceDb.CSV);
                dlg.OverwritePrompt = SaveFileOverwritePrompt;
                dlg.CheckFileExists = SaveCheckFileExists;

                dlg.FileName = fileName;
                bool showDialog = false;
                do
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        fileName = dlg.FileName;

                        if (checkFolderPermissions)
                        {
                            // check if we have required permissions to save to the folder
                            showDialog = !IOHelper.CheckIfAccessIsAllowed(fileName);
                            if (showDialog)
                            {
                                string folderName = Path.GetDirectoryName(fileName);
                                XtraMessageBox.Show(Localizer.IReaderHelperGUI.AccessDeniedMessage1 + " '" + folderName + "'" + Environment.NewLine + Localizer.IReaderHelperGUI.AccessDeniedMessage2, Localizer.IReaderHelperGUI.AccessDeniedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // In a do-while, continue jumps to the loop condition. showDialog
                                // is true here, so the dialog reopens with the rejected name
                                // preselected.
                                continue; //revisit the save dialog
                            }
                        }

                        PathsHelper.SetLastVisitedPath(Path.GetDirectoryName(fileName), VisitedPathKind.Save, SourceDb.CSV);
                        result = true;
                    }
                    else
                    {
                        // Cancelling ends the loop with result false. fileName may still hold a
                        // path picked in an earlier, denied pass.
                        showDialog = false;
                    }

                } while (showDialog);
            }
            return result;
        }

        /// <summary>
        /// In open mode the dialog appears only when fileName is empty or names no existing file.
        /// An existing file returns false without asking, so false means either that or a cancel.
        /// </summary>
        public static bool SelectFile(SourceDb sourceDb, string filter, string description, ref string fileName, bool toSave, bool checkFolderPermissions)
        {
            if (toSave)
                return SaveFile(filter, description, ref fileName, checkFolderPermissions);
            else
                return (string.IsNullOrEmpty(fileName) || !File.Exists(fileName)) && OpenFile(sourceDb, filter, description, ref fileName);

        }

        /// <summary>
        /// Returns a new, unconfigured reader for each listed source type. A value with no case
        /// returns null.
        /// </summary>
        public static IReader CreateReader(SourceDb dataSourceType)
        {
            IReader reader = null;
            switch (dataSourceType)
            {
                
                case SourceDb.XLS:
                    reader = new Excel();
                    break;
                case SourceDb.XLSX:
                    reader = new Excel2007();
                    break;
                case SourceDb.CSV:
                    reader = new Text();
                    break;
                case SourceDb.DBF:
                    reader = new DBaseHelper();
                    break;
                case SourceDb.FIXED:
                    reader = new FixedWidthFile();
                    break;
                case SourceDb.XML:
                    reader = new XmlCompatibilityReader();
                    break;
                case SourceDb.MSSQL:
                    reader = new SqlDbHelper();
                    break;
                case SourceDb.IBMDB2:
                    reader = new Db2Helper();
                    break;
                case SourceDb.MYSQL:
                    reader = new MysqlDbHelper();
                    break;
                case SourceDb.ODBC:
                    reader = new OdbcHelper();
                    break;
                case SourceDb.SALESFORCE:
                    reader = new SalesforceCompatibilityReader();
                    break;
                case SourceDb.TABLEAU:
                    reader = new TableauHelper(string.Empty);
                    break;
                case SourceDb.DYNAMICS_CRM:
                    reader = new DynamicsCrmCompatibilityReader();
                    break;
                case SourceDb.TWITTER:
                    reader = new TwitterCompatibilityReader();
                    break;
                case SourceDb.FACEBOOK:
                    reader = new FacebookCompatibilityReader();
                    break;
                case SourceDb.JSON:
                    reader = new JsonCompatibilityReader();
                    break;
                case SourceDb.HBASE:
                    reader = new HBaseCompatibilityReader();
                    break;
                case SourceDb.MONGODB:
                    reader = new MongoDbCompatibilityReader();
                    break;
                case SourceDb.SUGARCRM:
                    reader = new SugarCrmCompatibilityReader();
                    break;
                case SourceDb.POSTGRESQL:
                    reader = new PostgreSqlClient();
                    break;
                case SourceDb.MSACCESS:
                    reader = new AccessCompatibilityReader();
                    break;
                case SourceDb.ORACLE:
                    reader = new OracleDbHelper();
                    break;
                case SourceDb.EMAIL:
                    reader = new EmailCompatibilityReader();
                    break;
                case SourceDb.TERADATA:
                    reader = new TeradataClient();
                    break;
                case SourceDb.Data:
                    reader = new DataLibraryWriter();
                    break;
            }
            return reader;
        }

        /// <summary>
        /// Only the file-based types XLS, XLSX, CSV, DBF and FIXED get a reader; every other
        /// extension yields null.
        /// </summary>
        public static IReader GetIReaderFromFileName(string fileName)
        {
            IReader result = null;
            SourceDb sourceDb = SourceDbHelper.GetDbTypeFromFileName(fileName);
            if (sourceDb == SourceDb.XLS)
            {
                result = new Excel(fileName);
            }
            else if (sourceDb == SourceDb.XLSX)
            {
                result = new Excel2007(fileName);
            }
            else if (sourceDb == SourceDb.CSV)
            {
                result = new Text(fileName);
            }
            else if (sourceDb == SourceDb.DBF)
            {
                result = new DBaseHelper(fileName);
            }
            else if (sourceDb == SourceDb.FIXED)
            {
                result = new FixedWidthFile(fileName);
            }

            // The configuration is read, changed and set back so the table name follows the file:
            // "C:\data\sales.csv" becomes table "sales".
            if (result is object)
            {
                ReaderConfiguration readerConfiguration = result.GetConfiguration();
                readerConfiguration.TableName = Path.GetFileNameWithoutExtension(fileName);
                result.SetConfiguration(readerConfiguration);
            }

            return result;
        }

        /// <summary>
        /// Writes every mapper row to schemaName.tableName through the reader, either one insert
        /// per row or in bulk batches (only where BulkCopyIsPossible). Returns true only when the
        /// last row was written; with zero records nothing is written and false is returned.
        /// </summary>
        public static bool Export(IContainer2CoordsMapper mapper, IReader reader, string schemaName, string tableName, DataEvents.ProgressDelegate onTableProgress, 
            bool truncate = true, bool bulkCopy = false)
        {
            // A reader without a bulk-load path writes one row at a time.
            if (!IReaderHelper.BulkCopyIsPossible(reader))
            {
                bulkCopy = false;
            }

            bool isCompleted = false;
            // PrepareData runs before connecting. Column j of the mapper is paired with
            // insertedFields[j] in every later step.
            var insertedFields = PrepareData(mapper, onTableProgress);

            // A connection failure comes back as text and is raised as an exception before
            // anything is truncated or created.
            reader.Connect(out string error);
            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }

            if (truncate)
            {
                reader.TruncateTable(schemaName, tableName);
            }
            else
            {
                reader.CreateTable(schemaName, tableName, insertedFields, false, true);
            }

            int recordCount = mapper.RecordCount;
            string fullObjectName = tableName;
            // DbHelper readers get a schema-qualified object name. Other readers use the bare
            // table name for inserts and the bulk destination.
            if (reader is DbHelper)
            {
                fullObjectName = (reader as DbHelper).FullObjectName(schemaName, tableName);
            }
            
            {
                DataTable temptable = null;

                SourceDb sourceDb = SourceDbHelper.GetDbTypeFromTypeIdentification(reader.TypeIdentification);

                IBulkCopy bulkCopyWrapper = null;
                // This default matters only for bulk copy, where the wrapper's own package size
                // then replaces it.
                int bulkInsertPackageRows = 16384; // default value

                if (bulkCopy)
                {
                    // create temptable with proper fieldmapping
                    temptable = CreateTempTableForBulkInsert(insertedFields, sourceDb);

                    // run bulk insert
                    bulkCopyWrapper = IReaderHelper.CreateBulkCopyWrapper(reader.GetConfiguration().ConfigurationString, sourceDb, null);

                    bulkCopyWrapper.DestinationTableName = fullObjectName;

                    bulkInsertPackageRows = bulkCopyWrapper.BulkInsertPackageRows;
                }

                List<object> listOfParams = new List<object>();

                for (int i = 0; i < recordCount; i++)
                {
                    if (!bulkCopy)
                    {
                        // The row-by-row path reports progress at rows 0, 10000, 20000 and so on.
                        // It pumps UI messages so the window stays responsive.
                        if (onTableProgress is object && i % 10000 == 0)
                        {
                            onTableProgress(i, Localizer.ProgressUserControl.Statuses.Step22Exporting, "records", "records/sec", recordCount);
                            Application.DoEvents();
                        }
                    }
                    else // bulk copy 
                    {
                        // In bulk mode only the start is reported here. Later progress is reported
                        // after each batch is written.
                        if (onTableProgress is object && i == 0)
                        {
                            onTableProgress(0, Localizer.ProgressUserControl.Statuses.Exporting, "records", "records/sec", recordCount);
                        }
                    }
                  

                    listOfParams.Clear();
                    for (int j = 0; j < insertedFields.Count; j++)
                    {
                        string fieldName = insertedFields[j].Name;
                        object data = mapper.GetData(i, j);
                        // Null mapper values become DBNull.Value, the value ADO.NET expects for a
                        // database null.
                        if (data is null)
                        {
                            data = DBNull.Value;
                        }
                        listOfParams.Add(data);
                    }

                    if (bulkCopy)
                    {
                        // The row is added first and then filled by position. Index cntr must
                        // match the column order CreateTempTableForBulkInsert built from
                        // insertedFields.
                        var row = temptable.NewRow();
                        temptable.Rows.Add(row);

                        for (int cntr = 0; cntr < listOfParams.Count; cntr++)
                        {
                            var param = listOfParams[cntr];
                            // trim very big values to the nchar limit
                            if (reader is DbHelper && param is string)
                            {
                                string value = param.ToString();
                                int maxLength = (reader as DbHelper).NcharLimit;
                                if (value.Length > maxLength)
                                {
                                    param = value.Substring(0, maxLength);
                                }
                            }
                            row[cntr] = param;
                        }

                        // A batch is sent when it is full or at the last row. For 40000 rows and
                        // 16384 per package, batches go at 16384 and 32768 rows, and the remaining
                        // 7232 go at i = 39999.
                        if (i == recordCount - 1 || temptable.Rows.Count == bulkInsertPackageRows)
                        {
                            bulkCopyWrapper.WriteToServer(temptable);
                            if (onTableProgress is object)
                            {
                                onTableProgress(i, Localizer.ProgressUserControl.Statuses.Exporting, "records", "records/sec", recordCount);
                            }
                            // Clearing the rows lets the same table, with its column layout, be
                            // reused for the next batch.
                            temptable.Rows.Clear();
                        }
                    }
                    else
                    {
                        reader.InsertValues(fullObjectName, listOfParams, insertedFields);
                    }

                    // isCompleted turns true only on the final iteration, so a loop stopped by an
                    // exception leaves it false.
                    if (i == mapper.RecordCount - 1)
                    {
                        isCompleted = true;
                    }
                }

                if (bulkCopy)
                {
                    temptable.Dispose();
                }

                if (onTableProgress is object)
                {
                    // The final call passes 100 where the other progress calls pass a row index.
                    onTableProgress(100, Localizer.ProgressUserControl.Statuses.Finished, "records", "records/sec", recordCount);
                }

                // The reader is disconnected before the bulk wrapper is closed.
                reader.Disconnect();

                if (bulkCopy)
                {
                    bulkCopyWrapper.Close();
                }
            }
            
            return isCompleted;

        }

        /// <summary>
        /// Translates the type identification string to a SourceDb and reuses the enum factory. A
        /// type with no matching case gives null.
        /// </summary>
        public static IReader CreateReader(string dataSourceType)
        {
            return CreateReader(SourceDbHelper.GetDbTypeFromTypeIdentification(dataSourceType));
        }

        /// <summary>
        /// Any exception during creation or configuration is caught and its message returned in
        /// error. If no reader exists for the type, calling SetConfiguration on null throws, so the
        /// result is null with that message.
        /// </summary>
        public static IReader CreateReader(ReaderConfiguration readerConfiguration, out string error)
        {
            IReader reader = null;
            error = "";

            try
            {
                reader = CreateReader(readerConfiguration.DataSourceTypeDescription);
                reader.SetConfiguration(readerConfiguration);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            return reader;
        }

        /// <summary>
        /// Builds an empty table named "tmp" whose column i matches fields[i] in order. Export
        /// relies on this order when it fills rows by index.
        /// </summary>
        public static DataTable CreateTempTableForBulkInsert(List<Field> fields, SourceDb sourceDb)
        {

            DataTable tempTable = new DataTable("tmp");

            // Oracle allow only 30 characters in column names
            var columnNames = sourceDb == SourceDb.ORACLE ? DbHelper.GetShortNames(fields, 30) : fields.Select(f => f.Name).ToList();

            for (int i = 0; i < fields.Count; i++)
            {
                var field = fields[i];
                // A field typed DBNull gets a string column so the column has a concrete type that
                // can still hold DBNull values.
                tempTable.Columns.Add(
                    new DataColumn(columnNames[i],
                        field.Type == typeof(DBNull) ? typeof(string) : field.Type));
            }

            return tempTable;
        }
    }
}
