using System.IO;
using System.Linq;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Descriptors.MatchDefinition;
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

        /// <summary>
        /// Whether the results were made from the sources' data as it is: set after a run, cleared
        /// when the results are cleared; kept in the project file with the results.
        /// </summary>
        public bool AreTheInputDataAndMatchResultConsistent { get; set; }

        /// <summary>The folder of the project's match results.</summary>
        public string ResultsPath => Path.Combine(DataPath ?? Data.OnDriveTable.CommonPath, "results");

        /// <summary>
        /// A new engine for the scenario as it is; it becomes the project's engine (the previous
        /// one is closed: its result files are made again).
        /// </summary>
        public MatchEngine CreateMatchEngine()
        {
            MatchEngine?.Dispose();
            MatchDefinitionBuilder.InitOrRefresh();
            MatchEngine = new MatchEngine(this, ResultsPath);
            return MatchEngine;
        }

        /// <summary>After a run: its scenario is kept as the results' scenario, and the project counts as changed.</summary>
        public void DoAfterMatch()
        {
            SavedResultsMatchDefinitionBuilder = MatchDefinitionBuilder.Copy();
            AreTheInputDataAndMatchResultConsistent = true;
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
            spec.MatchDefinition = projectInfo.MatchDefinitionBuilder.ToSpec();
            spec.MatchingDataSourcePairs = projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.ToSpec();
            ProjectSpecHelper.Write(spec, fileName);
        }

        /// <summary>Puts the scenario and the saved results (their tables flushed) into the project file.</summary>
        private void WriteMatching(ProjectSpec spec)
        {
            spec.MatchDefinition = MatchDefinitionBuilder.ToSpec();
            spec.MatchingDataSourcePairs = MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.ToSpec();
            MatchEngine?.Flush();
            if (MatchEngine?.FinalScoresGroupsTable == null || SavedResultsMatchDefinitionBuilder == null)
                return;
            spec.MatchResults = new MatchResultsSpec
            {
                MatchDefinition = SavedResultsMatchDefinitionBuilder.ToSpec(),
                MatchingDataSourcePairs = SavedResultsMatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.ToSpec(),
                ResultsFilesPath = ResultsPath,
                InputDataConsistent = AreTheInputDataAndMatchResultConsistent
            };
        }

        /// <summary>Takes the scenario of a project file and, with loadResults, opens its saved results.</summary>
        private void LoadMatching(ProjectSpec spec, bool loadResults)
        {
            _matchDefinitionBuilder = new MatchDefinitionBuilder(this);
            _matchDefinitionBuilder.Load(spec.MatchDefinition, spec.MatchingDataSourcePairs);
            _matchDefinitionBuilder.InitOrRefresh();
            SavedResultsMatchDefinitionBuilder = null;
            AreTheInputDataAndMatchResultConsistent = false;
            MatchEngine?.Dispose();
            MatchEngine = null;
            var results = spec.MatchResults;
            if (!loadResults || results?.MatchDefinition == null || string.IsNullOrEmpty(results.ResultsFilesPath))
                return;
            var saved = new MatchDefinitionBuilder(this);
            saved.Load(results.MatchDefinition, results.MatchingDataSourcePairs);
            saved.InitOrRefresh();
            var engine = new MatchEngine(this, results.ResultsFilesPath);
            if (!engine.LoadResults(saved))
            {
                engine.Dispose();
                return;
            }
            SavedResultsMatchDefinitionBuilder = saved;
            AreTheInputDataAndMatchResultConsistent = results.InputDataConsistent;
            MatchEngine = engine;
        }
    }
}
