using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.Crm;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A Dynamics CRM source of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// Unlike the connector's client it writes without asking for a confirmation: a saved
    /// export runs with no one to confirm it.
    /// </summary>
    public class DynamicsCrmCompatibilityReader : ServiceClient
    {
        public DynamicsCrmCompatibilityReader()
            : base(nameof(SourceDb.DYNAMICS_CRM), connectionString => new DynamicsCrmConnection(connectionString))
        {
        }
    }
}
