// Stand-in for Oracle's ADO.NET client for .NET Framework (no registry serves it for net48, and no Oracle
// server can be had here): a connection that takes its connection string and fails to open, as a client
// does that reaches no server.
using System;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        private OracleConnectionStringBuilder _builder = new OracleConnectionStringBuilder();

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => _builder.ConnectionString;
            set => _builder = new OracleConnectionStringBuilder(value ?? string.Empty);
        }

        /// <summary>Oracle has no database to name apart from the server.</summary>
        public override string Database => string.Empty;

        public override string DataSource => _builder.DataSource;

        public override string ServerVersion => throw new InvalidOperationException("The connection is closed.");

        public override ConnectionState State => ConnectionState.Closed;

        /// <summary>Always fails: this stand-in reaches no Oracle server.</summary>
        public override void Open()
        {
            throw new InvalidOperationException("No Oracle server can be reached from here ('" + DataSource +
                "'): the Oracle client is a stand-in.");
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
