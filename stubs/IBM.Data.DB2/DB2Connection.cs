// Stand-in for IBM's Data Server provider for .NET Framework (no registry serves it for net48, and no DB2
// server can be had here): a connection that takes its connection string and fails to open, as a client
// does that reaches no server.
using System;
using System.Data;
using System.Data.Common;

namespace IBM.Data.DB2
{
    public sealed class DB2Connection : DbConnection
    {
        private DB2ConnectionStringBuilder _builder = new DB2ConnectionStringBuilder();

        public DB2Connection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => _builder.ConnectionString;
            set => _builder = new DB2ConnectionStringBuilder(value ?? string.Empty);
        }

        public override string Database => _builder.Database;

        public override string DataSource => _builder.Server;

        public override string ServerVersion => throw new InvalidOperationException("The connection is closed.");

        public override ConnectionState State => ConnectionState.Closed;

        /// <summary>Always fails: this stand-in reaches no DB2 server.</summary>
        public override void Open()
        {
            throw new InvalidOperationException("No DB2 server can be reached from here ('" + DataSource +
                "'): the DB2 client is a stand-in.");
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new InvalidOperationException("The connection is closed.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new InvalidOperationException("The connection is closed.");
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new InvalidOperationException("The connection is closed.");
        }
    }
}
