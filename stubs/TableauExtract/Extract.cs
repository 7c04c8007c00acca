// Stand-in for the Tableau extract library (a native SDK that no registry serves): an extract file (.tde) holding
// named tables of typed columns, which can be written and read again. It keeps the extract in a plain text format
// of its own (see Extract), not in Tableau's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace TableauExtract
{
    /// <summary>
    /// An extract file: opened when it exists, else begun empty; written back by Close (or Dispose)
    /// when a table was added or a row inserted. The file is text (UTF-8): a first line
    /// "TDE-STANDIN 1", then for each table a line "TABLE name", a line "COLUMN type name" for each
    /// column and a line "ROWS count" followed by one line a row, its values separated by tabs
    /// (\N for a null; \t, \n, \r and \\ inside a text; dates as ISO 8601, numbers invariant).
    /// </summary>
    public sealed class Extract : IDisposable
    {
        private const string Header = "TDE-STANDIN 1";
        private readonly List<Table> _tables = new List<Table>();
        private bool _closed;

        public Extract(string path)
        {
            Path = path;
            if (File.Exists(path))
                Read();
        }

        public string Path { get; }

        internal bool Changed { get; set; }

        public IEnumerable<string> TableNames => _tables.Select(t => t.Name);

        public bool HasTable(string name)
        {
            return _tables.Any(t => t.Name == name);
        }

        /// <summary>The table of that name; throws when the extract has none.</summary>
        public Table OpenTable(string name)
        {
            return _tables.FirstOrDefault(t => t.Name == name)
                   ?? throw new InvalidOperationException("The extract '" + Path + "' has no table '" + name + "'.");
        }

        /// <summary>Adds an empty table with the definition's columns; throws when the name is taken or there are no columns.</summary>
        public Table AddTable(string name, TableDefinition definition)
        {
            if (HasTable(name))
                throw new InvalidOperationException("The extract '" + Path + "' has a table '" + name + "' already.");
            if (definition.ColumnCount == 0)
                throw new InvalidOperationException("A table needs at least one column.");
            var table = new Table(this, name, definition);
            _tables.Add(table);
            Changed = true;
            return table;
        }

        /// <summary>Writes the extract when it changed. Later calls do nothing.</summary>
        public void Close()
        {
            if (_closed)
                return;
            _closed = true;
            if (Changed)
                Write();
        }

        public void Dispose()
        {
            Close();
        }

        private void Write()
        {
            var text = new StringBuilder();
            text.Append(Header).Append('\n');
            foreach (var table in _tables)
            {
                text.Append("TABLE ").Append(table.Name).Append('\n');
                for (var i = 0; i < table.Definition.ColumnCount; i++)
                    text.Append("COLUMN ").Append(table.Definition.GetColumnType(i)).Append(' ').Append(table.Definition.GetColumnName(i)).Append('\n');
                text.Append("ROWS ").Append(table.Rows.Count.ToString(CultureInfo.InvariantCulture)).Append('\n');
                foreach (var row in table.Rows)
                    text.Append(string.Join("\t", row.Select(Format))).Append('\n');
            }
            File.WriteAllText(Path, text.ToString(), new UTF8Encoding(false));
        }

        private void Read()
        {
            var lines = File.ReadAllText(Path, Encoding.UTF8).Split('\n');
            if (lines[0] != Header)
                throw new InvalidDataException("'" + Path + "' is not an extract.");
            var at = 1;
            while (at < lines.Length && lines[at].StartsWith("TABLE ", StringComparison.Ordinal))
            {
                var name = lines[at++].Substring(6);
                var definition = new TableDefinition();
                while (lines[at].StartsWith("COLUMN ", StringComparison.Ordinal))
                {
                    var parts = lines[at++].Substring(7).Split(new[] { ' ' }, 2);
                    definition.AddColumn(parts[1], (ColumnType)Enum.Parse(typeof(ColumnType), parts[0]));
                }
                if (!lines[at].StartsWith("ROWS ", StringComparison.Ordinal))
                    throw new InvalidDataException("'" + Path + "' is damaged at line " + (at + 1) + ".");
                var count = int.Parse(lines[at++].Substring(5), CultureInfo.InvariantCulture);
                var table = new Table(this, name, definition);
                for (var r = 0; r < count; r++)
                {
                    var cells = lines[at++].Split('\t');
                    table.Rows.Add(cells.Select((cell, i) => Parse(cell, definition.GetColumnType(i))).ToArray());
                }
                _tables.Add(table);
            }
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case null:
                    return "\\N";
                case DateTime date:
                    return date.ToString("o", CultureInfo.InvariantCulture);
                case double number:
                    return number.ToString("R", CultureInfo.InvariantCulture);
                case bool flag:
                    return flag ? "true" : "false";
                case string text:
                    return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static object Parse(string cell, ColumnType type)
        {
            if (cell == "\\N")
                return null;
            switch (type)
            {
                case ColumnType.Integer:
                    return long.Parse(cell, CultureInfo.InvariantCulture);
                case ColumnType.Double:
                    return double.Parse(cell, CultureInfo.InvariantCulture);
                case ColumnType.Boolean:
                    return cell == "true";
                case ColumnType.DateTime:
                    return DateTime.Parse(cell, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                default:
                    var text = new StringBuilder();
                    for (var i = 0; i < cell.Length; i++)
                    {
                        if (cell[i] == '\\' && i + 1 < cell.Length)
                        {
                            var next = cell[++i];
                            text.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
                        }
                        else
                            text.Append(cell[i]);
                    }
                    return text.ToString();
            }
        }
    }

    /// <summary>The kinds of column an extract holds.</summary>
    public enum ColumnType
    {
        Integer,
        Double,
        Boolean,
        DateTime,
        UnicodeString
    }

    /// <summary>The columns of a table: names and types, in order.</summary>
    public sealed class TableDefinition
    {
        private readonly List<KeyValuePair<string, ColumnType>> _columns = new List<KeyValuePair<string, ColumnType>>();

        public int ColumnCount => _columns.Count;

        public void AddColumn(string name, ColumnType type)
        {
            if (string.IsNullOrEmpty(name) || name.Contains('\n'))
                throw new ArgumentException("'" + name + "' is not a valid column name.");
            _columns.Add(new KeyValuePair<string, ColumnType>(name, type));
        }

        public string GetColumnName(int index)
        {
            return _columns[index].Key;
        }

        public ColumnType GetColumnType(int index)
        {
            return _columns[index].Value;
        }
    }

    /// <summary>A table of an extract: its definition and rows.</summary>
    public sealed class Table
    {
        private readonly Extract _extract;

        internal Table(Extract extract, string name, TableDefinition definition)
        {
            _extract = extract;
            Name = name;
            Definition = definition;
        }

        public string Name { get; }

        public TableDefinition Definition { get; }

        internal List<object[]> Rows { get; } = new List<object[]>();

        public int RowCount => Rows.Count;

        /// <summary>The values of a row, in column order (null for a null).</summary>
        public object[] GetRow(int index)
        {
            return (object[])Rows[index].Clone();
        }

        /// <summary>Adds a row: one value a column, each converted to its column's type (null stays null).</summary>
        public void Insert(object[] values)
        {
            if (values.Length != Definition.ColumnCount)
                throw new ArgumentException("The table '" + Name + "' has " + Definition.ColumnCount + " columns, not " + values.Length + ".");
            var row = new object[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                var value = values[i];
                if (value == null || value == DBNull.Value)
                    continue;
                switch (Definition.GetColumnType(i))
                {
                    case ColumnType.Integer: row[i] = Convert.ToInt64(value, CultureInfo.InvariantCulture); break;
                    case ColumnType.Double: row[i] = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                    case ColumnType.Boolean: row[i] = Convert.ToBoolean(value, CultureInfo.InvariantCulture); break;
                    case ColumnType.DateTime: row[i] = Convert.ToDateTime(value, CultureInfo.InvariantCulture); break;
                    default: row[i] = Convert.ToString(value, CultureInfo.InvariantCulture); break;
                }
            }
            Rows.Add(row);
            _extract.Changed = true;
        }
    }
}
