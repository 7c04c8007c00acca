using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.Office;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// An Access database of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// </summary>
    public class AccessCompatibilityReader : ServiceClient
    {
        public AccessCompatibilityReader()
            : base(nameof(SourceDb.MSACCESS), connectionString => new AccessConnection(connectionString))
        {
        }
    }
}
