using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using gardelio.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A JSON file read as one table: the records are the objects of an array, their properties
    /// the columns. It only reads: the export members throw NotSupportedException.
    /// <para>
    /// The records: the file's array when the file holds an array; otherwise the first property,
    /// depth first in file order, whose value is an array holding an object; otherwise the file's
    /// object as the only record. An item that is not an object is skipped and noted in ErrorLog.
    /// </para>
    /// <para>
    /// Columns, in the order the properties first appear over all records. A column whose
    /// values (null aside) are all booleans is a bool column, all whole numbers within the range
    /// of a long a long column, all numbers a decimal column; any other is a string column,
    /// where strings are read as they are and other values (nested objects and arrays too) as
    /// their JSON text. Strings that look like dates stay strings. Null and a missing property
    /// give DBNull.
    /// </para>
    /// <para>
    /// The file is read into memory whole by ReadTable. ConfigurationString is empty: the file is
    /// all it needs.
    /// </para>
    /// </summary>
    public class JsonCompatibilityReader : FileReader
    {
        private readonly List<string> _properties = new List<string>();
        private readonly List<Type> _types = new List<Type>();
        private List<JObject> _records;
        private int _recordIndex;
        private JObject _current;

        public JsonCompatibilityReader()
        {
        }

        #region Properties

        public override string TypeIdentification => nameof(SourceDb.JSON);

        protected override string Description => "A JSON file";

        #endregion

        #region Connection

        /// <summary>Lets the records read go. Safe to call when nothing is open.</summary>
        public override void Disconnect()
        {
            _records = null;
            _current = null;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Applies the configuration (unless it is null), reads the file, picks the records (see
        /// the class comment) and opens them for Read. The columns are found over all records,
        /// each with its type and as long as its longest value as text. With resetFields false
        /// the configuration's columns settings (alias, inclusion) are applied to them. Throws
        /// FileNotFoundException when the file is missing and JsonException when it is not JSON.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);

            var records = new List<JObject>();
            var items = Items(Load()).ToList();
            for (var i = 0; i < items.Count; i++)
            {
                if (items[i] is JObject record)
                    records.Add(record);
                else
                    _errorLog.AppendLine(string.Format("Item {0} ({1}) is not an object; it is skipped.", i + 1, items[i].Path));
            }

            _properties.Clear();
            foreach (var property in records.SelectMany(r => r.Properties()))
            {
                if (!_properties.Contains(property.Name))
                    _properties.Add(property.Name);
            }

            _fields.Clear();
            _types.Clear();
            for (var i = 0; i < _properties.Count; i++)
            {
                var values = records.Select(r => r[_properties[i]]).Where(v => v != null && v.Type != JTokenType.Null).ToList();
                var field = AddField(_properties[i], ColumnType(values), values.Count == 0 ? 0 : values.Max(v => TokenText(v).Length));
                _types.Add(field.Type);
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);

            _records = records;
            _recordIndex = -1;
        }

        /// <summary>Moves to the next record; false at the end, or when ReadTable has not opened the file.</summary>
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

        /// <summary>The property of the current record as its column's type (see the class comment); DBNull for null or a missing property.</summary>
        public override object Value(int ordinal)
        {
            var token = _current[_properties[ordinal]];
            if (token == null || token.Type == JTokenType.Null)
                return DBNull.Value;
            var type = _types[ordinal];
            if (type == typeof(bool))
                return token.Value<bool>();
            if (type == typeof(long))
                return token.Value<long>();
            if (type == typeof(decimal))
                return token.Value<decimal>();
            return TokenText(token);
        }

        /// <summary>
        /// The items that may be records: the file's array, the first array holding an object, or
        /// the file itself (see the class comment).
        /// </summary>
        private static IEnumerable<JToken> Items(JToken root)
        {
            if (root is JArray rootArray)
                return rootArray;
            var first = (root as JContainer)?.Descendants().OfType<JArray>().FirstOrDefault(a => a.Children().OfType<JObject>().Any());
            return first ?? (IEnumerable<JToken>)new[] { root };
        }

        /// <summary>The type of a column with these non-null values (see the class comment).</summary>
        private static Type ColumnType(List<JToken> values)
        {
            if (values.Count == 0)
                return typeof(string);
            if (values.All(v => v.Type == JTokenType.Boolean))
                return typeof(bool);
            if (values.All(v => v.Type == JTokenType.Integer && ((JValue)v).Value is long))
                return typeof(long);
            if (values.All(v => v.Type == JTokenType.Float || (v.Type == JTokenType.Integer && ((JValue)v).Value is long)))
                return typeof(decimal);
            return typeof(string);
        }

        /// <summary>A string as it is; any other value as its JSON text.</summary>
        private static string TokenText(JToken token)
        {
            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        /// <summary>
        /// Reads the file into memory: dates are left as strings and non-whole numbers read as
        /// decimals. Throws FileNotFoundException when it is missing.
        /// </summary>
        private JToken Load()
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", FileName);
            using (var stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8, true)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
                return JToken.Load(reader);
            }
        }

        #endregion
    }
}
