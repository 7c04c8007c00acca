using System;
using System.Collections.Generic;
using System.Threading;
using gardelio.AddressVerification;
using gardelio.Data;
using gardelio.DataSources;
using gardelio.DataSources.UtilityClasses;
using gardelio.Globalization;
using gardelio.IO;
using gardelio.ImportSourcesWizard.EventArguments;
using gardelio.ImportSourcesWizard.ImportStages;
using gardelio.Matching.Project;
using VelviNex.Core.Licensing.EventArguments;
using VelviNex.Data.Import.Descriptors;

namespace gardelio.ImportSourcesWizard.Helpers
{
    /// <summary>
    /// Imports the tables picked in the import wizard, one after another on a worker thread: each
    /// table is imported into the shared data library and then, when the wizard imports into a
    /// project, copied into the project's data folder as a source of the project. Each of these
    /// stages is reported with NotifyProgress and ended with MoveNext, in the order of the
    /// wizard's stage list; ImportCompleted hands on the project's new sources.
    /// </summary>
    public class MultipleSourceImporter
    {
        private readonly ImportViewModel _viewModel;
        private volatile bool _running;
        private volatile bool _cancelled;

        public MultipleSourceImporter(ImportViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>Hears the records copied so far while a table is imported.</summary>
        public DataEvents.ProgressDelegate TableCopyProgressDelegate;

        /// <summary>Hears the bytes of a table moved into the project.</summary>
        public DataEvents.ProgressDelegate FileCopyProgressDelegate;

        /// <summary>Called to check the free space of the drive a table is copied to.</summary>
        public DataEvents.MinSpaceReachedDelegate MinimumDiskSpaceReachedDelegate;

        public event EventHandler<ImportCompletedEventArgs> ImportCompleted;

        public event EventHandler<NotifyProgressEventArgs> NotifyProgress;

        public event EventHandler MoveNext;

        public event EventHandler<LicensingEventArgs> DemoRecordLimitExceeded;

        /// <summary>True from Start until the import has ended, before ImportCompleted is raised.</summary>
        public bool IsRunning
        {
            get { return _running; }
        }

        /// <summary>Starts importing the tables the view model holds as selected; does nothing while an import runs.</summary>
        public void Start()
        {
            if (IsRunning)
                return;

            _cancelled = false;
            DataEvents.CreateNewCancelationToken();
            var tables = _viewModel.SelectedTables;
            var importToProject = _viewModel.CurrentProjectDetails.ImportSourcesToProject;
            var projectDataPath = _viewModel.CurrentProjectDetails.DataPath;
            _running = true;
            new Thread(() => Import(tables, importToProject, projectDataPath)) { IsBackground = true }.Start();
        }

        /// <summary>Stops the import: the table being copied is dropped and the rest are not imported.</summary>
        public void Cancel()
        {
            _cancelled = true;
            DataEvents.TokenSource.Cancel();
        }

        private void Import(List<TableDescriptor> tables, bool importToProject, string projectDataPath)
        {
            var results = new List<DataSourceInfoOrError>();
            IOHelper.CreateDirectoryIfNotExist(DataSourcesStorage.SharedSourcesPath);
            IOHelper.CreateDirectoryIfNotExist(DataSourcesStorage.SharedSourcesUncompletePath);

            var projectName = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(projectDataPath ?? string.Empty));
            foreach (var table in tables)
            {
                if (_cancelled)
                    break;

                var importStage = string.Format(Localizer.ImportDataSourcesWizard.ImportToLibraryMessage, table.Name);
                OnNotifyProgress(importStage, ExecutionResult.Running, string.Empty);
                var result = ImportTable(table);
                if (result.DataSourceInfo != null)
                {
                    AddToLibrary(result.DataSourceInfo, projectName);
                    OnNotifyProgress(importStage, string.IsNullOrEmpty(result.Error) ? ExecutionResult.Success : ExecutionResult.Warning, result.Error);
                }
                else
                {
                    OnNotifyProgress(importStage, _cancelled ? ExecutionResult.Cancelled : ExecutionResult.Fail, result.Error);
                }
                OnMoveNext();

                if (importToProject)
                {
                    var copyStage = string.Format(Localizer.ImportDataSourcesWizard.CopyToProjectMessage, table.Name, projectName);
                    if (result.DataSourceInfo == null)
                    {
                        OnNotifyProgress(copyStage, _cancelled ? ExecutionResult.Cancelled : ExecutionResult.Skipped, string.Empty);
                    }
                    else
                    {
                        OnNotifyProgress(copyStage, ExecutionResult.Running, string.Empty);
                        string error;
                        var projectSource = CopyToProject(result.DataSourceInfo, projectDataPath, out error);
                        if (projectSource != null)
                        {
                            result.DataSourceInfo = projectSource;
                            OnNotifyProgress(copyStage, ExecutionResult.Success, string.Empty);
                        }
                        else
                        {
                            result.DataSourceInfo = null;
                            result.Error = error;
                            OnNotifyProgress(copyStage, ExecutionResult.Fail, error);
                        }
                    }
                    OnMoveNext();
                }
                results.Add(result);
            }

            _running = false;
            ImportCompleted?.Invoke(this, new ImportCompletedEventArgs(results, _cancelled));
        }

