using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using gardelio.Data;
using gardelio.Data.AdoNetClients.NoSql;
using IBM.Data.DB2;
using MySqlConnector;
using Npgsql;
using Oracle.ManagedDataAccess.Client;
using ServiceProviders.Analytics;
using ServiceProviders.Crm;
using ServiceProviders.Erp;
using ServiceProviders.HBase;
using ServiceProviders.Office;
using ServiceProviders.Social;
using Teradata.Client.Provider;

namespace VelviNex.Connectors.Factories
{
    /// <summary>Makes the empty connection string builder of a source type, for its connection dialog to fill.</summary>
    public static class ConnectionStringBuilderFactory
    {
        /// <summary>
        /// The builder of the source type's provider. A database's or a service's connection
        /// string names no file or table, so exportPath and tableName play no part for them.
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
                case SourceDb.MONGODB:
                    return new MongoDbConnectionStringBuilder();
                case SourceDb.DYNAMICS_CRM:
                    return new DynamicsCrmConnectionStringBuilder();
                case SourceDb.SUGARCRM:
                    return new SugarCrmConnectionStringBuilder();
                case SourceDb.Hubspot:
                    return new HubspotConnectionStringBuilder();
                case SourceDb.ZohoCrm:
                    return new ZohoCrmConnectionStringBuilder();
                case SourceDb.SalesforcePardot:
                    return new SalesforcePardotConnectionStringBuilder();
                case SourceDb.NetSuite:
                    return new NetSuiteConnectionStringBuilder();
                case SourceDb.QuickBooks:
                    return new QuickBooksConnectionStringBuilder();
                case SourceDb.Cognos:
                    return new CognosConnectionStringBuilder();
                case SourceDb.MSACCESS:
                    return new AccessConnectionStringBuilder();
                case SourceDb.Outlook:
                    return new OutlookConnectionStringBuilder();
                case SourceDb.EMAIL:
                    return new EmailConnectionStringBuilder();
                case SourceDb.FACEBOOK:
                    return new FacebookConnectionStringBuilder();
                case SourceDb.TWITTER:
                    return new TwitterConnectionStringBuilder();
                case SourceDb.HBASE:
                    return new HBaseConnectionStringBuilder();
                default:
                    throw new NotSupportedException("No connection settings for the data source type '" + sourceDb + "'.");
            }
        }
    }
}
