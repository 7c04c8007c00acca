using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using global::PatternBuilder.RegExpEditor.RegexpStorage;
using global::PatternBuilder.Storage.MsSqlStorage;
using gardelio.AddressVerification;
using gardelio.App;
using gardelio.Data;
using gardelio.DataProfile;
using log4net;
using VelviNex.Api.Project.EventArguments;
using VelviNex.Api.Specifications.Helpers;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Helpers;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// A matching project: its data sources, settings and results, kept in a project file
    /// (a ProjectSpec document) and a data folder named after the project under the
    /// application's data folder.
    /// </summary>
    public partial class ProjectInfo : IDisposable, IEnumerable<DataSourceInfo>
    {
        public const string ProjectFileExtension = ".dmeproj";

        private static readonly ILog Log = LogManager.GetLogger(typeof(ProjectInfo));

        private readonly List<DataSourceInfo> _dataSources = new List<DataSourceInfo>();
        private readonly string _dataPath;
        private readonly string _uncompleteDataPath;
        private string _fullProjectFileName;

        /// <summary>A blank project that keeps its data in the application's data folders.</summary>
        public ProjectInfo()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// A blank project with the given folders; a null folder is derived from the project name
        /// under the application's data folder.
        /// </summary>
        public ProjectInfo(string dataPath, string uncompleteDataPath, string tempDataPath)
        {
            _dataPath = dataPath;
            _uncompleteDataPath = uncompleteDataPath;
            TempDataPath = tempDataPath;
            OnProjectChanged = () => IsSaved = false;
            ProfilerPatternOptions.Items.ListChanged += (sender, e) => IsSaved = false;
        }

        public string ProjectName { get; set; }

        public string Description { get; set; }

        /// <summary>The project file; unless set, the project's name in the projects folder.</summary>
        public string FullProjectFileName
        {
            get => _fullProjectFileName ?? (string.IsNullOrEmpty(ProjectName) ? null : GetFullProjectFileName(ProjectName));
            set => _fullProjectFileName = value;
        }

        /// <summary>The folder of the project's imported tables.</summary>
        public string DataPath => _dataPath ?? (string.IsNullOrEmpty(ProjectName) ? null : GetFullProjectDirectoryName(ProjectName));

        /// <summary>Where tables are built before they are moved into DataPath.</summary>
        public string UncompleteDataPath => _uncompleteDataPath ?? (DataPath == null ? null : Path.Combine(DataPath, "uncomplete"));

        public string TempDataPath { get; private set; }

        /// <summary>Whether the project has no changes since it was last saved or opened.</summary>
        public bool IsSaved { get; set; }

        /// <summary>Set when the project was opened from an automatic backup instead of its own file.</summary>
        public bool RestoredFromBackup { get; set; }

        /// <summary>What went wrong in the last load or save.</summary>
        public string LastError { get; private set; }

        public FinalExportSettings FinalExportSettings { get; set; } = new FinalExportSettings();

        public RunProjectSettings RunProjectSettings { get; set; } = new RunProjectSettings();

        public AddressVerificationSettings AddressVerificationSettings { get; } = new AddressVerificationSettings();

        /// <summary>The patterns the project's profiles count and take column types from.</summary>
        public PatternOptionItems ProfilerPatternOptions { get; } = new PatternOptionItems();

        /// <summary>The dictionaries the project's profiles look values up in.</summary>
        public DictionaryItems ProfilerDictionaryOptions { get; } = new DictionaryItems();

        /// <summary>
        /// Called whenever the project changes (the tabs call it for the user's changes); the
        /// project then counts as unsaved, as it does when the profiles' patterns change.
        /// </summary>
        public Action OnProjectChanged;

        public event EventHandler<DataSourceAddedEventArgs> DataSourceAdded;
        public event EventHandler<DataSourceRemovedEventArgs> DataSourceRemoved;
        public event EventHandler<DataSourceReplacedEventArgs> DataSourceReplaced;
        public event EventHandler DataSourceListChanged;
        public event EventHandler<ProjectSavingEventArgs> ProjectSaving;
        public event EventHandler<ProjectSavedEventArgs> ProjectSaved;

        public int DataSourceCount => _dataSources.Count;

        public DataSourceInfo this[int index] => _dataSources[index];

        public IEnumerator<DataSourceInfo> GetEnumerator() => _dataSources.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The project file of a project with this name in the projects folder.</summary>
        public string GetFullProjectFileName(string projectName)
        {
            return Path.Combine(Paths.Projects, projectName + ProjectFileExtension);
        }

        /// <summary>The data folder of a project with this name under the application's data folder.</summary>
        public string GetFullProjectDirectoryName(string projectName)
        {
            return Path.Combine(ApplicationSettings.DataPath, projectName);
        }

        /// <summary>Adds an imported source at the end; the project then counts as changed.</summary>
        public void AddDataSource(DataSourceInfo dataSourceInfo)
        {
            dataSourceInfo.DataSourceIndex = _dataSources.Count;
            _dataSources.Add(dataSourceInfo);
            IsSaved = false;
            DataSourceAdded?.Invoke(this, new DataSourceAddedEventArgs(dataSourceInfo));
            DataSourceListChanged?.Invoke(this, EventArgs.Empty);
            OnProjectChanged?.Invoke();
        }

        /// <summary>Takes a source out of the project (its tables stay); the project then counts as changed.</summary>
        public void RemoveDataSource(DataSourceInfo dataSourceInfo)
        {
            var index = _dataSources.IndexOf(dataSourceInfo);
            if (index < 0)
                return;
            _dataSources.RemoveAt(index);
            for (var i = index; i < _dataSources.Count; i++)
                _dataSources[i].DataSourceIndex = i;
            IsSaved = false;
            DataSourceRemoved?.Invoke(this, new DataSourceRemovedEventArgs(dataSourceInfo, index));
            DataSourceListChanged?.Invoke(this, EventArgs.Empty);
            OnProjectChanged?.Invoke();
        }

        /// <summary>
        /// Transforms each source that is not transformed for its settings as they are (see
        /// DataSourceInfo.RunTransformation), its progress told to DataEvents.OnProgress;
        /// onMinSpaceReached (may be null) is called as the tables grow. Stops with
        /// OperationCanceledException when DataEvents' token is cancelled.
        /// </summary>
        public void RunTransformation(DataEvents.MinSpaceReachedDelegate onMinSpaceReached = null)
        {
            foreach (var source in _dataSources)
            {
                if (source.IsProcessed())
                    continue;
                DataEvents.CancellationToken.ThrowIfCancellationRequested();
                var onProgress = DataEvents.OnProgress;
                if (onProgress != null)
                    source.DiagramCreator.OnTableProgress += onProgress;
                try
                {
                    source.RunTransformation(OperationModes.Normal, onMinSpaceReached);
                }
                finally
                {
                    if (onProgress != null)
                        source.DiagramCreator.OnTableProgress -= onProgress;
                }
            }
        }

        /// <summary>Whether every source has been transformed since it was imported.</summary>
        public bool IsProcessed()
        {
            return _dataSources.Count > 0 && _dataSources.All(s => s.IsProcessed());
        }

        /// <summary>
        /// Writes the project file (the sources' tables are flushed first). On failure LastError
        /// tells why and IsSaved stays false.
        /// </summary>
        public void Save(string fileName, bool disableSourcesMonitoring = false)
        {
            ProjectSaving?.Invoke(this, new ProjectSavingEventArgs());
            try
            {
                foreach (var source in _dataSources)
                    source.InputTable?.SaveHeaderFile();
                ProjectSpecHelper.Write(ToSpec(), fileName);
                // The project's own patterns (Pattern Builder) are kept in its data folder.
                DataContext.ProjectSpecificRegexpStorage?.Save(DataPath);
                FullProjectFileName = fileName;
                ProjectName = Path.GetFileNameWithoutExtension(fileName);
                IsSaved = true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                LastError = ex.Message;
                Log.Error(ex);
            }
            ProjectSaved?.Invoke(this, new ProjectSavedEventArgs());
        }

        /// <summary>The project as its file describes it.</summary>
        internal ProjectSpec ToSpec()
        {
            var spec = new ProjectSpec { Description = Description };
            foreach (var source in _dataSources)
                spec.DataSource.DataSources.Add(new DataSourceSpec
                {
                    Name = source.Name,
                    Alias = source.Alias,
                    Configuration = SpecificationHelper.BuildReaderConfigurationSpec(source.Reader?.GetConfiguration()),
                    ImportedDataFilesPath = source.InputTable?.FilesPath,
                    ImportedDataFileNameBase = source.InputTable?.FileNameBase,
                    ImportedSuccessfully = source.ImportedSuccessfully,
                    StandardizedInfo = SpecificationHelper.BuildColumnTransformationsSpec(source.ColumnTransformationList),
                    MergingInfo = SpecificationHelper.BuildMergeInfoSpec(source.MergeBlocksStorage),
                    TransformedDataFileNameBase = source.IsProcessed() ? (source.TransformedValuesTable as OnDriveTable)?.FileNameBase : null
                });
            spec.FinalExportSettings.DataSetsToInclude = FinalExportSettings.DataSetsToInclude.ToList();
            spec.RunProject.ExportConfiguration = SpecificationHelper.BuildReaderConfigurationSpec(RunProjectSettings.ExportConfiguration);
            spec.RunProject.UseExport = RunProjectSettings.UseExport;
            spec.RunProject.UseProfiling = RunProjectSettings.UseProfiling;
            spec.RunProject.UseEmail = RunProjectSettings.UseEmailNotification;
            spec.ProfilerOptions = new ProfilerOptionsSpec
            {
                Patterns = ProfilerPatternOptions.Items.Select(p => new PatternSpec
                    { Selected = p.Selected, Name = p.Name, Type = p.Type, Expression = p.Pattern }).ToList(),
                SelectedDictionaries = ProfilerDictionaryOptions.Where(d => d.Selected).Select(d => d.Name).ToList()
            };
            WriteMatching(spec);
            spec.AddressVerification = AddressVerificationSettings.ToSpec();
            WriteSurvivorship(spec);
            return spec;
        }

        public bool Load(string fileName, bool loadResults)
        {
            return Load(fileName, loadResults, false);
        }

        /// <summary>
        /// Opens a project file: its settings and its sources with their imported tables (with
        /// reloadSources, each source is imported again from its reader). loadResults also opens
        /// the saved match results. False, with LastError, when the file or a table cannot be
        /// read.
        /// </summary>
        public bool Load(string fileName, bool loadResults, bool reloadSources)
        {
            return LoadSimple(fileName, loadResults, reloadSources, null);
        }

        /// <summary>
        /// Load without reimporting the sources: a source whose imported table is missing is
        /// loaded without it (its reader and settings only).
        /// </summary>
        public bool LoadInfoSimple(string fileName, bool loadResults)
        {
            return LoadSimple(fileName, loadResults, false, null, true);
        }

        /// <summary>As Load, telling each step to status as it goes (infoOnly: as LoadInfoSimple).</summary>
        public bool LoadSimple(string fileName, bool loadResults, bool reloadSources, Action<string> status, bool infoOnly = false)
        {
            ProjectSpec spec;
            try
            {
                spec = ProjectSpecHelper.Read(fileName);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                LastError = "The project file '" + fileName + "' cannot be read: " + (ex.InnerException ?? ex).Message;
                return false;
            }

            FullProjectFileName = fileName;
            ProjectName = Path.GetFileNameWithoutExtension(fileName);
            Description = spec.Description;
            DataContext.ProjectSpecificRegexpStorage = RegexpStorage.Load(DataPath);
            FinalExportSettings = new FinalExportSettings { DataSetsToInclude = spec.FinalExportSettings.DataSetsToInclude.ToArray() };
            RunProjectSettings = new RunProjectSettings
            {
                ExportConfiguration = SpecificationHelper.BuildReaderConfiguration(spec.RunProject.ExportConfiguration, out _),
                UseExport = spec.RunProject.UseExport,
                UseProfiling = spec.RunProject.UseProfiling,
                UseEmailNotification = spec.RunProject.UseEmail
            };
            LoadProfilerOptions(spec.ProfilerOptions);
            AddressVerificationSettings.Load(spec.AddressVerification);

            foreach (var sourceSpec in spec.DataSource.DataSources)
            {
                status?.Invoke("Loading data source '" + sourceSpec.Name + "'...");
                var configuration = SpecificationHelper.BuildReaderConfiguration(sourceSpec.Configuration, out _);
                var reader = IReaderHelper.CreateReader(configuration, out var error);
                var tableExists = OnDriveTableHelper.Exists(sourceSpec.ImportedDataFilesPath, sourceSpec.ImportedDataFileNameBase);
                if (!tableExists && !infoOnly)
                {
                    reader?.Dispose();
                    LastError = "The imported table of the data source '" + sourceSpec.Name + "' is missing";
                    return false;
                }
                var table = tableExists ? new OnDriveTable(sourceSpec.ImportedDataFilesPath, sourceSpec.ImportedDataFileNameBase) { Name = sourceSpec.Name } : null;
                var source = new DataSourceInfo(reader, table, AddressVerificationSettings)
                {
                    Alias = sourceSpec.Alias,
                    ImportedSuccessfully = sourceSpec.ImportedSuccessfully
                };
                using (var transformations = SpecificationHelper.BuildColumnTransformationList(sourceSpec.StandardizedInfo, TempDataPath))
                    source.ColumnTransformationList.Copy(transformations);
                source.MergeBlocksStorage.Copy(SpecificationHelper.BuildMergeBlockStorage(sourceSpec.MergingInfo));
                if (!reloadSources && !string.IsNullOrEmpty(sourceSpec.TransformedDataFileNameBase)
                    && OnDriveTableHelper.Exists(sourceSpec.ImportedDataFilesPath, sourceSpec.TransformedDataFileNameBase))
                    source.ReplaceTransformedTable(new OnDriveTable(sourceSpec.ImportedDataFilesPath, sourceSpec.TransformedDataFileNameBase) { Name = sourceSpec.Name }, true);
                AddDataSource(source);
                if (reloadSources)
                {
                    status?.Invoke("Refreshing data source '" + sourceSpec.Name + "'...");
                    if (reader == null || !source.Refresh(source.DataPath, UncompleteDataPath, out error))
                    {
                        LastError = "The data source '" + sourceSpec.Name + "' cannot be refreshed: " + error;
                        return false;
                    }
                    // Transformed now, as its saved transformed table is opened without reload, so that
                    // the field mapping and the saved results below find the transformed columns.
                    source.RunTransformation(OperationModes.Normal);
                }
            }
            LoadMatching(spec, loadResults);
            LoadSurvivorship(spec);
            IsSaved = true;
            status?.Invoke("Project '" + ProjectName + "' loaded.");
            return true;
        }

        /// <summary>
        /// Takes the profiles' patterns and dictionaries from the project file; a file without
        /// them gets the predefined patterns and the program's own dictionaries.
        /// </summary>
        private void LoadProfilerOptions(ProfilerOptionsSpec options)
        {
            ProfilerPatternOptions.ClearItems();
            ProfilerDictionaryOptions.FillWithDefaultDictionaries();
            if (options == null)
            {
                ProfilerPatternOptions.FillInWithPredefinedPatterns();
                return;
            }
            foreach (var pattern in options.Patterns)
                ProfilerPatternOptions.AddItem(new PatternOptionItem(pattern.Selected, pattern.Expression, pattern.Name, pattern.Type));
            foreach (var dictionary in ProfilerDictionaryOptions)
                dictionary.Selected = options.SelectedDictionaries.Contains(dictionary.Name);
        }

        /// <summary>
        /// The sources a project file names, with whether each is imported and whether its file
        /// is there. Throws when the file is not a project file. A blank project takes the file's
        /// project name, so sources imported again before it is opened go into its data folder.
        /// </summary>
        public ProjectInputConfigurations GetDatasourceRederConfigurations(string fileName)
        {
            ProjectName = ProjectName ?? Path.GetFileNameWithoutExtension(fileName);
            ProjectSpec spec;
            try
            {
                spec = ProjectSpecHelper.Read(fileName);
            }
            catch (InvalidOperationException ex) when (ex.InnerException is System.Xml.XmlException)
            {
                throw ex.InnerException;
            }
            return new ProjectInputConfigurations(spec.DataSource.DataSources.Select(s => new DataSourceInputInfo(
                SpecificationHelper.BuildReaderConfiguration(s.Configuration, out _), s.ImportedDataFilesPath, s.ImportedDataFileNameBase)));
        }

        /// <summary>
        /// Writes a source imported again from another place into a project file: the
        /// configuration the configurations hold for it and the imported table of dataSourceInfo.
        /// </summary>
        public void UpdateDatasourceRederConfigurations(DataSourceInfo dataSourceInfo, int dataSourceIndex,
            ProjectInputConfigurations configurations, string fileName)
        {
            var spec = ProjectSpecHelper.Read(fileName);
            var sourceSpec = spec.DataSource.DataSources[dataSourceIndex];
            sourceSpec.Configuration = SpecificationHelper.BuildReaderConfigurationSpec(configurations[dataSourceIndex].ReaderConfiguration);
            sourceSpec.ImportedDataFilesPath = dataSourceInfo.InputTable?.FilesPath;
            sourceSpec.ImportedDataFileNameBase = dataSourceInfo.InputTable?.FileNameBase;
            sourceSpec.ImportedSuccessfully = dataSourceInfo.ImportedSuccessfully;
            dataSourceInfo.InputTable?.SaveHeaderFile();
            ProjectSpecHelper.Write(spec, fileName);
        }

        /// <summary>
        /// Copies the project's data folder to a new one and reopens the sources' tables from
        /// there; with removeSource the old folder's files are deleted once the copy is complete.
        /// The copy stops with OperationCanceledException, leaving the old folder as it was, when
        /// the operation is cancelled; onMinSpaceReached is called when the target drive is
        /// nearly full.
        /// </summary>
        public void MoveOrCopyTo(string oldDataPath, string newDataPath, bool removeSource,
            DataEvents.ProgressDelegate onProgress, DataEvents.MinSpaceReachedDelegate onMinSpaceReached)
        {
            var oldFolder = Path.GetFullPath(oldDataPath).TrimEnd(Path.DirectorySeparatorChar);
            var files = Directory.Exists(oldFolder) ? Directory.GetFiles(oldFolder, "*", SearchOption.AllDirectories) : new string[0];
            Directory.CreateDirectory(newDataPath);
            foreach (var source in _dataSources)
                source.InputTable?.Flush();
            for (var i = 0; i < files.Length; i++)
            {
                DataEvents.CancellationToken.ThrowIfCancellationRequested();
                if (!gardelio.ApplicationSettings.DriveSpaceHelper.IsMinSpaceOnDriveFree(newDataPath, out _, out _))
                    onMinSpaceReached?.Invoke(newDataPath);
                var target = Path.Combine(newDataPath, files[i].Substring(oldFolder.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(files[i], target, true);
                onProgress?.Invoke(i + 1, "Copying project data...", "files", string.Empty, files.Length);
            }

            foreach (var source in _dataSources.Where(s => s.InputTable != null &&
                                                          Path.GetFullPath(s.InputTable.FilesPath).TrimEnd(Path.DirectorySeparatorChar) == oldFolder))
            {
                var old = source.InputTable;
                // The transformed table is copied too: it is closed first (the screens drop it, with its
                // files, when the input table changes) and taken again from the new folder.
                var transformed = source.IsProcessed() ? source.TransformedValuesTable as OnDriveTable : null;
                transformed?.Dispose();
                source.InputTable = new OnDriveTable(newDataPath, old.FileNameBase) { Name = old.Name };
                old.ToDeleteFilesAfterClosing = removeSource;
                old.Dispose();
                if (transformed != null)
                    source.ReplaceTransformedTable(new OnDriveTable(newDataPath, transformed.FileNameBase) { Name = old.Name }, true);
            }
            if (removeSource)
            {
                // The rest of the old folder (the project's patterns, logs) has been copied too.
                foreach (var file in files.Where(File.Exists))
                    File.Delete(file);
            }
            IsSaved = false;
        }

        /// <summary>
        /// Puts back the project file that opening from a backup replaced (kept beside it with the
        /// extension "backup"); nothing happens when there is none.
        /// </summary>
        public static void RestoreFromBackup(string fullProjectFileName)
        {
            var original = Path.ChangeExtension(fullProjectFileName, "backup");
            if (!File.Exists(original))
                return;
            File.Copy(original, fullProjectFileName, true);
            File.Delete(original);
        }

        /// <summary>The table a project's data sources are saved in: one row per source, holding its reader configuration.</summary>
        public static System.Data.DataTable CreateDataSetsTable()
        {
            var table = new System.Data.DataTable("DataSets");
            ReaderConfiguration.AddColumns(table);
            return table;
        }

        public void Dispose()
        {
            MatchEngine?.Dispose();
            foreach (var source in _dataSources)
                source.Dispose();
            _dataSources.Clear();
        }
    }
}