        /// <summary>
        /// Copies one table into the shared sources folder: the source with the columns and the
        /// alias picked in the wizard, or the error that stopped it. A source read with errors
        /// keeps its reader's error log as Error.
        /// </summary>
        private DataSourceInfoOrError ImportTable(TableDescriptor table)
        {
            var result = new DataSourceInfoOrError();
            var configuration = new ReaderConfiguration
            {
                DataSourceTypeDescription = table.Configuration.DataSourceTypeDescription,
                FileName = table.Configuration.FileName,
                TableName = table.Configuration.TableName,
                SchemaName = table.Configuration.SchemaName,
                SelectCmd = table.Configuration.SelectCmd,
                ConfigurationString = table.Configuration.ConfigurationString,
                TableAlias = table.Alias,
                ColumnsSettings = table.Fields?.SaveColumnsSettings()
            };

            var reader = IReaderHelper.CreateReader(configuration, out var error);
            if (reader == null)
            {
                result.Error = error;
                return result;
            }

            try
            {
                if (string.IsNullOrEmpty(configuration.SelectCmd))
                    reader.ReadTable(configuration, false);
                else
                    reader.ExecuteReader(configuration.SelectCmd, false);

                var copied = new ReaderToVariableTableConvertor().Copy(reader, DataSourcesStorage.SharedSourcesUncompletePath,
                    table.Name, out error, DataEvents.CancellationToken, TableCopyProgressDelegate, int.MaxValue,
                    null, OperationModes.MOVING, MinimumDiskSpaceReachedDelegate);
                if (copied == null)
                {
                    result.Error = error;
                }
                else if (!copied.Move(DataSourcesStorage.SharedSourcesPath))
                {
                    copied.Dispose();
                    result.Error = "The table '" + table.Name + "' cannot be moved into '" + DataSourcesStorage.SharedSourcesPath + "'.";
                }
                else
                {
                    result.DataSourceInfo = new DataSourceInfo(reader, copied, new AddressVerificationSettings())
                    {
                        Alias = table.Alias,
                        ImportedSuccessfully = true
                    };
                    result.Error = reader.ErrorLog;
                }
            }
            catch (Exception ex)
            {
                result.Error = ex.Message;
            }
            finally
            {
                reader.Disconnect();
            }
            return result;
        }

        /// <summary>Lists an imported table in the shared data library as a source of the project.</summary>
        private static void AddToLibrary(DataSourceInfo dataSourceInfo, string projectName)
        {
            var storage = new DataSourcesStorage();
            storage.LoadSources(DataSourcesStorage.SourcesConfigFile);
            storage.AddSource(DataSourceDescription.FromDataSourceInfo(dataSourceInfo, projectName));
            storage.SaveSources(DataSourcesStorage.SourcesConfigFile);
        }

        /// <summary>
        /// Copies the files of a library table into the project's data folder: the project's own
        /// source, with the library's reader and alias. Null, with the reason in error, when the
        /// files cannot be copied.
        /// </summary>
        private DataSourceInfo CopyToProject(DataSourceInfo librarySource, string projectDataPath, out string error)
        {
            error = string.Empty;
            var table = librarySource.InputTable;
            table.Flush();
            OnDriveTable projectTable;
            try
            {
                projectTable = OnDriveTableHelper.CopyTable(table.FilesPath, table.FileNameBase, projectDataPath, FileCopyProgressDelegate);
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
                error = ex.Message;
                return null;
            }

            projectTable.Name = table.Name;
            table.Dispose();
            return new DataSourceInfo(librarySource.Reader, projectTable, librarySource.AddressVerificationSettings)
            {
                Alias = librarySource.Alias,
                ImportedSuccessfully = librarySource.ImportedSuccessfully
            };
        }

        private void OnNotifyProgress(string message, ExecutionResult result, string errorMessage)
        {
            NotifyProgress?.Invoke(this, new NotifyProgressEventArgs(message, result, errorMessage));
        }

        private void OnMoveNext()
        {
            MoveNext?.Invoke(this, EventArgs.Empty);
        }
    }
}
