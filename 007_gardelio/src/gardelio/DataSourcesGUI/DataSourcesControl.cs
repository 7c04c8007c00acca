using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.ConnectorsGUI;
using gardelio.Data;
using gardelio.DataSources;
using gardelio.ImportSourcesWizard;
using gardelio.ImportSourcesWizard.EventArguments;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;
using log4net;
using VelviNex.Api.Project;

namespace gardelio.DataSourcesGUI
{
    /// <summary>A data source the data-sources tab is about to add to, or take out of, the project.</summary>
    public class DataSourceInfoEventArgs : EventArgs
    {
        public DataSourceInfoEventArgs(DataSourceInfo dataSourceInfo)
        {
            DataSourceInfo = dataSourceInfo;
        }

        public DataSourceInfo DataSourceInfo { get; private set; }
    }

    /// <summary>
    /// The Data Import tab: the sources of the open project and those of the shared data library,
    /// with a preview of the selected one. Sources are imported with the import wizard; a
    /// library source can be added to the project; a project's source can be renamed, taken out,
    /// refreshed from its origin and looked at in detail.
    /// </summary>
    public class DataSourcesControl : XtraUserControl
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataSourcesControl));

        private readonly SimpleButton addSimpleButton;
        private readonly SimpleButton addToProjectSimpleButton;
        private readonly SimpleButton removeSimpleButton;
        private readonly SimpleButton renameSimpleButton;
        private readonly SimpleButton refreshSimpleButton;
        private readonly SimpleButton propertiesSimpleButton;
        private readonly GridControl sourcesGridControl;
        private readonly GridView sourcesGridView;
        private readonly DataSourceDescriptionView descriptionView;
        private readonly GridControl previewGridControl;
        private readonly GridView previewGridView;

        private readonly DataSourcesStorage _storage = new DataSourcesStorage();
        private readonly Dictionary<DataSourceDescription, DataSourceInfo> _projectSources = new Dictionary<DataSourceDescription, DataSourceInfo>();
        private ProjectInfo _projectInfo;
        private OnDriveTable _libraryPreviewTable;

        public DataSourcesControl()
        {
            var buttonsPanelControl = new PanelControl { Dock = DockStyle.Top, Height = 36 };
            addSimpleButton = CreateButton("Add data sources...", AddSimpleButton_Click);
            addToProjectSimpleButton = CreateButton("Add to project", AddToProjectSimpleButton_Click);
            removeSimpleButton = CreateButton("Remove", RemoveSimpleButton_Click);
            renameSimpleButton = CreateButton("Rename...", RenameSimpleButton_Click);
            refreshSimpleButton = CreateButton("Refresh", RefreshSimpleButton_Click);
            propertiesSimpleButton = CreateButton("Properties...", PropertiesSimpleButton_Click);
            var x = 4;
            foreach (var button in new[] { addSimpleButton, addToProjectSimpleButton, removeSimpleButton, renameSimpleButton, refreshSimpleButton, propertiesSimpleButton })
            {
                button.Location = new Point(x, 4);
                x += button.Width + 4;
                buttonsPanelControl.Controls.Add(button);
            }

            sourcesGridControl = new GridControl { Dock = DockStyle.Fill };
            sourcesGridView = new GridView();
            sourcesGridControl.MainView = sourcesGridView;
            sourcesGridView.GridControl = sourcesGridControl;
            sourcesGridView.OptionsBehavior.Editable = false;
            sourcesGridView.OptionsView.ShowGroupPanel = false;
            sourcesGridView.FocusedRowChanged += SourcesGridView_FocusedRowChanged;

            descriptionView = new DataSourceDescriptionView { Dock = DockStyle.Top };
            previewGridControl = new GridControl { Dock = DockStyle.Fill };
            previewGridView = new GridView();
            previewGridControl.MainView = previewGridView;
            previewGridView.GridControl = previewGridControl;
            previewGridView.OptionsBehavior.Editable = false;
            previewGridView.OptionsView.ShowGroupPanel = false;

            var splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            splitContainer.Panel1.Controls.Add(sourcesGridControl);
            splitContainer.Panel2.Controls.Add(previewGridControl);
            splitContainer.Panel2.Controls.Add(descriptionView);

            Controls.Add(splitContainer);
            Controls.Add(buttonsPanelControl);
            Size = new Size(760, 480);
            UpdateButtons();
        }

        /// <summary>The images of the yes/no columns of the list (used by the project, imported without issues).</summary>
        public Dictionary<bool, Image> BooleanImages { get; set; } = new Dictionary<bool, Image>();

        public ProjectInfo ProjectInfo
        {
            get { return _projectInfo; }
            set { AssignProject(value); }
        }

        /// <summary>Raised before a source is added to the project.</summary>
        public event EventHandler<DataSourceInfoEventArgs> DataSourceAdding;

        /// <summary>Raised before a source is taken out of the project.</summary>
        public event EventHandler<DataSourceInfoEventArgs> DataSourceRemoving;

        /// <summary>Asked before the project's sources change; false keeps them as they are.</summary>
        public event Func<bool> OnUserTryingToChangeSourceData;

        /// <summary>Shows the sources of a project (null: no project is open).</summary>
        public void AssignProject(ProjectInfo projectInfo)
        {
            if (_projectInfo != null)
                _projectInfo.DataSourceListChanged -= ProjectInfo_DataSourceListChanged;
            _projectInfo = projectInfo;
            if (_projectInfo != null)
                _projectInfo.DataSourceListChanged += ProjectInfo_DataSourceListChanged;
            RefreshList();
        }

        /// <summary>
        /// Lists a table exported into a file as a source of the shared data library, under a
        /// name the user gives: the file's table, which holds the exported (already filtered)
        /// rows, is imported into the library. With tableOverwritten, the library source of the
        /// same file and table is replaced.
        /// </summary>
        public void AppendSharedDataSource(string fileName, string tableName, ReaderConfiguration originalConfiguration,
            string filterString, bool tableOverwritten)
        {
            var reader = IReaderHelperGUI.GetIReaderFromFileName(fileName);
            if (reader == null)
                return;

            string name;
            using (var defineSourceNameForm = new DefineSourceNameForm { SourceName = tableName })
            {
                if (defineSourceNameForm.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                name = defineSourceNameForm.SourceName;
            }

            var configuration = reader.GetConfiguration();
            configuration.TableName = tableName;
            try
            {
                reader.ReadTable(configuration, true);
                var table = new ReaderToVariableTableConvertor().Copy(reader, DataSourcesStorage.SharedSourcesUncompletePath, name, out var error,
                    DataEvents.CancellationToken, null, int.MaxValue, null, OperationModes.MOVING, DataEventsGui.OnMinSpaceReached);
                if (table == null || !table.Move(DataSourcesStorage.SharedSourcesPath))
                {
                    table?.Dispose();
                    XtraMessageBox.Show(error, Globalization.Localizer.PopUps.ImportError.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                _storage.LoadSources(DataSourcesStorage.SourcesConfigFile);
                if (tableOverwritten)
                {
                    _storage.Sources.RemoveAll(s => s.Configuration != null
                                                    && string.Equals(s.Configuration.FileName, fileName, StringComparison.OrdinalIgnoreCase)
                                                    && s.Configuration.TableName == tableName);
                }
                var description = DataSourceDescription.FromDataSourceInfo(
                    new DataSourceInfo(reader, table, null) { Alias = name, ImportedSuccessfully = true }, SharedDataProjectName);
                _storage.AddSource(description);
                _storage.SaveSources(DataSourcesStorage.SourcesConfigFile);
                table.Dispose();
            }
            finally
            {
                reader.Disconnect();
            }
            RefreshList();
        }

        /// <summary>Drops the library's sources that came from a project that has been removed.</summary>
        public void DoOnProjectRemoved(string projectFileName)
        {
            var projectName = Path.GetFileNameWithoutExtension(projectFileName);
            ChangeLibrary(storage =>
            {
                foreach (var source in storage.Sources.Where(s => s.ProjectName == projectName).ToList())
                {
                    DeleteLibraryTable(source);
                    storage.Sources.Remove(source);
                }
            });
        }

        /// <summary>
        /// A project has been saved under another name: its library sources go with it when it was
        /// renamed (removeSource), and are shared with the copy when it was copied.
        /// </summary>
        public void DoOnProjectClonedMoved(string oldProjectName, string newProjectName, bool removeSource)
        {
            ChangeLibrary(storage =>
            {
                foreach (var source in storage.Sources.Where(s => s.ProjectName == oldProjectName).ToList())
                {
                    if (removeSource)
                    {
                        source.ProjectName = newProjectName;
                    }
                    else
                    {
                        storage.Sources.Add(new DataSourceDescription
                        {
                            Name = source.Name, DataType = source.DataType, ProjectName = newProjectName,
                            DateAdded = DateTime.Now, DateUpdated = source.DateUpdated,
                            ImportedSuccessfully = source.ImportedSuccessfully, ImportIssueText = source.ImportIssueText,
                            Configuration = source.Configuration, SourceDescription = source.SourceDescription
                        });
                    }
                }
            });
        }

        /// <summary>Lets the previewed table go, so its files can be moved.</summary>
        public void UnbindPreviewGridBeforeMovingDataSourceFiles()
        {
            previewGridControl.DataSource = null;
            _libraryPreviewTable?.Dispose();
            _libraryPreviewTable = null;
        }

        /// <summary>
        /// The data folder has moved from oldPath to newPath: the library's sources and the open
        /// project's sources kept under it are found in the new place.
        /// </summary>
        public void UpdateDirectoryForEverySharedSource(string oldPath, string newPath)
        {
            ChangeLibrary(storage =>
            {
                foreach (var source in storage.Sources.Where(s => s.SourceDescription != null && IsUnder(s.SourceDescription.FilesPath, oldPath)))
                    source.SourceDescription.FilesPath = MovedPath(source.SourceDescription.FilesPath, oldPath, newPath);
            });
            if (_projectInfo == null)
                return;
            foreach (var source in _projectInfo.Where(s => s.InputTable != null && IsUnder(s.InputTable.FilesPath, oldPath)).ToList())
            {
                var old = source.InputTable;
                source.InputTable = new OnDriveTable(MovedPath(old.FilesPath, oldPath, newPath), old.FileNameBase) { Name = old.Name };
                old.Dispose();
            }
            RefreshList();
        }

        private const string SharedDataProjectName = "<shared data>";

        private static SimpleButton CreateButton(string text, EventHandler onClick)
        {
            var button = new SimpleButton { Text = text, Size = new Size(120, 28) };
            button.Click += onClick;
            return button;
        }

        private DataSourceDescription FocusedSource => sourcesGridView.GetFocusedRow() as DataSourceDescription;

        private bool DoOnUserTryingToChangeSourceData()
        {
            return OnUserTryingToChangeSourceData?.Invoke() ?? true;
        }

        private void ProjectInfo_DataSourceListChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        /// <summary>Lists the project's sources, then the library's sources the project does not use.</summary>
        private void RefreshList()
        {
            UnbindPreviewGridBeforeMovingDataSourceFiles();
            try
            {
                _storage.LoadSources(DataSourcesStorage.SourcesConfigFile);
            }
            catch (InvalidOperationException ex)
            {
                Log.Error("The data library cannot be read", ex);
            }

            _projectSources.Clear();
            var rows = new List<DataSourceDescription>();
            if (_projectInfo != null)
            {
                foreach (var source in _projectInfo)
                {
                    var row = DataSourceDescription.FromDataSourceInfo(source, _projectInfo.ProjectName);
                    var kept = _storage.Sources.FirstOrDefault(s => s.ProjectName == row.ProjectName && string.Equals(s.Name, row.Name, StringComparison.OrdinalIgnoreCase));
                    row.DateAdded = kept?.DateAdded ?? row.DateAdded;
                    row.DateUpdated = kept?.DateUpdated ?? row.DateUpdated;
                    row.IsUsed = true;
                    _projectSources[row] = source;
                    rows.Add(row);
                }
            }
            rows.AddRange(_storage.Sources.Where(s => !rows.Any(r => r.ProjectName == s.ProjectName
                                                                     && string.Equals(r.Name, s.Name, StringComparison.OrdinalIgnoreCase))));

            sourcesGridControl.DataSource = rows;
            if (BooleanImages != null && BooleanImages.Count == 2)
            {
                foreach (var column in new[] { nameof(DataSourceDescription.IsUsed), nameof(DataSourceDescription.ImportedSuccessfully) })
                {
                    sourcesGridView.ApplyActionToGridColumn(column, c => MiscRoutines.SetColumnAsImageList(sourcesGridView, c.AbsoluteIndex,
                        new[] { BooleanImages[false], BooleanImages[true] },
                        new[] { new ImageComboBoxItem(string.Empty, false, 0), new ImageComboBoxItem(string.Empty, true, 1) }));
                }
            }
            sourcesGridView.BestFitColumns();
            ShowSource(FocusedSource);
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            var source = FocusedSource;
            var used = source != null && _projectSources.ContainsKey(source);
            addSimpleButton.Enabled = _projectInfo != null;
            addToProjectSimpleButton.Enabled = _projectInfo != null && source != null && !used && source.SourceDescription != null;
            removeSimpleButton.Enabled = source != null;
            renameSimpleButton.Enabled = source != null;
            refreshSimpleButton.Enabled = _projectInfo != null && _projectInfo.DataSourceCount > 0;
            propertiesSimpleButton.Enabled = source != null;
        }

        private void SourcesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowSource(FocusedSource);
            UpdateButtons();
        }

        /// <summary>Shows a source's description and the rows of its imported table.</summary>
        private void ShowSource(DataSourceDescription source)
        {
            previewGridControl.DataSource = null;
            previewGridView.Columns.Clear();
            _libraryPreviewTable?.Dispose();
            _libraryPreviewTable = null;
            descriptionView.Description = source;
            if (source == null)
                return;

            OnDriveTable table;
            if (_projectSources.TryGetValue(source, out var projectSource))
            {
                table = projectSource.InputTable;
            }
            else
            {
                if (source.SourceDescription == null
                    || !OnDriveTableHelper.Exists(source.SourceDescription.FilesPath, source.SourceDescription.FileNameBase))
                    return;
                table = _libraryPreviewTable = new OnDriveTable(source.SourceDescription.FilesPath, source.SourceDescription.FileNameBase,
                    FileAccess.Read, FileShare.ReadWrite, false, true, OperationModes.Default, false, OnDriveTable.PrioritiesForMemory.PreferDisk, 0);
            }
            if (table != null)
                previewGridControl.DataSource = new VirtualListDynamic(table);
        }

        private void AddSimpleButton_Click(object sender, EventArgs e)
        {
            if (_projectInfo == null || !DoOnUserTryingToChangeSourceData())
                return;

            using (var wizard = new ImportDataSourcesWizard())
            {
                wizard.ViewModel.ProjectSources = _projectInfo.Select(s => DisplayName(s).ToUpper()).ToList();
                wizard.ViewModel.CurrentProjectDetails.ImportSourcesToProject = true;
                wizard.ViewModel.CurrentProjectDetails.DataPath = _projectInfo.DataPath + Path.DirectorySeparatorChar;
                wizard.DataSourcesImported += Wizard_DataSourcesImported;
                wizard.ShowDialog(FindForm());
            }
        }

        private void Wizard_DataSourcesImported(object sender, ImportCompletedEventArgs e)
        {
            foreach (var source in e.SourcesOrErrors.Where(s => s.DataSourceInfo != null))
                AddToProject(source.DataSourceInfo);
        }

        private void AddToProject(DataSourceInfo dataSourceInfo)
        {
            DataSourceAdding?.Invoke(this, new DataSourceInfoEventArgs(dataSourceInfo));
            _projectInfo.AddDataSource(dataSourceInfo);
        }

        /// <summary>
        /// Copies a library source's table into the project as a new source of the project; a name
        /// the project already has is changed first in the renamer.
        /// </summary>
        private void AddToProjectSimpleButton_Click(object sender, EventArgs e)
        {
            var source = FocusedSource;
            if (_projectInfo == null || source?.SourceDescription == null || !DoOnUserTryingToChangeSourceData())
                return;

            var alias = source.Name;
            var taken = new HashSet<string>(_projectInfo.Select(DisplayName), StringComparer.OrdinalIgnoreCase);
            if (taken.Contains(alias))
            {
                using (var renamer = new DataSourceRenamerForm())
                {
                    var names = new DataTable("Names");
                    names.Columns.Add("Name", typeof(string));
                    names.Columns.Add("New name", typeof(string));
                    names.Rows.Add(alias, alias);
                    renamer.Populate(names);
                    if (renamer.ShowDialog(FindForm()) != DialogResult.OK)
                        return;
                    alias = renamer.NewTableName;
                }
                if (string.IsNullOrEmpty(alias) || taken.Contains(alias))
                {
                    XtraMessageBox.Show("The project already has a data source named '" + alias + "'.", "Add to project",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            var reader = IReaderHelper.CreateReader(source.Configuration, out var error);
            if (reader == null)
            {
                XtraMessageBox.Show(error, "Add to project", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            UnbindPreviewGridBeforeMovingDataSourceFiles();
            var table = OnDriveTableHelper.CopyTable(source.SourceDescription.FilesPath, source.SourceDescription.FileNameBase, _projectInfo.DataPath, null);
            AddToProject(new DataSourceInfo(reader, table, _projectInfo.AddressVerificationSettings)
            {
                Alias = alias,
                ImportedSuccessfully = source.ImportedSuccessfully
            });
        }

        /// <summary>Takes a project's source out of the project, or deletes a library source with its table.</summary>
        private void RemoveSimpleButton_Click(object sender, EventArgs e)
        {
            var source = FocusedSource;
            if (source == null)
                return;

            if (_projectSources.TryGetValue(source, out var projectSource))
            {
                if (XtraMessageBox.Show("Remove the data source '" + source.Name + "' from the project?", "Remove",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes
                    || !DoOnUserTryingToChangeSourceData())
                    return;
                UnbindPreviewGridBeforeMovingDataSourceFiles();
                DataSourceRemoving?.Invoke(this, new DataSourceInfoEventArgs(projectSource));
                _projectInfo.RemoveDataSource(projectSource);
                projectSource.Dispose();
            }
            else
            {
                if (XtraMessageBox.Show("Delete the data source '" + source.Name + "' from the data library?", "Remove",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                UnbindPreviewGridBeforeMovingDataSourceFiles();
                ChangeLibrary(storage =>
                {
                    DeleteLibraryTable(source);
                    storage.Sources.RemoveAll(s => s.ProjectName == source.ProjectName && s.Name == source.Name);
                });
            }
        }

        private void RenameSimpleButton_Click(object sender, EventArgs e)
        {
            var source = FocusedSource;
            if (source == null)
                return;

            string newName;
            using (var dialog = new EditDataSourceDialog(source.Name))
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK || dialog.DataSourceName == source.Name)
                    return;
                newName = dialog.DataSourceName;
            }

            // The library keeps a source under its project and name: a name another source of the
            // project has there is refused, and a project's source is renamed there too.
            if (_storage.Sources.Any(s => s.ProjectName == source.ProjectName && s.Name != source.Name
                                          && string.Equals(s.Name, newName, StringComparison.OrdinalIgnoreCase)))
            {
                XtraMessageBox.Show("The data library already has a data source named '" + newName + "'.", "Rename",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (_projectSources.TryGetValue(source, out var projectSource))
            {
                if (_projectInfo.Any(s => s != projectSource && string.Equals(DisplayName(s), newName, StringComparison.OrdinalIgnoreCase)))
                {
                    XtraMessageBox.Show("The project already has a data source named '" + newName + "'.", "Rename",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                projectSource.Alias = newName;
                _projectInfo.IsSaved = false;
                _projectInfo.OnProjectChanged?.Invoke();
            }
            ChangeLibrary(storage =>
            {
                foreach (var entry in storage.Sources.Where(s => s.ProjectName == source.ProjectName && s.Name == source.Name))
                    entry.Name = newName;
            });
        }

        /// <summary>
        /// Imports every source of the project again from its origin. Sources whose origin cannot
        /// be reached are listed first, and the others are refreshed only when the user goes on.
        /// </summary>
        private async void RefreshSimpleButton_Click(object sender, EventArgs e)
        {
            if (_projectInfo == null || !DoOnUserTryingToChangeSourceData())
                return;

            var sources = _projectInfo.ToList();
            var inaccessible = sources.Where(s => !IsAccessible(s)).ToList();
            if (inaccessible.Count > 0)
            {
                using (var form = new InaccessibleSourcesForm())
                {
                    form.AssignDataSource(inaccessible.Select(s => new DataSourceBriefInfo
                    {
                        Name = DisplayName(s),
                        SourceType = s.Reader?.TypeIdentification,
                        Source = s.Reader?.GetConfiguration().FileName
                    }).ToList());
                    if (form.ShowDialog(FindForm()) != DialogResult.OK)
                        return;
                }
            }

            await RefreshSources(sources.Except(inaccessible).ToList());
        }

        private async Task RefreshSources(List<DataSourceInfo> sources)
        {
            UnbindPreviewGridBeforeMovingDataSourceFiles();
            var errors = new List<string>();
            var context = SynchronizationContext.Current;
            var uncompletePath = _projectInfo.UncompleteDataPath;
            DataEvents.CreateNewCancelationToken();
            DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.ImportProjectData, sources.Count);
            try
            {
                await Task.Run(() =>
                {
                    Directory.CreateDirectory(uncompletePath);
                    foreach (var source in sources)
                    {
                        if (!source.Refresh(source.DataPath, uncompletePath, out var error, DataEvents.OnProgress, string.Empty, context, DataEventsGui.OnMinSpaceReached))
                            errors.Add(DisplayName(source) + ": " + error);
                    }
                });
            }
            finally
            {
                DataEvents.AfterProgress?.Invoke();
            }
            if (sources.Count > 0)
            {
                _projectInfo.IsSaved = false;
                _projectInfo.OnProjectChanged?.Invoke();
            }
            RefreshList();
            if (errors.Count > 0)
                XtraMessageBox.Show(string.Join(Environment.NewLine, errors), "Refresh", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows a source's configuration and table; a changed select command refreshes a project's source.</summary>
        private async void PropertiesSimpleButton_Click(object sender, EventArgs e)
        {
            var source = FocusedSource;
            if (source == null)
                return;

            _projectSources.TryGetValue(source, out var projectSource);
            var configuration = projectSource?.Reader?.GetConfiguration() ?? source.Configuration ?? new ReaderConfiguration();
            bool selectCommandChanged;
            using (var form = new DataSourcePropertiesForm())
            {
                form.AssignData(configuration, source.SourceDescription, source.ImportIssueText);
                form.ShowDialog(FindForm());
                selectCommandChanged = form.SelectCommandWasChanged;
            }

            if (selectCommandChanged && projectSource?.Reader != null && DoOnUserTryingToChangeSourceData())
            {
                projectSource.Reader.SetConfiguration(configuration);
                await RefreshSources(new List<DataSourceInfo> { projectSource });
            }
        }

        private static bool IsAccessible(DataSourceInfo source)
        {
            if (source.Reader == null)
                return false;
            var configuration = source.Reader.GetConfiguration();
            return !configuration.IsFileBased || File.Exists(configuration.FileName);
        }

        private static string DisplayName(DataSourceInfo source)
        {
            return string.IsNullOrEmpty(source.Alias) ? source.Name : source.Alias;
        }

        /// <summary>Changes the library's list of sources and saves it, then shows it again.</summary>
        private void ChangeLibrary(Action<DataSourcesStorage> change)
        {
            try
            {
                _storage.LoadSources(DataSourcesStorage.SourcesConfigFile);
                change(_storage);
                _storage.SaveSources(DataSourcesStorage.SourcesConfigFile);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                Log.Error("The data library cannot be changed", ex);
                XtraMessageBox.Show(ex.Message, "Data library", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            RefreshList();
        }

        private static void DeleteLibraryTable(DataSourceDescription source)
        {
            var table = source.SourceDescription;
            if (table == null || !OnDriveTableHelper.Exists(table.FilesPath, table.FileNameBase))
                return;
            new OnDriveTable(table.FilesPath, table.FileNameBase) { ToDeleteFilesAfterClosing = true }.Dispose();
        }

        private static bool IsUnder(string path, string folder)
        {
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private static string MovedPath(string path, string oldPath, string newPath)
        {
            var relative = Path.GetFullPath(path).Substring(Path.GetFullPath(oldPath).TrimEnd(Path.DirectorySeparatorChar).Length).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(newPath, relative);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _libraryPreviewTable?.Dispose();
            base.Dispose(disposing);
        }
    }
}
