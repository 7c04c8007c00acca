using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using gardelio.Data;
using IBM.Data.DB2;
using MySqlConnector;
using Npgsql;
using Oracle.ManagedDataAccess.Client;
using Teradata.Client.Provider;

namespace VelviNex.Connectors.Factories
{
    /// <summary>Makes the empty connection string builder of a source type, for its connection dialog to fill.</summary>
    public static class ConnectionStringBuilderFactory
    {
        /// <summary>
        /// The builder of the source type's provider. A database's connection string names no
        /// file or table, so exportPath and tableName play no part for the database types.
        /// </summary>
        public static DbConnectionStringBuilder Create(SourceDb sourceDb, string exportPath, string tableName, bool isExport)
        {
            switch (sourceDb)
            {
                case SourceDb.MSSQL:
                    return new SqlConnectionStringBuilder();
                case SourceDb.MYSQL:
                    return new MySqlConnectionStringBuilder();
                case SourceDb.POSTGRESQL:
                    return new NpgsqlConnectionStringBuilder();
                case SourceDb.ODBC:
                    return new OdbcConnectionStringBuilder();
                case SourceDb.OleUniversal:
                    return new OleDbConnectionStringBuilder();
                case SourceDb.ORACLE:
                    return new OracleConnectionStringBuilder();
                case SourceDb.IBMDB2:
                    return new DB2ConnectionStringBuilder();
                case SourceDb.TERADATA:
                    return new TdConnectionStringBuilder();
                default:
                    throw new NotSupportedException("No connection settings for the data source type '" + sourceDb + "'.");
            }
        }
    }
}
