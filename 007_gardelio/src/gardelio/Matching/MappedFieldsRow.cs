using System;
using System.Collections.Generic;
using System.Linq;

namespace gardelio.Matching
{
    /// <summary>
    /// A row of the field mapping: the field each table gives to one output column (none for a
    /// table that is not mapped), and whether the column goes into the results.
    /// </summary>
    public class MappedFieldsRow
    {
        private readonly Dictionary<string, FieldMapInfo> _fields = new Dictionary<string, FieldMapInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly AvailableFields _owner;

        internal MappedFieldsRow(AvailableFields owner)
        {
            _owner = owner;
        }

        /// <summary>The field of the table in this row; null when the table is not mapped here.</summary>
        public FieldMapInfo this[string tableName]
        {
            get => tableName != null && _fields.TryGetValue(tableName, out var field) ? field : null;
            set
            {
                if (value == null)
                    _fields.Remove(tableName);
                else
                    _fields[tableName] = new FieldMapInfo(tableName, value.FieldName);
            }
        }

        /// <summary>Whether the row's column goes into the results.</summary>
        public bool Include { get; set; } = true;

        /// <summary>The field of the first table (in the tables' order) mapped in this row; null for an empty row.</summary>
        public FieldMapInfo FirstNotEmptyFieldMapInfo
        {
            get
            {
                for (var i = 0; i < _owner.TableCount; i++)
                {
                    var fieldMapInfo = this[_owner.GetTableName(i)];
                    if (fieldMapInfo != null)
                        return fieldMapInfo;
                }
                return null;
            }
        }

        /// <summary>The name of the row's output column: its first field's name.</summary>
        public string Name => FirstNotEmptyFieldMapInfo?.FieldName;

        public bool IsEmpty => _fields.Count == 0;

        internal IEnumerable<FieldMapInfo> Fields => _fields.Values;

        internal void RenameTable(string oldName, string newName)
        {
            if (!_fields.TryGetValue(oldName, out var field))
                return;
            _fields.Remove(oldName);
            field.TableName = newName;
            _fields[newName] = field;
        }

        internal void RemoveTablesNotIn(ICollection<string> tableNames)
        {
            foreach (var name in _fields.Keys.Where(k => !tableNames.Contains(k)).ToList())
                _fields.Remove(name);
        }
    }
}
