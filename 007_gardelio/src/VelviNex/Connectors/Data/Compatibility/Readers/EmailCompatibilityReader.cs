using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.Office;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A mailbox of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// </summary>
    public class EmailCompatibilityReader : ServiceClient
    {
        public EmailCompatibilityReader()
            : base(nameof(SourceDb.EMAIL), connectionString => new EmailConnection(connectionString))
        {
        }
    }
}
