using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using gardelio.Data.AdoNetClients.NoSql;
using IBM.Data.DB2;
using MySqlConnector;
using Npgsql;
using Oracle.ManagedDataAccess.Client;
using ServiceProviders.Common;
using ServiceProviders.Office;
using Teradata.Client.Provider;

namespace VelviNex.Data.Helpers.ConnectionStrings
{
    /// <summary>Makes the checker of a connection string builder, by the builder's provider.</summary>
    public static class CsbHelperFactory
    {
        /// <summary>The checker of the settings each database's or service's connection needs; a builder of another kind needs none.</summary>
        public static ICsbHelper CreateHelper(DbConnectionStringBuilder builder)
        {
            switch (builder)
            {
                case SqlConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Data Source" }, new[] { "User ID", "Integrated Security" });
                case MySqlConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Server" }, new[] { "User ID" });
                case NpgsqlConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Host" }, new[] { "Username" });
                case OdbcConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Driver", "Dsn" });
                case OleDbConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Provider" });
                case OracleConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Data Source" }, new[] { "User Id" });
                case DB2ConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Server" }, new[] { "Database" });
                case TdConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Data Source" }, new[] { "User Id" });
                case MongoDbConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Server" }, new[] { "Database" });
                case AccessConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Data Source" });
                case ServiceConnectionStringBuilder _:
                    return new RequiredSettingsCsbHelper(builder, new[] { "Url" }, new[] { "User" });
                default:
                    return new RequiredSettingsCsbHelper(builder);
            }
        }
    }
}
