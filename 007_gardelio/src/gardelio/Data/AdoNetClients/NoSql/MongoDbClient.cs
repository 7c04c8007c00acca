using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MongoDB.Bson;
using MongoDB.Driver;

namespace gardelio.Data.AdoNetClients.NoSql
{
    /// <summary>
    /// A MongoDB database through the MongoDB driver: its collections are the tables. A collection
    /// is read whole: its columns are the top-level fields of its documents, in the order they
    /// first appear; a column whose values (nulls aside) are all of one kind of number, all
    /// true/false or all dates takes that type, any other is text (an object id as its hex text,
    /// a nested document or array as its JSON). An export makes a collection and adds a document a
    /// row. It takes no SQL queries.
    /// </summary>
    public class MongoDbClient : AdoNetClient
    {
        private List<BsonDocument> _documents;
        private int _documentIndex;
        private BsonDocument _current;

        public MongoDbClient()
        {
        }

        public MongoDbClient(MongoDbConnectionStringBuilder connectionStringBuilder)
            : base(connectionStringBuilder)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.MONGODB);

        protected override DbConnection CreateConnection()
        {
            return new MongoDbConnection(ConnectionString);
        }

        /// <summary>Not used: collections need no column types.</summary>
        protected override string ColumnType(Field field)
        {
            return field.Type.Name;
        }

        private IMongoDatabase Database => ((MongoDbConnection)OpenConnection()).MongoDatabase;

        /// <summary>A collection is named by its own name alone.</summary>
        public override string FullObjectName(string schemaName, string tableName)
        {
            return tableName;
        }

        /// <summary>The collections, sorted, with an empty SchemaName.</summary>
        public override DataTable GetTables()
        {
            var tables = new DataTable("Tables");
            tables.Columns.Add(TableListColumns.Schema, typeof(string));
            tables.Columns.Add(TableListColumns.Name, typeof(string));
            foreach (var name in Database.ListCollectionNames().ToList().OrderBy(n => n, StringComparer.Ordinal))
                tables.Rows.Add(string.Empty, name);
            return tables;
        }

        /// <summary>
        /// Applies the configuration (unless it is null) and reads every document of the
        /// collection TableName (see the class comment). With resetFields false the columns
        /// settings are applied to the columns found.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            if (configuration != null)
                SetConfiguration(configuration);
            var columnsSettings = _fields.SaveColumnsSettings();
            _errorLog.Clear();
            var documents = Database.GetCollection<BsonDocument>(TableName).Find(FilterDefinition<BsonDocument>.Empty).ToList();

            var names = new List<string>();
            foreach (var element in documents.SelectMany(d => d.Elements))
            {
                if (!names.Contains(element.Name))
                    names.Add(element.Name);
            }
            _fields.Clear();
            for (var i = 0; i < names.Count; i++)
            {
                var values = documents.Select(d => d.GetValue(names[i], BsonNull.Value)).Where(v => !v.IsBsonNull).ToList();
                var type = ColumnTypeOf(values);
                var field = new Field
                {
                    Ordinal = i,
                    Type = type,
                    MaxLength = type == typeof(string) && values.Count > 0 ? values.Max(v => Text(v).Length) : 0
                };
                field.SetName(names[i]);
                _fields.Add(field);
            }
            if (!resetFields)
                _fields.LoadColumnsSettings(columnsSettings);
            _documents = documents;
            _documentIndex = -1;
            _current = null;
        }

        /// <summary>Not supported: MongoDB takes no SQL.</summary>
        public override void ExecuteReader(string sql, bool resetFields)
        {
            throw new NotSupportedException("MongoDB takes no SQL queries: pick a collection.");
        }

        public override bool Read()
        {
            if (_documents == null || _documentIndex + 1 >= _documents.Count)
            {
                _current = null;
                return false;
            }
            _current = _documents[++_documentIndex];
            return true;
        }

        /// <summary>The field of the current document as its column's type; DBNull for null or a missing field.</summary>
        public override object Value(int ordinal)
        {
            var field = _fields.First(f => f.Ordinal == ordinal);
            var value = _current.GetValue(field.Name, BsonNull.Value);
            if (value.IsBsonNull)
                return DBNull.Value;
            if (field.Type == typeof(string))
                return Text(value);
            if (field.Type == typeof(DateTime))
                return value.ToUniversalTime();
            return Convert.ChangeType(BsonTypeMapper.MapToDotNetValue(value), field.Type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Makes the collection to export to. An existing one is dropped and made anew with
        /// dropIfExists (after a Yes when withOverwriteDialog is set), else kept and added to.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            var exists = Database.ListCollectionNames().ToList().Contains(tableName);
            if (exists)
            {
                if (!dropIfExists || withOverwriteDialog && XtraMessageBox.Show("The collection '" + tableName + "' already exists. Replace it?",
                        "Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return true;
                Database.DropCollection(tableName);
            }
            Database.CreateCollection(tableName);
            return true;
        }

        /// <summary>Deletes every document of the collection.</summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            Database.GetCollection<BsonDocument>(tableName).DeleteMany(FilterDefinition<BsonDocument>.Empty);
        }

        /// <summary>Adds a document: a field a column, by the field's name; null and DBNull as BSON null.</summary>
        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            var document = new BsonDocument();
            for (var i = 0; i < fields.Count; i++)
            {
                var value = ToFieldType(values[i], fields[i].Type);
                document[fields[i].Name] = value == DBNull.Value ? BsonNull.Value : BsonValue.Create(value);
            }
            Database.GetCollection<BsonDocument>(objectName).InsertOne(document);
        }

        /// <summary>The column type of these values (see the class comment).</summary>
        private static Type ColumnTypeOf(List<BsonValue> values)
        {
            if (values.Count == 0)
                return typeof(string);
            var kinds = values.Select(v => v.BsonType).Distinct().ToList();
            if (kinds.Count != 1)
                return typeof(string);
            switch (kinds[0])
            {
                case BsonType.Int32: return typeof(int);
                case BsonType.Int64: return typeof(long);
                case BsonType.Double: return typeof(double);
                case BsonType.Decimal128: return typeof(decimal);
                case BsonType.Boolean: return typeof(bool);
                case BsonType.DateTime: return typeof(DateTime);
                default: return typeof(string);
            }
        }

        /// <summary>A value as text: a string as it is, an object id as its hex text, anything else as its JSON.</summary>
        private static string Text(BsonValue value)
        {
            switch (value.BsonType)
            {
                case BsonType.String: return value.AsString;
                case BsonType.ObjectId: return value.AsObjectId.ToString();
                case BsonType.Document:
                case BsonType.Array: return value.ToJson();
                default: return Convert.ToString(BsonTypeMapper.MapToDotNetValue(value), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
