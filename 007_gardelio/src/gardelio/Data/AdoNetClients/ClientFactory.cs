using System;
using System.Data.Common;
using gardelio.Data.AdoNetClients.DB;
using Npgsql;
using Teradata.Client.Provider;

namespace gardelio.Data.AdoNetClients
{
    /// <summary>Makes the reader of a source type from the connection string builder its dialog edited.</summary>
    public static class ClientFactory
    {
        public static AdoNetClient Create(SourceDb sourceDb, DbConnectionStringBuilder connectionStringBuilder)
        {
            switch (sourceDb)
            {
                case SourceDb.POSTGRESQL:
                    return new PostgreSqlClient(new NpgsqlConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.TERADATA:
                    return new TeradataClient(new TdConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                default:
                    throw new NotSupportedException("No client for the data source type '" + sourceDb + "'.");
            }
        }
    }
}
