using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.Social;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A Twitter source of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// </summary>
    public class TwitterCompatibilityReader : ServiceClient
    {
        public TwitterCompatibilityReader()
            : base(nameof(SourceDb.TWITTER), connectionString => new TwitterConnection(connectionString))
        {
        }
    }
}
