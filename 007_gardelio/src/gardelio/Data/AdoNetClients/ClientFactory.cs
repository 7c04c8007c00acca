using System;
using System.Data.Common;
using gardelio.Data.AdoNetClients.DB;
using gardelio.Data.AdoNetClients.NoSql;
using gardelio.Data.AdoNetClients.Services;
using Npgsql;
using ServiceProviders.Analytics;
using ServiceProviders.Crm;
using ServiceProviders.Erp;
using ServiceProviders.HBase;
using ServiceProviders.Office;
using ServiceProviders.Social;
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
                case SourceDb.MONGODB:
                    return new MongoDbClient(new MongoDbConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.DYNAMICS_CRM:
                    return new DynamicsCrmClient(new DynamicsCrmConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.SUGARCRM:
                    return Service(nameof(SourceDb.SUGARCRM), cs => new SugarCrmConnection(cs), new SugarCrmConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.Hubspot:
                    return Service(nameof(SourceDb.Hubspot), cs => new HubspotConnection(cs), new HubspotConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.ZohoCrm:
                    return Service(nameof(SourceDb.ZohoCrm), cs => new ZohoCrmConnection(cs), new ZohoCrmConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.SalesforcePardot:
                    return Service(nameof(SourceDb.SalesforcePardot), cs => new SalesforcePardotConnection(cs), new SalesforcePardotConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.NetSuite:
                    return Service(nameof(SourceDb.NetSuite), cs => new NetSuiteConnection(cs), new NetSuiteConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.QuickBooks:
                    return Service(nameof(SourceDb.QuickBooks), cs => new QuickBooksConnection(cs), new QuickBooksConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.Cognos:
                    return Service(nameof(SourceDb.Cognos), cs => new CognosConnection(cs), new CognosConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.MSACCESS:
                    return Service(nameof(SourceDb.MSACCESS), cs => new AccessConnection(cs), new AccessConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.Outlook:
                    return Service(nameof(SourceDb.Outlook), cs => new OutlookConnection(cs), new OutlookConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.EMAIL:
                    return Service(nameof(SourceDb.EMAIL), cs => new EmailConnection(cs), new EmailConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.FACEBOOK:
                    return Service(nameof(SourceDb.FACEBOOK), cs => new FacebookConnection(cs), new FacebookConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.TWITTER:
                    return Service(nameof(SourceDb.TWITTER), cs => new TwitterConnection(cs), new TwitterConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                case SourceDb.HBASE:
                    return Service(nameof(SourceDb.HBASE), cs => new HBaseConnection(cs), new HBaseConnectionStringBuilder(connectionStringBuilder.ConnectionString));
                default:
                    throw new NotSupportedException("No client for the data source type '" + sourceDb + "'.");
            }
        }

        private static AdoNetClient Service(string typeIdentification, Func<string, DbConnection> createConnection, DbConnectionStringBuilder connectionStringBuilder)
        {
            return new ServiceClient(typeIdentification, createConnection, connectionStringBuilder);
        }
    }
}
