using System;
using System.Linq;
using gardelio.Matching;

namespace gardelio.Engine.DefinitionBuilderValidation
{
    /// <summary>Checks a match scenario against the data before a run.</summary>
    public class DefinitionBuilderChecker
    {
        private readonly MatchDefinitionBuilder _builder;

        public DefinitionBuilderChecker(MatchDefinitionBuilder builder)
        {
            _builder = builder;
        }

        /// <summary>
        /// Whether the results would be empty whatever the data's likeness: an included
        /// criterion compares a field that is empty in every record of its table (no pair can
        /// pass it, as no empty-value rule applies to both sides at once without values to match).
        /// </summary>
        public bool MatchResultsAreEmptyBeforehand()
        {
            foreach (var criteria in _builder.AllCriteria.Where(c => c.Include && !c.PermissiveBothEmpty && !c.PermissiveFirstEmpty && !c.Permissive5MatchingTwoFieldsNonEmpty))
            {
                foreach (var fields in _builder.AvailableFields.Tables)
                {
                    var fieldName = criteria.GetMappedFieldName(fields.TableName, out var isMapped);
                    var column = isMapped ? fields.IndexOf(fieldName) : -1;
                    if (column < 0 || fields.Table.RecordCount == 0)
                        continue;
                    var table = fields.Table;
                    if (Enumerable.Range(0, table.RecordCount).All(r => string.IsNullOrWhiteSpace(Convert.ToString(table.GetData(r, column) is DBNull ? null : table.GetData(r, column)))))
                        return true;
                }
            }
            return false;
        }
    }
}
