using System.Collections.Generic;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;

namespace gardelio.Engine
{
    /// <summary>Makes the survivorship rules of a project's match result.</summary>
    public static class ResultOverwritterHelper
    {
        /// <summary>
        /// A rule for each data field of the groups table (the columns after its system and score
        /// columns, which carry a tag), in the table's order, with no operation; the project counts
        /// as unsaved when a rule changes.
        /// </summary>
        public static ResultsOverwritter CreateOverwritter(ProjectInfo projectInfo, ITable2CoordsMapper groupsTable)
        {
            return new ResultsOverwritter(groupsTable, DataFieldNames(groupsTable)) { OnRulesChanged = () => projectInfo.IsSaved = false };
        }

        /// <summary>The data fields of a groups table: the columns after the last one with a tag.</summary>
        public static List<string> DataFieldNames(ITable2CoordsMapper groupsTable)
        {
            var lastTagged = -1;
            for (var i = 0; i < groupsTable.ColumnCount; i++)
                if (groupsTable.GetTag(i) != null)
                    lastTagged = i;
            var names = new List<string>();
            for (var i = lastTagged + 1; i < groupsTable.ColumnCount; i++)
                names.Add(groupsTable.GetColumnName(i));
            return names;
        }
    }
}
