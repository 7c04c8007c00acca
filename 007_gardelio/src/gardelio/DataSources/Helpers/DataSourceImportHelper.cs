/*
 * Copies rows from an IReader into an on-drive table and wraps the two field-choosing import flows
 * built on that copy. Both ChooseRenameFieldsImpotData overloads first show the field chooser
 * dialog. They then write the table into an incomplete-data folder through CopyAsync, move it to
 * the final data folder, and build a DataSourceInfo from the reader and the moved table. Progress
 * goes through the shared DataEvents hooks, and the copy is bound to the shared
 * DataEvents.CancellationToken.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using gardelio.AddressVerification;
using gardelio.Connectors;
using gardelio.Data;
using gardelio.DataSources.UtilityClasses;
using gardelio.Globalization;
using gardelio.IO;
using gardelio.Matching.Forms;
using gardelio.Matching.Project;
using DevExpress.XtraEditors;
using log4net;

namespace gardelio.DataSources.Helpers
{
    /// <summary>
    /// Helper to import data from a reader into local storage
    /// </summary>
    public static class DataSourceImportHelper
    {
        /// <summary>
        /// Returns the copied table and any error text as one value. Error stays an empty string
        /// unless the copy sets it, and Table can be null. toRow, fileNameBase and operationMode
        /// are passed unchanged to ReaderToVariableTableConvertor.Copy.
        /// </summary>
        public static async Task<TableOrError> CopyAsync(IReader reader,
            string path,
            string name,
            DataEvents.ProgressDelegate onTableCopyProgress = null,
            int toRow = int.MaxValue,
            string fileNameBase = null,
            OperationModes operationMode = OperationModes.MOVING)
        {
            TableOrError result = new TableOrError();
            string error = string.Empty;

            var helper = new ReaderToVariableTableConvertor();
            OnDriveTable driveTable;
            // An OleDbHelper reader is copied synchronously on the calling thread, so the returned
            // task is already complete. Every other reader is copied on a thread-pool thread.
            if (reader is OleDbHelper)
            {
                driveTable = helper.Copy(reader, path, name, out error,
                    DataEvents.CancellationToken,
                    onTableCopyProgress,
                    toRow,
                    fileNameBase,
                    operationMode: operationMode,
                    minSpaceReachedDelegate: DataEventsGui.OnMinSpaceReached);
            }
            else
            {
                // The lambda writes the captured local error, which is read only after the await.
                // If the shared token is already cancelled before the work starts, the task is
                // cancelled and the await throws instead of returning a result.
                driveTable = await Task.Run(() =>
                {
                    return helper.Copy(reader, path, name, out error,
                        DataEvents.CancellationToken,
                        onTableCopyProgress,
                        toRow,
                        fileNameBase,
                        operationMode: operationMode,
                        minSpaceReachedDelegate: DataEventsGui.OnMinSpaceReached);
                }, DataEvents.CancellationToken);
            }
            result.Table = driveTable;
            result.Error = error;
            return result;
        }

        /// <summary>
        /// Creates a copy of the specified data, opens FieldChooserForm and returns modified datasource
        /// </summary>
        /// <param name="iReader">The i reader.</param>
        /// <param name="dataPath">The data path.</param>
        /// <param name="uncompletePath">The path for incomplete data.</param>
        /// <param name="addressVerificationSettings"></param>
        public static async Task<DataSourceInfoOrError> ChooseRenameFieldsImpotData(IReader iReader, string dataPath, string uncompletePath,
            AddressVerificationSettings addressVerificationSettings)
        {
            DataSourceInfoOrError result = new DataSourceInfoOrError();
            // Processes pending window messages before the modal dialog opens, and again after it
            // closes.
            Application.DoEvents();
            FieldsChooserRenamerForm chooserForm = new FieldsChooserRenamerForm {Fields = iReader.Fields};
            // If the dialog is not closed with OK, the result is returned as newly constructed,
            // with neither DataSourceInfo nor Error set.
            if (chooserForm.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                var conf = iReader.GetConfiguration();

                IOHelper.CreateDirectoryIfNotExist(dataPath);

                IOHelper.CreateDirectoryIfNotExist(uncompletePath);

                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.ImportData, 1);

                // The table is written under uncompletePath first, and it is moved to dataPath
                // only when the copy returns no error text.
                TableOrError tableOrError = await CopyAsync(iReader, uncompletePath, conf.TableName, DataEvents.OnProgress, int.MaxValue);
                DataEvents.AfterProgress?.Invoke();

                if (!string.IsNullOrEmpty(tableOrError.Error))
                {
                    result.DataSourceInfo = null;
                    result.Error = tableOrError.Error;
                }
                else if (tableOrError.Table != null)
                {
                    // When Move returns false, DataSourceInfo and Error both stay unset, which a
                    // caller cannot tell apart from a cancelled dialog.
                    if (tableOrError.Table.Move(dataPath))
                    {
                        result.DataSourceInfo = new DataSourceInfo(iReader, tableOrError.Table, addressVerificationSettings);
                    }
                }

                // Reader errors are written to <TableName>_error.log in dataPath, for example
                // Customers_error.log, replacing any earlier file of that name. They are reported
                // even when a DataSourceInfo was produced.
                if (!string.IsNullOrEmpty(iReader.ErrorLog))
                {
                    File.WriteAllText(Path.Combine(dataPath, conf.TableName + "_error.log"), iReader.ErrorLog);
                    XtraMessageBox.Show("Error occured during the import!");
                }
            }
            return result;
        }

        /// <summary>
        /// Import data from a Reader and place it in a project based on the projectInfo provided
        /// </summary>
        /// <param name="projectInfo"></param>
        /// <param name="iReader"></param>
        /// <returns></returns>
        internal static async Task<DataSourceInfoOrError> ChooseRenameFieldsImpotData(ProjectInfo projectInfo, IReader iReader)
        {
            // Same flow as the path-based overload, but it uses the project's folders, the
            // ImportProjectData progress type and the project's address verification settings.
            DataSourceInfoOrError result = new DataSourceInfoOrError();
            Application.DoEvents();
            FieldsChooserRenamerForm chooserForm = new FieldsChooserRenamerForm {Fields = iReader.Fields};
            if (chooserForm.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                var conf = iReader.GetConfiguration();

                IOHelper.CreateDirectoryIfNotExist(projectInfo.DataPath);

                IOHelper.CreateDirectoryIfNotExist(projectInfo.UncompleteDataPath);

                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.ImportProjectData, 1);

                TableOrError tableOrError = await CopyAsync(iReader, projectInfo.UncompleteDataPath, conf.TableName, DataEvents.OnProgress, int.MaxValue);
                DataEvents.AfterProgress?.Invoke();

                if (!string.IsNullOrEmpty(tableOrError.Error))
                {
                    result.DataSourceInfo = null;
                    result.Error = tableOrError.Error;
                }
                else if (tableOrError.Table != null)
                {
                    if (tableOrError.Table.Move(projectInfo.DataPath))
                    {
                        result.DataSourceInfo = new DataSourceInfo(iReader, tableOrError.Table, projectInfo.AddressVerificationSettings);
                        // Only this overload marks the info as imported successfully.
                        result.DataSourceInfo.ImportedSuccessfully = true;
                    }
                }

                if (!string.IsNullOrEmpty(iReader.ErrorLog))
                {
                    File.WriteAllText(Path.Combine(projectInfo.DataPath, conf.TableName + "_error.log"), iReader.ErrorLog);
                    XtraMessageBox.Show(Localizer.PopUps.ImportError.Text, Localizer.PopUps.ImportError.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Unlike the path-based overload, a cancelled dialog sets Error here, so a
                // cancellation can be told apart from a failed move.
                result.Error = Localizer.ConnectorControl.ImportCancelledMessage; 
            }

            return result;
        }
    }
}
