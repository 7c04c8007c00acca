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
    /// The records: with a JSON path configured (Newtonsoft's JSONPath, e.g. <c>$.data.items</c>
    /// or <c>$.data.items[*]</c>), the array the path selects, or the tokens it selects when it
    /// selects several or one that is not an array. Without one, the file's array when the file
    /// holds an array; otherwise the first property, depth first in file order, whose value is an
    /// array holding an object; otherwise the file's object as the only record. An item that is
    /// not an object is skipped and noted in ErrorLog.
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
    /// FileName is the file's path or a file: URI. The file is read into memory whole by
    /// ReadTable. ConfigurationString holds the path as <c>jsonPath=…</c>, escaped as in Text's
    /// ConfigurationString; empty means no path.
    /// </para>
    /// </summary>
    public class JsonCompatibilityReader : FileReader
    {
        private const string JsonPathKey = "jsonPath";

        private string _jsonPath = string.Empty;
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

        /// <summary>The local path FileName names: the path of a file: URI, or FileName itself.</summary>
        protected override string LocalPath
        {
            get
            {
                if (!string.IsNullOrEmpty(FileName) && FileName.StartsWith("file:", StringComparison.OrdinalIgnoreCase)
                                                    && Uri.TryCreate(FileName, UriKind.Absolute, out var uri))
                    return uri.LocalPath;
                return FileName;
            }
        }

        #endregion

        #region Configuration

        /// <summary>The JSON path as ConfigurationString holds it (see the class comment).</summary>
        protected override string GetConfigurationString()
        {
            return Text.FormatConfigurationString(new Dictionary<string, string>
            {
                [JsonPathKey] = _jsonPath
            });
        }

        /// <summary>Takes the JSON path a ConfigurationString holds; one without the path key leaves the path as it is.</summary>
        protected override void SetConfigurationString(string configurationString)
        {
            if (Text.ParseConfigurationString(configurationString).TryGetValue(JsonPathKey, out var jsonPath))
                _jsonPath = jsonPath.Trim();
        }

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
        /// FileNotFoundException when the file is missing, JsonException when it is not JSON or
        /// the path is not a valid JSON path, and ArgumentException when the path selects nothing.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            if (configuration != null)
                SetConfiguration(configuration);
            Disconnect();
            _errorLog.Clear();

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
                var field = new Field
                {
                    Ordinal = i,
                    Type = ColumnType(values),
                    MaxLength = values.Count == 0 ? 0 : values.Max(v => TokenText(v).Length)
                };
                field.SetName(_properties[i]);
                _fields.Add(field);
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
        /// The items that may be records: what the JSON path selects (an array's items when it
        /// selects one array), or, without a path, the file's array, the first array holding an
        /// object, or the file itself (see the class comment).
        /// </summary>
        private IEnumerable<JToken> Items(JToken root)
        {
            if (_jsonPath.Length > 0)
            {
                var selected = root.SelectTokens(_jsonPath).ToList();
                if (selected.Count == 0)
                    throw new ArgumentException("The JSON path '" + _jsonPath + "' selects nothing in the file '" + FileName + "'.");
                return selected.Count == 1 && selected[0] is JArray array ? array : (IEnumerable<JToken>)selected;
            }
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
            var path = LocalPath;
            if (!File.Exists(path))
                throw new FileNotFoundException("The file '" + FileName + "' was not found.", path);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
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
