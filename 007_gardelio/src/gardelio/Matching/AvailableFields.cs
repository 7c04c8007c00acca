using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>
    /// The field mapping of a scenario: the tables to match (one per data source, in the
    /// project's order) and the rows that say which field of each table goes into each output
    /// column. As a grid sees it: a column per table holding the row's field name of that table
    /// (empty when not mapped), then the Include column; the first table's column lists its
    /// fields in order and the other tables are mapped onto it. When there are several tables the
    /// last row is kept empty, for mapping fields that the first table does not have.
    /// </summary>
    public class AvailableFields : IContainer2CoordsMapper
    {
        /// <summary>The entry a table's field list offers for "no field of this table".</summary>
        public static readonly string NotMappedFieldText = "(not mapped)";

        public const string IncludeColumnName = "Include";

        private readonly List<AvailableFieldsFromOneTable> _tables = new List<AvailableFieldsFromOneTable>();

        public List<MappedFieldsRow> MappedFieldsRowList { get; } = new List<MappedFieldsRow>();

        public int TableCount => _tables.Count;

        public string GetTableName(int tableIndex) => _tables[tableIndex].TableName;

        /// <summary>The fields of the table of that name; null when the scenario has no such table.</summary>
        public AvailableFieldsFromOneTable this[string tableName] =>
            _tables.FirstOrDefault(t => string.Equals(t.TableName, tableName, StringComparison.OrdinalIgnoreCase));

        /// <summary>The fields of the table at the index; null when there is none.</summary>
        public AvailableFieldsFromOneTable this[int tableIndex] =>
            tableIndex >= 0 && tableIndex < _tables.Count ? _tables[tableIndex] : null;

        public IEnumerable<AvailableFieldsFromOneTable> Tables => _tables;

        internal int IndexOfTable(string tableName) =>
            _tables.FindIndex(t => string.Equals(t.TableName, tableName, StringComparison.OrdinalIgnoreCase));

        internal MappedFieldsRow NewRow() => new MappedFieldsRow(this);

        /// <summary>Adds a table at the end, or takes the new table object of a table already there.</summary>
        internal void AddOrReplaceTable(DataSourceInfo dataSourceInfo)
        {
            var index = IndexOfTable(dataSourceInfo.TransformedValuesTable.Name);
            if (index < 0)
            {
                _tables.Add(new AvailableFieldsFromOneTable(dataSourceInfo));
                return;
            }
            _tables[index].DataSourceInfo = dataSourceInfo;
            _tables[index].Table = dataSourceInfo.TransformedValuesTable;
        }

        /// <summary>
        /// Puts the tables in the given order, dropping the others; the rows keep the fields of
        /// the tables named in keptTableNames (a source whose table is not there yet) and lose
        /// the rest.
        /// </summary>
        internal void SetTableOrder(IList<string> tableNames, ICollection<string> keptTableNames)
        {
            var ordered = tableNames.Select(n => this[n]).Where(t => t != null).ToList();
            _tables.Clear();
            _tables.AddRange(ordered);
            var names = new HashSet<string>(keptTableNames.Concat(tableNames), StringComparer.OrdinalIgnoreCase);
            foreach (var row in MappedFieldsRowList)
                row.RemoveTablesNotIn(names);
        }

        internal void RenameTable(string oldName, string newName)
        {
            var table = this[oldName];
            if (table == null)
                return;
            table.TableName = newName;
            foreach (var row in MappedFieldsRowList)
                row.RenameTable(oldName, newName);
        }

        /// <summary>The row that maps the field of the table; null when it is not mapped.</summary>
        public MappedFieldsRow FindRow(string tableName, string fieldName) =>
            MappedFieldsRowList.FirstOrDefault(r => string.Equals(r[tableName]?.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Keeps the list free of empty rows, except one empty row at the end when there are
        /// several tables.
        /// </summary>
        public void EnsureLastRowIsEmptyIfNeeded()
        {
            MappedFieldsRowList.RemoveAll(r => r.IsEmpty);
            if (TableCount > 1)
                MappedFieldsRowList.Add(NewRow());
        }

        /// <summary>Whether any row maps a field of a table other than the first onto the others.</summary>
        public bool IsAnythingMapped()
        {
            return MappedFieldsRowList.Any(r => Enumerable.Range(1, Math.Max(0, TableCount - 1)).Any(i => r[GetTableName(i)] != null));
        }

        #region IContainer2CoordsMapper

        public int RecordCount => MappedFieldsRowList.Count;

        public int ColumnCount => TableCount + 1;

        public string GetColumnName(int colIndex) => colIndex < TableCount ? GetTableName(colIndex) : IncludeColumnName;

        public object GetData(int rowIndex, int colIndex)
        {
            var row = MappedFieldsRowList[rowIndex];
            if (colIndex < TableCount)
                return row[GetTableName(colIndex)]?.FieldName ?? string.Empty;
            return row.Include;
        }

        /// <summary>
        /// Sets the field of a table in a row, by its name (empty or NotMappedFieldText unmaps
        /// it); a field mapped in another row moves to this one. A name the table does not have
        /// is refused. The Include column takes a yes/no value.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            var row = MappedFieldsRowList[rowIndex];
            if (colIndex >= TableCount)
            {
                row.Include = obj is bool include ? include : Convert.ToBoolean(obj);
                return;
            }
            var tableName = GetTableName(colIndex);
            var fieldName = Convert.ToString(obj);
            if (string.IsNullOrEmpty(fieldName) || fieldName == NotMappedFieldText)
            {
                row[tableName] = null;
                return;
            }
            var table = this[tableName];
            var index = table.IndexOf(fieldName);
            if (index < 0)
                return;
            var field = table[index];
            foreach (var other in MappedFieldsRowList.Where(r => r != row && string.Equals(r[tableName]?.FieldName, field.FieldName, StringComparison.OrdinalIgnoreCase)))
                other[tableName] = null;
            row[tableName] = field;
        }

        #endregion
    }
}
