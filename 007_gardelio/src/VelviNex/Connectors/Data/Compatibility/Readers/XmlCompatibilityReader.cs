using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using gardelio.Data;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// An XML file read as a table: the records are the elements of one name (the table), and
    /// their attributes and child elements are the columns. It only reads: the export members
    /// throw NotSupportedException.
    /// <para>
    /// Tables: every element name, the document element's aside, that has attributes or child
    /// elements somewhere in the file, in the order the names first appear; the document
    /// element's own name when no other element qualifies. With no TableName configured, the
    /// table is the one with the most elements (the first of them on a tie). Names are compared
    /// by their local part, without namespace or prefix, and so are column names.
    /// </para>
    /// <para>
    /// Columns, in the order they first appear over all the table's elements: each attribute
    /// (namespace declarations aside), each child element, and, for elements that hold text of
    /// their own beside any children, a column named after the table for that text (trimmed). A
    /// name taken already gets _2, _3, … at its end. Values are strings: an attribute's value, a
    /// child's text, or, for a child with elements of its own, its content as XML text (each
    /// element with the namespace declaration it needs). A
    /// missing attribute or child gives DBNull. When a child occurs several times in one record
    /// only the first is read, and that is noted in ErrorLog.
    /// </para>
    /// <para>
    /// The file is read into memory whole by ReadTable and GetTables; a DTD is ignored.
    /// ConfigurationString is empty: the file and the table (TableName) are all it needs.
    /// </para>
    /// </summary>
    public class XmlCompatibilityReader : FileReader
    {
        private readonly List<ColumnSource> _columns = new List<ColumnSource>();
        private List<XElement> _records;
        private int _recordIndex;
        private XElement _current;

        public XmlCompatibilityReader()
        {
        }

        #region Properties

        public override string TypeIdentification => nameof(SourceDb.XML);

        /// <summary>The configured table (the record element's name), as it is.</summary>
        protected override string TableName => _tableName;

        protected override string Description => "An XML file";

        #endregion

        #region Connection

        /// <summary>Lets the records read go. Safe to call when nothing is open.</summary>
        public override void Disconnect()
        {
            _records = null;
            _current = null;
        }

        /// <summary>
        /// The tables the file holds (see the class comment), as rows with an empty SchemaName and
        /// the element name as TableName; one row when there is only one. Throws
        /// FileNotFoundException when the file is missing and XmlException when it is not XML.
        /// </summary>
        public override DataTable GetTables()
        {
            var tables = new DataTable("Tables");
            tables.Columns.Add(TableListColumns.Schema, typeof(string));
            tables.Columns.Add(TableListColumns.Name, typeof(string));
            foreach (var name in Candidates(Load()).Select(c => c.Key))
                tables.Rows.Add(string.Empty, name);
            return tables;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null), reads the file, and opens the table
        /// named TableName for Read, or the table with the most elements when no name is set
        /// (TableName then becomes its name). The columns are found over all its elements (see
        /// the class comment), each as long as its longest value. With resetFields false the
        /// configuration's columns settings (alias, inclusion) are applied to them. Throws
        /// FileNotFoundException when the file is missing, XmlException when it is not XML, and
        /// ArgumentException when it has no element of that name.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);

            var document = Load();
            if (string.IsNullOrEmpty(_tableName))
            {
                var candidates = Candidates(document);
                _tableName = candidates.OrderByDescending(c => c.Value).First().Key;
            }
            var records = document.Root.DescendantsAndSelf().Where(e => e.Name.LocalName == _tableName).ToList();
            if (records.Count == 0)
                throw new ArgumentException("The file '" + FileName + "' has no element named '" + _tableName + "'.");

            _columns.Clear();
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var record in records)
            {
                foreach (var attribute in record.Attributes().Where(a => !a.IsNamespaceDeclaration))
                    AddColumn(ColumnKind.Attribute, attribute.Name.LocalName, names);
                foreach (var child in record.Elements())
                    AddColumn(ColumnKind.Element, child.Name.LocalName, names);
                if (OwnText(record) != null)
                    AddColumn(ColumnKind.OwnText, _tableName, names);
            }

            _fields.Clear();
            foreach (var column in _columns)
                AddField(column.Name, typeof(string));
            for (var r = 0; r < records.Count; r++)
            {
                foreach (var repeated in records[r].Elements().GroupBy(e => e.Name.LocalName).Where(g => g.Count() > 1))
                    _errorLog.AppendLine(string.Format("Record {0}: the element '{1}' occurs {2} times; only the first is read.",
                        r + 1, repeated.Key, repeated.Count()));
                for (var i = 0; i < _columns.Count; i++)
                {
                    if (ColumnValue(records[r], _columns[i]) is string text)
                        _fields[i].MaxLength = Math.Max(_fields[i].MaxLength, text.Length);
                }
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);

            _records = records;
            _recordIndex = -1;
        }

        /// <summary>Moves to the next record; false at the end, or when ReadTable has not opened a table.</summary>
        public override bool Read()
        {
            if (_records == null || _recordIndex + 1 >= _records.Count)
            {
                _current = null;
                return false;
            }
            _current = _records[++_recordIndex];
            return true;
        }

        /// <summary>The value of the current record at that column as a string; DBNull when the record lacks it.</summary>
        public override object Value(int ordinal)
        {
            return ColumnValue(_current, _columns[ordinal]);
        }

        private void AddColumn(ColumnKind kind, string sourceName, HashSet<string> names)
        {
            if (_columns.Any(c => c.Kind == kind && c.SourceName == sourceName))
                return;
            var name = sourceName;
            for (var n = 2; names.Contains(name); n++)
                name = sourceName + "_" + n;
            names.Add(name);
            _columns.Add(new ColumnSource { Kind = kind, SourceName = sourceName, Name = name });
        }

        private static object ColumnValue(XElement record, ColumnSource column)
        {
            switch (column.Kind)
            {
                case ColumnKind.Attribute:
                    var attribute = record.Attributes().FirstOrDefault(a => !a.IsNamespaceDeclaration && a.Name.LocalName == column.SourceName);
                    return attribute != null ? (object)attribute.Value : DBNull.Value;
                case ColumnKind.Element:
                    var child = record.Elements().FirstOrDefault(e => e.Name.LocalName == column.SourceName);
                    if (child == null)
                        return DBNull.Value;
                    return child.HasElements
                        ? string.Concat(child.Nodes().Select(n => n.ToString(SaveOptions.DisableFormatting))).Trim()
                        : child.Value;
                default:
                    return (object)OwnText(record) ?? DBNull.Value;
            }
        }

        /// <summary>The text an element holds itself, outside its child elements, trimmed; null when it holds none.</summary>
        private static string OwnText(XElement element)
        {
            var text = string.Concat(element.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
            return text.Length > 0 ? text : null;
        }

        /// <summary>
        /// The tables of the document (see the class comment) with the number of elements of
        /// each, in the order the names first appear.
        /// </summary>
        private static List<KeyValuePair<string, int>> Candidates(XDocument document)
        {
            var counts = new Dictionary<string, int>();
            var order = new List<string>();
            foreach (var element in document.Root.Descendants().Where(e => e.HasElements || e.Attributes().Any(a => !a.IsNamespaceDeclaration)))
            {
                var name = element.Name.LocalName;
                if (!counts.ContainsKey(name))
                {
                    counts[name] = 0;
                    order.Add(name);
                }
                counts[name]++;
            }
            if (order.Count == 0)
                return new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>(document.Root.Name.LocalName, 1) };
            return order.Select(name => new KeyValuePair<string, int>(name, counts[name])).ToList();
        }

        /// <summary>Reads the file into memory; a DTD is ignored. Throws FileNotFoundException when it is missing.</summary>
        private XDocument Load()
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
            using (var stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = XmlReader.Create(stream, settings))
            {
                return XDocument.Load(reader);
            }
        }

        #endregion

        private enum ColumnKind
        {
            Attribute,
            Element,
            OwnText
        }

        /// <summary>Where a column's values come from in a record, and the column's name.</summary>
        private sealed class ColumnSource
        {
            public ColumnKind Kind;
            public string SourceName;
            public string Name;
        }
    }
}
