using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>
    /// What the statistics need to know of a match result table (the groups table or the pairs
    /// view): the table, its kind and where its source, definitions and scores are.
    /// </summary>
    public class ResultTableTags
    {
        public ResultTableTags(IContainer2CoordsMapperWithTag table, MatchingResultsStats.Kind kind, int definitionCount, IList<int> recordCounts)
        {
            Table = table;
            Kind = kind;
            RecordCounts = recordCounts.ToArray();
            var names = Enumerable.Range(0, table.ColumnCount).Select(table.GetColumnName).ToList();
            DataSourceColumn = names.IndexOf(MatchEngine.DataSourceFieldName);
            DefinitionsColumn = names.IndexOf(MatchEngine.DefinitionsFieldName);
            TotalScoreColumn = names.IndexOf(MatchEngine.TotalScoreFieldName);
            // The definitions the table has scores of (the scenario may have changed since).
            DefinitionScoreColumns = Enumerable.Range(1, definitionCount).Select(n => names.IndexOf("Score " + n.ToString(CultureInfo.InvariantCulture)))
                .TakeWhile(c => c >= 0).ToArray();
        }

        public IContainer2CoordsMapperWithTag Table { get; }

        public MatchingResultsStats.Kind Kind { get; }

        /// <summary>The number of records of each source, in the project's order.</summary>
        public int[] RecordCounts { get; }

        public int DataSourceColumn { get; }

        /// <summary>The column listing the definitions a row passed ("1,3").</summary>
        public int DefinitionsColumn { get; }

        public int TotalScoreColumn { get; }

        /// <summary>The total score column of each definition.</summary>
        public int[] DefinitionScoreColumns { get; }

        /// <summary>Whether the row passed the definition (index from 0).</summary>
        public bool Passed(int row, int definitionIndex)
        {
            var text = Convert.ToString(Table.GetData(row, DefinitionsColumn), CultureInfo.InvariantCulture) ?? string.Empty;
            return text.Split(',').Contains((definitionIndex + 1).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The row's score under the definition; its total score for -1.</summary>
        public double Score(int row, int definitionIndex)
        {
            var value = Table.GetData(row, definitionIndex < 0 ? TotalScoreColumn : DefinitionScoreColumns[definitionIndex]);
            return value is double d ? d : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public int Source(int row) => Convert.ToInt32(Table.GetData(row, DataSourceColumn), CultureInfo.InvariantCulture);
    }
}
