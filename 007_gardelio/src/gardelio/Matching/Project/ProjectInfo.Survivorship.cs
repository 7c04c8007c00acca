using gardelio.Engine;
using VelviNex.Api.Specifications.Helpers;
using VelviNex.Project.Descriptors;

namespace gardelio.Matching.Project
{
    public partial class ProjectInfo
    {
        /// <summary>The overwrite rules of the current results; null when there are none.</summary>
        public ResultsOverwritter ResultsOverwriter { get; set; }

        /// <summary>The master record rules of the current results; null when there are none.</summary>
        public ResultsOverwritter MasterRecordDeterminant { get; set; }

        /// <summary>Puts the survivorship rules of the current results into the project file.</summary>
        private void WriteSurvivorship(ProjectSpec spec)
        {
            spec.MasterRecordDeterminant = SpecificationHelper.BuildOverwriteRulesSpec(MasterRecordDeterminant?.OverwriteFieldRulesList);
            spec.MergeSettings = SpecificationHelper.BuildOverwriteRulesSpec(ResultsOverwriter?.OverwriteFieldRulesList);
        }

        /// <summary>Makes the survivorship rules of the results opened with the project, as its file saved them.</summary>
        private void LoadSurvivorship(ProjectSpec spec)
        {
            ResultsOverwriter = null;
            MasterRecordDeterminant = null;
            var groupsTable = MatchEngine?.FinalScoresGroupsTable;
            if (groupsTable == null)
                return;
            MasterRecordDeterminant = ResultOverwritterHelper.CreateOverwritter(this, groupsTable);
            MasterRecordDeterminant.OverwriteFieldRulesList = SpecificationHelper.BuildOverwriteRulesList(spec.MasterRecordDeterminant, groupsTable);
            ResultsOverwriter = ResultOverwritterHelper.CreateOverwritter(this, groupsTable);
            ResultsOverwriter.OverwriteFieldRulesList = SpecificationHelper.BuildOverwriteRulesList(spec.MergeSettings, groupsTable);
        }
    }
}
