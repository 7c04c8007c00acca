using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gardelio.App;
using gardelio.XtraGridHelper;
using log4net;

namespace gardelio.DataProfile
{
    /// <summary>Raised when a profiler's run ends, however it ended.</summary>
    public class ProfilingFinishedEventArgs : EventArgs
    {
        public ProfilingFinishedEventArgs(string dataSourceName, Profiler.Profiler profilerResults, bool isFullProfiling)
        {
            DataSourceName = dataSourceName;
            ProfilerResults = profilerResults;
            IsFullProfiling = isFullProfiling;
        }

        public string DataSourceName { get; }

        /// <summary>The profiler, holding the profile of each column.</summary>
        public Profiler.Profiler ProfilerResults { get; }

        public bool IsFullProfiling { get; }
    }

    /// <summary>
    /// The profiler of one data source of a project, as the views keep it: it profiles the
    /// source with the project's patterns and dictionaries, keeps where its last run stands, and
    /// saves each full profile into the autosave folder when asked to. A run reads the source
    /// through a read-only view of it, so the source stays usable meanwhile.
    /// </summary>
    public class DataProfilerWrapper : IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataProfilerWrapper));

        private readonly string _projectName;
        private readonly bool _autosaveProfile;
        private readonly PatternOptionItems _patternOptions;
        private readonly DictionaryItems _dictionaryOptions;
        private readonly bool _loadDictionaries;
        private readonly bool _inMemory;
        private IContainer2CoordsMapper _input;

        /// <summary>The profiler of the source; a reset replaces it.</summary>
        protected Profiler.Profiler _profiler;

        /// <summary>Raised before and after each run.</summary>
        public event EventHandler BeforeProgress;
        public event EventHandler AfterProgress;

        public event EventHandler<ProfilingFinishedEventArgs> ProfilingFinished;

        /// <param name="projectName">The project: its data folder keeps the profile's tables and its autosave folder the saved profiles.</param>
        /// <param name="dataSourceName">The name the profile is kept under.</param>
        /// <param name="input">The table to profile.</param>
        /// <param name="autosaveProfile">Save each full profile into the autosave folder.</param>
        /// <param name="profilerPatternOptions">The project's patterns; their selection is read at each run.</param>
        /// <param name="dictItems">The project's dictionaries; their selection is read at each run.</param>
        /// <param name="loadDictionaries">Look the values up in the selected dictionaries.</param>
        /// <param name="inMemory">Keep the profile's tables in memory rather than in the project's folder.</param>
        public DataProfilerWrapper(string projectName, string dataSourceName, IContainer2CoordsMapper input, bool autosaveProfile,
            PatternOptionItems profilerPatternOptions, DictionaryItems dictItems, bool loadDictionaries, bool inMemory)
        {
            _projectName = projectName;
            _autosaveProfile = autosaveProfile;
            _patternOptions = profilerPatternOptions;
            _dictionaryOptions = dictItems;
            _loadDictionaries = loadDictionaries;
            _inMemory = inMemory;
            ResetProfiler(input, dataSourceName);
        }

        /// <summary>Where full profiles are saved: a folder per project, a text file per source.</summary>
        public static string AutosaveFolder => Path.Combine(Paths.Root, "Profiles");

        public Profiler.Profiler Profiler => _profiler;

        public string DataSourceName { get; private set; }

        public ProfilerExecutionStatus ExecutionStatus { get; private set; } = ProfilerExecutionStatus.NotStarted;

        /// <summary>Why the last run failed; null when it did not.</summary>
        public string LastRunError { get; private set; }

        /// <summary>
        /// Profiles every column of the source: a full profile (Complete), or a short one of the
        /// types only (Paused). Ends Cancelled on a cancel and Failed on an error, which
        /// LastRunError then tells; ProfilingFinished is raised in every case.
        /// </summary>
        public void RunProfiler(bool fullProfiling)
        {
            BeforeProgress?.Invoke(this, EventArgs.Empty);
            ExecutionStatus = ProfilerExecutionStatus.Running;
            LastRunError = null;
            // Fresh shared token, so a cancel of an earlier import or profile does not stop this one.
            gardelio.Data.DataEvents.CreateNewCancelationToken();
            ITable2CoordsMapper view = null;
            try
            {
                view = (_input as ITable2CoordsMapper)?.GetReadOnlyView();
                _profiler.Patterns = _patternOptions?.Items.ToList() ?? new List<PatternOptionItem>();
                _profiler.Dictionaries = _loadDictionaries && _dictionaryOptions != null ? _dictionaryOptions.ToList() : new List<DictionaryItem>();
                _profiler.InMemory = _inMemory;
                _profiler.Analyze(Enumerable.Range(0, _input.ColumnCount).ToList(), fullProfiling, view ?? _input);

                if (_profiler.IsCancelled)
                    ExecutionStatus = ProfilerExecutionStatus.Cancelled;
                else if (!fullProfiling)
                    ExecutionStatus = ProfilerExecutionStatus.Paused;
                else
                {
                    ExecutionStatus = ProfilerExecutionStatus.Complete;
                    if (_autosaveProfile)
                        SaveProfile(_profiler, _projectName, DataSourceName);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                LastRunError = ex.Message;
                ExecutionStatus = ProfilerExecutionStatus.Failed;
            }
            finally
            {
                view?.Dispose();
                AfterProgress?.Invoke(this, EventArgs.Empty);
            }
            ProfilingFinished?.Invoke(this, new ProfilingFinishedEventArgs(DataSourceName, _profiler, fullProfiling));
        }

        /// <summary>
        /// Drops the profile and starts again from this input, under this name (the name stays
        /// when it is null). The new profiler keeps the old one's low-disk handler.
        /// </summary>
        public void ResetProfiler(IContainer2CoordsMapper input, string dataSourceName)
        {
            var onMinSpaceReached = _profiler?.OnMinSpaceReached;
            _profiler?.Dispose();
            _input = input;
            if (dataSourceName != null)
                DataSourceName = dataSourceName;
            var path = string.IsNullOrEmpty(_projectName) ? null : Path.Combine(Matching.ApplicationSettings.DataPath, _projectName);
            _profiler = new Profiler.Profiler(input, path, DataSourceName) { OnMinSpaceReached = onMinSpaceReached };
            ExecutionStatus = ProfilerExecutionStatus.NotStarted;
            LastRunError = null;
        }

        /// <summary>
        /// Saves a profile as text (see Profiler.SaveToTabDelimitedFile) into the autosave folder:
        /// into the project's folder there (or "Profiles"), named after the data source. Returns
        /// the file.
        /// </summary>
        public static string SaveProfile(Profiler.Profiler profiler, string projectName, string dataSourceName)
        {
            var folder = Path.Combine(AutosaveFolder, string.IsNullOrEmpty(projectName) ? "Profiles" : projectName);
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, string.Join("_", (dataSourceName ?? "profile").Split(Path.GetInvalidFileNameChars())) + ".txt");
            profiler.SaveToTabDelimitedFile(file);
            return file;
        }

        /// <summary>Drops the profile; the wrapper stays usable through ResetProfiler.</summary>
        public void Dispose()
        {
            _profiler?.Dispose();
            ExecutionStatus = ProfilerExecutionStatus.NotStarted;
        }
    }
}
