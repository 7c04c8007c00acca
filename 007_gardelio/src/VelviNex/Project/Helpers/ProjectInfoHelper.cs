using System.Linq;
using System.Text;
using VelviNex.Project.Descriptors;

namespace VelviNex.Project.Helpers
{
    /// <summary>What a project file holds, told in a few lines.</summary>
    public class ProjectInfoHelper
    {
        private readonly ProjectSpec _spec;

        public ProjectInfoHelper(ProjectSpec spec)
        {
            _spec = spec;
        }

        /// <summary>The description, then each data source with its kind and table, then the number of match definitions.</summary>
        public string GetProjectDescription()
        {
            var text = new StringBuilder();
            if (!string.IsNullOrEmpty(_spec.Description))
                text.AppendLine(_spec.Description).AppendLine();
            var sources = _spec.DataSource?.DataSources ?? new System.Collections.Generic.List<DataSourceSpec>();
            text.AppendLine("Data sources: " + sources.Count);
            foreach (var source in sources)
                text.AppendLine("  " + source.Name + " (" + source.Configuration?.DataSourceTypeDescription + ": " + source.Configuration?.TableName + ")");
            var definitions = _spec.MatchDefinition?.Definitions?.Definitions?.Count() ?? 0;
            text.AppendLine("Match definitions: " + definitions);
            return text.ToString();
        }
    }
}
