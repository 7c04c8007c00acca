using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.HBase;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// An HBase source of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// </summary>
    public class HBaseCompatibilityReader : ServiceClient
    {
        public HBaseCompatibilityReader()
            : base(nameof(SourceDb.HBASE), connectionString => new HBaseConnection(connectionString))
        {
        }
    }
}
