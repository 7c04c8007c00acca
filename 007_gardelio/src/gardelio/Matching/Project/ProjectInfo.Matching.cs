using System.IO;
using System.Linq;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Helpers;

namespace gardelio.Matching.Project
{
    public partial class ProjectInfo
    {
        private MatchDefinitionBuilder _matchDefinitionBuilder;

        /// <summary>The project's match scenario.</summary>
        public MatchDefinitionBuilder MatchDefinitionBuilder => _matchDefinitionBuilder ?? (_matchDefinitionBuilder = new MatchDefinitionBuilder(this));

        /// <summary>The engine of the last run, or of the results opened with the project; null when there are none.</summary>
        public MatchEngine MatchEngine { get; set; }

        /// <summary>The scenario the current results were made with; null when there are none.</summary>
        public MatchDefinitionBuilder SavedResultsMatchDefinitionBuilder { get; private set; }

        /// <summary>Whether the scenario is still the one the results were made with.</summary>
        public bool ResultsInSyncWithSavedDefinition =>
            SavedResultsMatchDefinitionBuilder != null && SavedResultsMatchDefinitionBuilder.GetPortableHashCode() == MatchDefinitionBuilder.GetPortableHashCode();

        /// <summary>The number of records of each source when the results were made; null when there are none.</summary>
        private int[] _resultsRecordCounts;

        /// <summary>
        /// Whether the sources hold as many records as when the results were made (true when
        /// there are no results).
        /// </summary>
        public bool AreTheInputDataAndMatchResultConsistent =>
            MatchEngine?.FinalScoresGroupsTable == null || _resultsRecordCounts == null
            || _resultsRecordCounts.SequenceEqual(_dataSources.Select(s => s.InputTable?.RecordCount ?? 0));

        /// <summary>The folder of the project's match results.</summary>
        public string ResultsPath => Path.Combine(DataPath ?? Data.OnDriveTable.CommonPath, "results");

        /// <summary>A new engine for the scenario as it is; it becomes the project's engine.</summary>
        public MatchEngine CreateMatchEngine()
        {
            MatchDefinitionBuilder.InitOrRefresh();
            MatchEngine = new MatchEngine(this, ResultsPath);
            return MatchEngine;
        }

        /// <summary>After a run: its scenario is kept as the results' scenario, and the project counts as changed.</summary>
        public void DoAfterMatch()
        {
            SavedResultsMatchDefinitionBuilder = MatchDefinitionBuilder.Copy();
            _resultsRecordCounts = _dataSources.Select(s => s.InputTable?.RecordCount ?? 0).ToArray();
            IsSaved = false;
            OnProjectChanged?.Invoke();
        }

        /// <summary>
        /// Drops the transformed tables that were not completed for the settings as they are (a
        /// cancelled transformation), so that nothing is matched from them.
        /// </summary>
        public void ResetTransformedTable()
        {
            foreach (var source in _dataSources.Where(s => s.TransformedValuesTable != null && !s.IsProcessed()))
            {
                source.TransformedValuesTable.Dispose();
                source.TransformedValuesTable = null;
            }
        }

        /// <summary>Writes the scenario as it is into the project's file, when there is one, leaving the rest of the file as it was.</summary>
        public void SaveInfoForPredictions(ProjectInfo projectInfo)
        {
            var fileName = projectInfo.FullProjectFileName;
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            var spec = ProjectSpecHelper.Read(fileName);
            spec.Matching = spec.Matching ?? new MatchingSpec();
            spec.Matching.Scenario = projectInfo.MatchDefinitionBuilder.ToSpec();
            ProjectSpecHelper.Write(spec, fileName);
        }

        /// <summary>The scenario, the results' scenario and the results' folder (the result tables are flushed first).</summary>
        private MatchingSpec ToMatchingSpec()
        {
            MatchEngine?.Flush();
            var hasResults = MatchEngine?.FinalScoresGroupsTable != null && SavedResultsMatchDefinitionBuilder != null;
            return new MatchingSpec
            {
                Scenario = MatchDefinitionBuilder.ToSpec(),
                SavedResultsScenario = hasResults ? SavedResultsMatchDefinitionBuilder.ToSpec() : null,
                ResultsFilesPath = hasResults ? ResultsPath : null,
                ResultsRecordCounts = hasResults && _resultsRecordCounts != null ? _resultsRecordCounts.ToList() : null
            };
        }

        /// <summary>Takes the scenario of a project file and, with loadResults, opens its saved results.</summary>
        private void LoadMatching(MatchingSpec spec, bool loadResults)
        {
            _matchDefinitionBuilder = new MatchDefinitionBuilder(this);
            _matchDefinitionBuilder.Load(spec?.Scenario);
            _matchDefinitionBuilder.MatchingDataSourcePairsVisualizator.Rebuild();
            _matchDefinitionBuilder.InitOrRefresh();
            SavedResultsMatchDefinitionBuilder = null;
            _resultsRecordCounts = null;
            MatchEngine?.Dispose();
            MatchEngine = null;
            if (!loadResults || spec?.SavedResultsScenario == null || string.IsNullOrEmpty(spec.ResultsFilesPath))
                return;
            var saved = new MatchDefinitionBuilder(this);
            saved.Load(spec.SavedResultsScenario);
            saved.InitOrRefresh();
            var engine = new MatchEngine(this, spec.ResultsFilesPath);
            if (!engine.LoadResults(saved))
            {
                engine.Dispose();
                return;
            }
            SavedResultsMatchDefinitionBuilder = saved;
            _resultsRecordCounts = spec.ResultsRecordCounts?.ToArray();
            MatchEngine = engine;
        }
    }
}
