using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.IO;
using gardelio.Properties;

namespace gardelio.Matching
{
    /// <summary>Checks of a match scenario made without a window (a scheduled run).</summary>
    public static class MatchDefinitionBuilderHelper
    {
        /// <summary>
        /// Whether the scenario can run: a pair of sources chosen; in each definition a field of
        /// every table in each criterion and no criterion without fields; an output column; each
        /// cross-column group used by two criteria or more and in one criteria group only; a temp
        /// folder (made when missing). Otherwise false, and errorMessage tells every reason.
        /// </summary>
        public static bool EnsureIfMatchIsPossible(MatchDefinitionBuilder builder, out string errorMessage)
        {
            var messages = new List<string>();
            if (builder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs.Count <= 0)
                messages.Add(Resources.PreMatchingErrors_NoDataSourceSelected);
            var tableNames = Enumerable.Range(0, builder.AvailableFields.TableCount).Select(builder.AvailableFields.GetTableName).ToList();
            var corrupted = false;
            var empty = false;
            for (var d = 0; d < builder.MultipleMatchDefinitionsManager.Count; d++)
            {
                var visualizator = builder.GetDefinitionVisualizator(d);
                var criteria = visualizator.MatchCriteriaList.InternalMatchCriteriaList;
                corrupted |= tableNames.Any(t => visualizator.GetMappedFieldNames(t).Count != criteria.Count);
                empty |= criteria.Any(c => tableNames.All(t => c.GetMappedFieldName(t, out var isNotEmpty) == null || !isNotEmpty));
                foreach (var crossGroup in criteria.Where(c => c.CrossColumnGroupId > 0).GroupBy(c => c.CrossColumnGroupId))
                {
                    if (crossGroup.Where(c => c.GroupId > 0).Select(c => c.GroupId).Distinct().Count() > 1)
                        messages.Add(string.Format("Cross column ID {0} in definition {1} is shared between different groups.", crossGroup.Key, d + 1));
                    if (crossGroup.Count() < 2)
                        messages.Add(string.Format("Cross column ID {0} in definition {1} is assigned to a single match criterion.", crossGroup.Key, d + 1));
                }
            }
            if (corrupted)
                messages.Add(string.Format(Resources.PreMatchingErrors_CorruptedCriteria, Environment.NewLine));
            if (!builder.AvailableFields.MappedFieldsRowList.Any(r => r.Include && r.FirstNotEmptyFieldMapInfo != null))
                messages.Add(Resources.PreMatchingErrors_NoSelectedOutputColumns);
            if (empty)
                messages.Add(Resources.PreMatchingErrors_EmptyMatchCriteria);
            if (!IOHelper.CreateDirectoryIfNotExist(ApplicationSettings.TempDataPath))
                messages.Add(Resources.TempFolderIsAbsent);
            errorMessage = string.Join(Environment.NewLine, messages);
            return messages.Count == 0;
        }
    }
}
