/*
 * Builds an IReader for a chosen kind of data source by showing that source's connection dialog or
 * file picker, then lets the user choose a table or custom SQL query to read from it. GetReader
 * switches on SourceDb. For database sources it writes a schema and table name into the reader's
 * configuration. For file sources it either reuses the existing reader under the new file name or
 * creates a new one. The ref fileName carries a table or file name in and returns the chosen name.
 * SelectTableAndEditSql then takes such a reader and repeats an object selector until a table read
 * or a custom query succeeds, or the user cancels.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using gardelio.ConnectorsGUI.CDataConnectors.Common;
using gardelio.ConnectorsGUI.Salesforce;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using gardelio.Data.AdoNetClients;
using gardelio.Data.FixedWidth;
using gardelio.Data.TableauConnector;
using gardelio.DataSources;
using gardelio.Globalization;
using VelviNex.Connectors;
using VelviNex.Data.Data;
using VelviNex.Data.Data.Salesforce;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using NPOI.HSSF.Record;
using RecordFormatException = NPOI.Util.RecordFormatException;
using Teradata.Client.Provider;

namespace gardelio.Data
{
    /// <summary>
    /// Provides methods to select File, Odbc source, Table, SQL to select
    /// </summary>
    public class IReaderHelper2 : IReaderHelper
    {
        /// <summary>
        /// Used only to record custom SQL failures in SelectTableAndEditSql.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(IReaderHelper2));

        /// <summary>
        /// Returns null when the dialog or picker is cancelled, when Oracle yields no connection
        /// string, when a Salesforce export warning is declined, or when sourceDb matches no case,
        /// because the switch has no default. The save flag goes to the file pickers and the CSV
        /// form. isExport controls the Excel 2007 file deletion, the Salesforce prompts and the
        /// generic connector form.
        /// </summary>
        public static IReader GetReader(IReader existingReader, SourceDb sourceDb, ref string fileName,
            UserLookAndFeel lookAndFeel, bool save = false, bool isExport = false, bool checkFolderPermissions = false)
        {
            IReader reader = null;
            if (existingReader != null)
            {
                // Seeding fileName from the existing reader means the database cases use its name
                // as TableName and the file pickers start from it.
                fileName = existingReader.FileName;
            }

            // These static save-dialog flags are set on every call, before any case runs; the
            // Excel, Excel 2007 and dBase cases set the overwrite prompt again.
            SaveFileOverwritePrompt = true;
            SaveCheckFileExists = false;

            // Each database case reads the configuration, edits SchemaName and TableName, and
            // applies the changes by passing it back to SetConfiguration.
            ReaderConfiguration configuration;
            switch (sourceDb)
            {
                case SourceDb.MsSql:
                    using (var mSSqlConnectXtraForm = new MsSqlConnectXtraForm())
                    {
                        mSSqlConnectXtraForm.LookAndFeel.Assign(lookAndFeel);
                        if (mSSqlConnectXtraForm.ShowDialog() == DialogResult.OK)
                        {
                            reader = new SqlDbHelper(mSSqlConnectXtraForm.ConnectionString);

                            configuration = reader.GetConfiguration();
                            // SQL Server gets the fixed schema "dbo"; the table name is whatever
                            // fileName holds, which may be empty.
                            configuration.SchemaName = "dbo";
                            configuration.TableName = fileName;
                            reader.SetConfiguration(configuration);
                        }
                    }
                    break;
                case SourceDb.MySql:
                    using (var mysqlConnectXtraForm = new MySqlConnectorForm())
                    {
                        mysqlConnectXtraForm.LookAndFeel.Assign(lookAndFeel);
                        if (mysqlConnectXtraForm.ShowDialog() == DialogResult.OK)
                        {
                            reader = new MysqlDbHelper(mysqlConnectXtraForm.ConnectionString);

                            configuration = reader.GetConfiguration();
                            // MySQL gets an empty schema, so only the table name identifies the
                            // object.
                            configuration.SchemaName = "";
                            configuration.TableName = fileName;
                            reader.SetConfiguration(configuration);
                        }
                    }
                    break;
                case SourceDb.Db2:
                    using (var db2ConnectorForm = new Db2ConnectorForm())
                    {
                        db2ConnectorForm.LookAndFeel.Assign(lookAndFeel);
                        if (db2ConnectorForm.ShowDialog() == DialogResult.OK)
                        {
                            reader = new Db2Helper(db2ConnectorForm.ConnectionString);

                            configuration = reader.GetConfiguration();
                            configuration.SchemaName = string.Empty;
                            configuration.TableName = fileName;
                            reader.SetConfiguration(configuration);
                        }
                    }
                    break;
                case SourceDb.Oracle:
                    using (var oracleConnectorForm = new OracleConnectorForm())
                    {
                        oracleConnectorForm.LookAndFeel.Assign(lookAndFeel);
                        if (oracleConnectorForm.ShowDialog() == DialogResult.OK)
                        {
                            string conn;
                            // Even after OK, a failed connection string leaves reader null, so the
                            // caller receives null. On success the schema is the Oracle user name
                            // from the form.
                            if (oracleConnectorForm.TryGetConnectionString(out conn))
                            {
                                reader = new OracleDbHelper(conn);
                                configuration = reader.GetConfiguration();
                                configuration.SchemaName = oracleConnectorForm.UserName;
                                configuration.TableName = fileName;
                                reader.SetConfiguration(configuration);
                            }
                            else
                            {
                                reader = null;
                            }
                        }
                    }
                    break;
                case SourceDb.Odbc:
#pragma warning disable 618
                    // Warning 618 is the obsolete-member warning; it is silenced only around this
                    // constructor.
                    var odbcConnectorForm = new OdbcVisualConnectionStringBuilder();
#pragma warning restore 618
                    odbcConnectorForm.LookAndFeel.Assign(lookAndFeel);
                    if (odbcConnectorForm.ShowDialog() == DialogResult.OK)
                    {
                        reader = new OdbcHelper(odbcConnectorForm.ConnectionString);

                        configuration = reader.GetConfiguration();
                        configuration.SchemaName = string.Empty;
                        configuration.TableName = fileName;
                        reader.SetConfiguration(configuration);
                    }
                    break;
                case SourceDb.OleUniversal:
                    // The same OleUniversal object gathers the connection string and serves as the
                    // reader, but only when GetConnectionString reports success.
                    var oleUniversal = new OleUniversal(0);
                    if (oleUniversal.GetConnectionString(0))
                    {
                        reader = oleUniversal;
                    }
                    break;
                case SourceDb.Csv:
                    // When saving, the form is pre-filled with the current fileName, and ForExport
                    // tells it that the target is an export.
                    using (var csvConnectorForm = save ? new CsvConnectorForm(fileName) : new CsvConnectorForm())
                    {
                        csvConnectorForm.ForExport = save;
                        csvConnectorForm.LookAndFeel.Assign(lookAndFeel);
                        // The owner comes from lookAndFeel.OwnerControl; if that control is not a
                        // Form, the cast yields null and no explicit owner is passed.
                        if (csvConnectorForm.ShowDialog(lookAndFeel.OwnerControl as Form) == DialogResult.OK)
                        {
                            // With an existing reader, only its FileName is reassigned, from the
                            // ref value; the delimiter, header and encoding choices in the form
                            // are not applied to it.
                            if (existingReader != null)
                            {
                                existingReader.FileName = fileName;
                                reader = existingReader;
                            }
                            else
                            {
                                // Zero or one selected file takes this branch and builds a single
                                // Text reader from the form's FileName and its settings.
                                if (csvConnectorForm.FileNames.Length <= 1)
                                {
                                    reader = new Text(csvConnectorForm.FileName,
                                        csvConnectorForm.HasHeaders, csvConnectorForm.Delimiter,
                                        csvConnectorForm.Comment, csvConnectorForm.EncodingName,
                                        csvConnectorForm.EnclosedInQuotes) {UseQuotation = csvConnectorForm.UseQuotation};
                                    fileName = reader.FileName;
                                }
                                else
                                {
                                    // With two or more files, each one is opened with the same
                                    // header, delimiter, comment, encoding and quote settings,
                                    // then appended to one UnionReader.
                                    var unionReader = new UnionReader();
                                    reader = unionReader;
                                    for (var i = 0; i < csvConnectorForm.FileNames.Length; i++)
                                    {
                                        using (var csvReader = new Text(csvConnectorForm.FileNames[i],
                                                   csvConnectorForm.HasHeaders, csvConnectorForm.Delimiter,
                                                   csvConnectorForm.Comment, csvConnectorForm.EncodingName,
                                                   csvConnectorForm.EnclosedInQuotes))
                                        {
                                            unionReader.Add(csvReader);
                                        }
                                    }
                                    // The returned name is whatever the UnionReader reports as its
                                    // FileName after all files are added.
                                    fileName = reader.FileName;
                                }
                            }
                        }
                    }
                    break;
                case SourceDb.Excel:
                    SaveFileOverwritePrompt = true;
                    // SelectFile returns true once a file is chosen and writes the path back
                    // through fileName. The pattern limits the picker to .xls and .xlsx files.
                    if (IReaderHelperGUI.SelectFile(sourceDb, "*.xls;*.xlsx", "Excel files",
                                               ref fileName, save, checkFolderPermissions))
                    {
                        if (existingReader != null)
                        {
                            existingReader.FileName = fileName;
                            reader = existingReader;
                        }
                        else
                        {
                            var fileInfo = new FileInfo(fileName);
                            // The comparison ignores case, so "Book.XLSX" opens as Excel2007;
                            // ".xls" or any other extension falls through to the Excel reader.
                            if (fileInfo.Extension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                            {
                                try
                                {
                                    reader = new Excel2007(fileName);

                                }
                                catch (ZipException ex)
                                {
                                    // An .xlsx file is a zip package, so a zip error while opening
                                    // it is reported as a possibly encrypted source, and the
                                    // method returns null.
                                    XtraMessageBox.Show(Localizer.PopUps.Problem.Text +
                                                        ":\r\n\r\nPerhaps the Data Source is encrypted" +
                                                        "\r\n\r\n(" + ex.Message + ")",
                                                        "Access denied!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    reader = null;
                                }
                            }
                            else
                            {
                                reader = new Excel(fileName);
                            }
                        }
                    }
                    break;
                case SourceDb.Excel2007:
                    SaveFileOverwritePrompt = true;
                    if (IReaderHelperGUI.SelectFile(sourceDb, "*.xlsx", "Excel 2007 files", ref fileName, save,
                                               checkFolderPermissions))
                    {
                        if (existingReader != null)
                        {
                            existingReader.FileName = fileName;
                            reader = existingReader;
                        }
                        else
                        {
                            // On export, any file already at the chosen path is deleted before the
                            // Excel2007 reader is created on that path.
                            if (isExport && File.Exists(fileName)) File.Delete(fileName);
                            reader = new Excel2007(fileName);
                        }
                    }
                    break;
                case SourceDb.Dbase:
                    SaveFileOverwritePrompt = true;
                    if (IReaderHelperGUI.SelectFile(sourceDb, "*.dbf", "dBase files", ref fileName, save,
                                               checkFolderPermissions))
                    {
                        if (existingReader != null)
                        {
                            existingReader.FileName = fileName;
                            reader = existingReader;
                        }
                        else
                        {
                            var fileInfo = new FileInfo(fileName);
                            reader = new DBaseHelper(fileName);
                        }
                    }
                    break;
                case SourceDb.FixedWidth:
                    // When saving, only a .prn file picker is shown; when loading, the fixed width
                    // connector form defines the file's columns.
                    if (save)
                    {
                        if (IReaderHelperGUI.SelectFile(sourceDb, "*.prn", "Fixed width files", ref fileName, save,
                                                   checkFolderPermissions))
                        {
                            if (existingReader != null)
                            {
                                existingReader.FileName = fileName;
                                reader = existingReader;
                            }
                            else
                            {
                                reader = new FixedWidthFile(fileName, true, true);
                            }
                            // The caller gets the bare name, so "C:\out\data.prn" becomes "data".
                            fileName = Path.GetFileNameWithoutExtension(fileName);
                        }
                    }
                    else
                    {
                        // This branch runs only when save is false, so the parameterless form
                        // constructor is used and ForExport is set to false.
                        using (var fixedWidthConnectorForm = save
                                                                 ? new FixedWidthFileConnectorForm(fileName)
                                                                 : new FixedWidthFileConnectorForm())
                        {
                            fixedWidthConnectorForm.ForExport = save;
                            fixedWidthConnectorForm.LookAndFeel.Assign(lookAndFeel);
                            if (fixedWidthConnectorForm.ShowDialog() == DialogResult.OK)
                            {
                                if (existingReader != null)
                                {
                                    existingReader.FileName = fileName;
                                    reader = existingReader;
                                }
                                else
                                {
                                    // The form builds the configured FixedWidthFile itself, and
                                    // its file name becomes the returned name.
                                    reader = fixedWidthConnectorForm.FixedWidthFile;
                                    fileName = reader.FileName;
                                }
                            }
                        }
                    }
                    break;
                case SourceDb.Salesforce:
                    // A Salesforce export goes ahead only if the user answers Yes to the data
                    // correctness warning; any other answer leaves reader null.
                    if (isExport)
                    {
                        if (XtraMessageBox.Show(Localizer.PopUps.SFDataCorrectness.Text,
                            Localizer.PopUps.SFDataCorrectness.Caption, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            break;
                        }
                    }
                    var sf = new SfConnectorForm();
                    sf.LookAndFeel.Assign(lookAndFeel);
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        reader = new SfHelper(sf.CurrentProfile);
                        configuration = reader.GetConfiguration();
                        configuration.SchemaName = string.Empty;

                        // If an export has no target name, the user picks an object from the
                        // reader's table list, without a schema column. Cancelling returns null at
                        // once and skips SetConfiguration.
                        if (isExport && string.IsNullOrEmpty(fileName))
                        {
                            using (var objectSelector = new VelviNex.Connectors.ObjectSelector(reader, reader.GetTables(), false))
                            {
                                objectSelector.ShowDialog();
                                if (objectSelector.DialogResult != DialogResult.OK)
                                {
                                    return null;
                                }
                                fileName = objectSelector.ObjectName;
                            }
                        }
                        // TableName is either the fileName passed in or the object just picked.
                        configuration.TableName = fileName;
                        reader.SetConfiguration(configuration);
                    }
                    break;
                case SourceDb.Tableau:
                    if (IReaderHelperGUI.SelectFile(sourceDb, "*.tde", "Tableau files", ref fileName, save,
                                               checkFolderPermissions))
                    {
                        if (existingReader != null)
                        {
                            existingReader.FileName = fileName;
                            reader = existingReader;
                        }
                        else
                        {
                            // The path is given to the constructor and also assigned to FileName.
                            reader = new TableauHelper(fileName);
                            reader.FileName = fileName;
                        }
                        // As with fixed width saves, the returned name drops the directory and
                        // extension.
                        fileName = Path.GetFileNameWithoutExtension(fileName);
                    }
                    break;
                case SourceDb.Access:
                case SourceDb.Cognos:
                case SourceDb.DynamicsCrm:
                case SourceDb.Hubspot:
                case SourceDb.NetSuite:
                case SourceDb.Outlook:
                case SourceDb.QuickBooks:
                case SourceDb.SugarCrm:
                case SourceDb.SalesforcePardot:                
                case SourceDb.ZohoCrm:
                case SourceDb.mongoDb:
                case SourceDb.PostgreSql:
                    // These sources share one generic connector form, configured by sourceDb,
                    // fileName and isExport. ClientFactory builds the client from the form's
                    // connection string builder, and the client's FileName becomes the returned
                    // name.
                    using (var cDataconnectorForm = new ConnectorForm(sourceDb, fileName, isExport))
                    {
                        if (cDataconnectorForm.ShowDialog() == DialogResult.OK)
                        {
                            reader = ClientFactory.Create(sourceDb, cDataconnectorForm.ConnectionStringBuilder);
                            fileName = reader.FileName;
                        }
                    }
                    break;
                case SourceDb.Teradata:
                    using (var tdConnectorForm = new TeradataConnectionForm())
                    {
                        tdConnectorForm.LookAndFeel.Assign(lookAndFeel);
                        if (tdConnectorForm.ShowDialog() == DialogResult.OK)
                        {
                            // The Teradata form's connection string is parsed into a
                            // TdConnectionStringBuilder, so the same factory as the generic
                            // connectors can build the client.
                            var csBuilder = new TdConnectionStringBuilder(tdConnectorForm.ConnectionString);
                            reader = ClientFactory.Create(sourceDb, csBuilder);
                            fileName = reader.FileName;
                        }
                    }
                    break;                 
                case SourceDb.TableauRdata:
                    // No dialog is shown for this case; a writer is created at fileName inside the
                    // shared sources folder, and the folder is created first if it is missing.
                    string tempFolder = DataSourcesStorage.SharedSourcesPath;
                    string idName = Path.Combine(tempFolder, fileName);
                    // Directory.Exists is false for an empty path, so the emptiness check stops
                    // CreateDirectory from being called with an empty folder path.
                    if (!Directory.Exists(tempFolder) && !string.IsNullOrEmpty(tempFolder))
                        Directory.CreateDirectory(tempFolder);
                    reader = new VelviNex.Data.Data.DataLibraryWriter(idName, fileName, string.Empty, string.Empty);
                    break;
            }

            // Null here means the user cancelled, a connection step failed, or sourceDb was not
            // handled.
            return reader;
        }

        /// <summary>
        /// Lets user select Table name and SQL query to be used to make read.
        /// </summary>
        /// <param name="iReader">reader used</param>
        /// <param name="fileName">Reader FileName</param>
        public static bool SelectTableAndEditSql(IReader iReader, string fileName)
		{
            // Stays false when iReader is null, when the user cancels the selector, or when any
            // exception reaches the outer catch.
            bool success = false;
		    PopupInfoForm popupInfoForm = null;
			try
			{
                if (iReader != null)
				{
                    // A null table list means the reader offers nothing to choose from, and the
                    // else branch reads its current configuration directly.
                    DataTable dt = iReader.GetTables();

                    if (dt != null)
                    {
                        // Only DbHelper readers get a schema column in the selector.
                        // DefaultView.ToTable passes a new table built from the default view.
                        bool useSchema = iReader is DbHelper;
                        VelviNex.Connectors.ObjectSelector objectSelector = new VelviNex.Connectors.ObjectSelector(iReader, dt.DefaultView.ToTable(), useSchema); 
                        // The loop shows the selector again after a failed custom query so the
                        // user can change it, and ends only on success or cancel.
                        bool exitLoop = false;
                        while (!exitLoop)
                        {
                            if (objectSelector.ShowDialog() == DialogResult.OK)
                            {
                                // The popup is shown and DoEvents is called so the message paints
                                // before the possibly long read. The previous cursor is saved so
                                // it can be restored afterwards.
                                popupInfoForm = new PopupInfoForm();
                                popupInfoForm.MessageText = "Initializing table...";
                                popupInfoForm.Show();
                                Application.DoEvents();
                                Cursor prevCursor = Cursor.Current;
                                Cursor.Current = Cursors.WaitCursor;
                                ReaderConfiguration configuration;
                                if (objectSelector.IsCustomSql)
                                {
                                    try
                                    {
                                        iReader.ExecuteReader(objectSelector.SelectCmd, true);
                                        configuration = iReader.GetConfiguration();
                                        // The configuration gets the label "Custom SQL" in place
                                        // of a real table name.
                                        configuration.TableName = "Custom SQL";
                                        iReader.SetConfiguration(configuration);
                                        exitLoop = true;
                                    }
                                    catch (Exception e)
                                    {
                                        // The error goes to the user and to the log; exitLoop
                                        // stays false, so the selector opens again.
                                        MessageBox.Show("SQL query execution failed.\n\nSee the log file for details.", "SQL Query Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Log.Error("SQL query error.", e);
                                        exitLoop = false;
                                        success = false;
                                    }
                                }
                                else
                                {
                                    configuration = iReader.GetConfiguration();
                                    configuration.SchemaName = objectSelector.SchemaName;
                                    configuration.TableName = objectSelector.ObjectName;
                                    iReader.SetConfiguration(configuration);
                                    // This reads the table identified by the schema and object
                                    // chosen in the selector.
                                    iReader.ReadTable(configuration, true);
                                    exitLoop = true;
                                }
                                // The popup and cursor are reset after both the table path and the
                                // custom SQL path. After a failed query, success is set true here,
                                // but the next pass overwrites it: cancel sets false and a
                                // successful read sets true.
                                popupInfoForm.Close();
                                popupInfoForm.Dispose();
                                Cursor.Current = prevCursor;
                                success = true;
                            }
                            else
                            {
                                exitLoop = true;
                                success = false;
                            }
                        }
                    }
                    else
                    {
                        // Without a table list, the reader is read as configured, with the schema
                        // cleared and its table name left unchanged.
                        var configuration = iReader.GetConfiguration();
                        configuration.SchemaName = string.Empty;
                        iReader.SetConfiguration(configuration);
                        iReader.ReadTable(configuration, true);
                        success = true;
                    }
				}
			}
			catch (Exception ex)
			{
                var msg = Localizer.PopUps.Problem.Text + ":\r\n\r\n" + ex.Message;
                string msgEncrypted = Localizer.PopUps.Problem.Text +
                                      ":\r\n\r\nPerhaps the Data Source is encrypted with password" +
                                      "\r\n\r\n(" + ex.Message + ")";
                // RecordFormatException is NPOI's, aliased above; it gets the message about a
                // password-encrypted source, and any other exception gets the generic message.
                if (ex is RecordFormatException)
                {
                    msg = msgEncrypted;
                }

                // The popup may still be open if the read threw, so it is closed here unless it
                // was already disposed.
                if (popupInfoForm != null && !popupInfoForm.IsDisposed)
                {
                    popupInfoForm.Close();
                    popupInfoForm.Dispose();
                }
                XtraMessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			    success = false;
			}
            return success;
		}

		
	}
}
