using System;
using System.Data;
using System.Data.Common;
using MongoDB.Bson;
using MongoDB.Driver;

namespace gardelio.Data.AdoNetClients.NoSql
{
    /// <summary>
    /// A MongoDB database, opened through the MongoDB driver: Open signs in and asks the server for
    /// a ping, so a wrong server or user fails there. It runs no SQL commands: MongoDbClient reads
    /// and writes the collections of Database through the driver.
    /// </summary>
    public class MongoDbConnection : DbConnection
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private MongoDbConnectionStringBuilder _builder = new MongoDbConnectionStringBuilder();
        private ConnectionState _state = ConnectionState.Closed;

        public MongoDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => _builder.ConnectionString;
            set => _builder = new MongoDbConnectionStringBuilder(value);
        }

        public override string Database => _builder.Database;

        public override string DataSource => _builder.Server + ":" + _builder.Port;

        public override string ServerVersion => throw new NotSupportedException("The server's version is not read.");

        public override ConnectionState State => _state;

        /// <summary>The database, once open.</summary>
        public IMongoDatabase MongoDatabase { get; private set; }

        public override void Open()
        {
            if (string.IsNullOrEmpty(_builder.Server))
                throw new ArgumentException("No MongoDB server is set.");
            if (string.IsNullOrEmpty(_builder.Database))
                throw new ArgumentException("No MongoDB database is set.");
            var settings = new MongoClientSettings
            {
                Server = new MongoServerAddress(_builder.Server, _builder.Port),
                ServerSelectionTimeout = Timeout,
                ConnectTimeout = Timeout
            };
            if (!string.IsNullOrEmpty(_builder.User))
                settings.Credential = MongoCredential.CreateCredential(_builder.Database, _builder.User, _builder.Password);
            var database = new MongoClient(settings).GetDatabase(_builder.Database);
            database.RunCommand<BsonDocument>(new BsonDocument("ping", 1));
            MongoDatabase = database;
            _state = ConnectionState.Open;
        }

        public override void Close()
        {
            MongoDatabase = null;
            _state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("Open another connection for another database.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("MongoDB is written without transactions here.");
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new NotSupportedException("MongoDB runs no SQL commands: its collections are read and written through the driver.");
        }
    }
}
