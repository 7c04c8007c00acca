using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.Crm;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A SugarCRM source of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// </summary>
    public class SugarCrmCompatibilityReader : ServiceClient
    {
        public SugarCrmCompatibilityReader()
            : base(nameof(SourceDb.SUGARCRM), connectionString => new SugarCrmConnection(connectionString))
        {
        }
    }
}
