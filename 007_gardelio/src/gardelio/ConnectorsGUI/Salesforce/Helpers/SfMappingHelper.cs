using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardelio.ConnectorsGUI.Salesforce.Helpers
{
    /// <summary>
    /// The mapping of an export's columns to the fields of a Salesforce object: a table of two
    /// columns, the export's column and the field it goes to (empty: not exported).
    /// </summary>
    public class SfMappingHelper
    {
        public const string ColumnColumn = "Column";
        public const string FieldColumn = "Salesforce field";
        private const string IdField = "Id";

        /// <summary>The mapping, as the grid of SfMappingForm shows and edits it.</summary>
        public DataTable MappingTable { get; private set; }

        /// <summary>The fields of the object to map to.</summary>
        public IEnumerable<string> SfTableColumns { get; set; } = Enumerable.Empty<string>();

        /// <summary>Each mapped column with its field.</summary>
        public Dictionary<string, string> MappingDictionary
        {
            get
            {
                var mapping = new Dictionary<string, string>();
                if (MappingTable == null)
                    return mapping;
                foreach (DataRow row in MappingTable.Rows)
                {
                    var sfField = row[FieldColumn] as string;
                    if (!string.IsNullOrEmpty(sfField))
                        mapping[(string)row[ColumnColumn]] = sfField;
                }
                return mapping;
            }
        }

        /// <summary>A row for each column, none mapped yet.</summary>
        public void GenerateInitialMappingTable(IEnumerable<string> currentFieldNames)
        {
            var table = new DataTable("Mapping");
            table.Columns.Add(ColumnColumn, typeof(string));
            table.Columns.Add(FieldColumn, typeof(string));
            foreach (var name in currentFieldNames)
                table.Rows.Add(name, string.Empty);
            MappingTable = table;
        }

        /// <summary>
        /// Maps each column not mapped yet to the field of the same name, letters and digits
        /// compared without case ("first_name" to "FirstName", "Region" to "Region__c"), unless
        /// that field is mapped already.
        /// </summary>
        public void SuggestMapping()
        {
            if (MappingTable == null)
                return;
            var taken = new HashSet<string>(MappingDictionary.Values, StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in MappingTable.Rows)
            {
                if (!string.IsNullOrEmpty(row[FieldColumn] as string))
                    continue;
                var key = Key((string)row[ColumnColumn]);
                var field = SfTableColumns.FirstOrDefault(f => !taken.Contains(f) && (Key(f) == key || f.EndsWith("__c", StringComparison.OrdinalIgnoreCase) && Key(f.Substring(0, f.Length - 3)) == key));
                if (field == null)
                    continue;
                row[FieldColumn] = field;
                taken.Add(field);
            }
        }

        /// <summary>
        /// Throws InvalidOperationException, telling why, when the mapping cannot be exported: no
        /// column is mapped, a column is mapped to a field the object lacks, two columns to one
        /// field, or (for an update) no column to the Id that names the records.
        /// </summary>
        public void ValidateMapping(SfExportType exportType)
        {
            var mapping = MappingDictionary;
            if (mapping.Count == 0)
                throw new InvalidOperationException("No column is mapped to a Salesforce field.");
            var unknown = mapping.FirstOrDefault(m => !SfTableColumns.Contains(m.Value));
            if (unknown.Key != null)
                throw new InvalidOperationException("The column '" + unknown.Key + "' is mapped to '" + unknown.Value + "', which the object does not have.");
            var twice = mapping.GroupBy(m => m.Value, StringComparer.OrdinalIgnoreCase).FirstOrDefault(g => g.Count() > 1);
            if (twice != null)
                throw new InvalidOperationException("The field '" + twice.Key + "' is mapped from more than one column: " + string.Join(", ", twice.Select(m => m.Key)) + ".");
            if (exportType == SfExportType.Update && !mapping.Values.Contains(IdField))
                throw new InvalidOperationException("An update needs a column mapped to the field Id.");
        }

        private static string Key(string name)
        {
            return new string(name.Where(char.IsLetterOrDigit).Select(char.ToUpperInvariant).ToArray());
        }
    }
}
