using gardelio.Data;
using gardelio.Data.AdoNetClients.Services;
using ServiceProviders.Social;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A Facebook source of a saved configuration: its ConfigurationString is the connection
    /// string, and its objects are read and written as tables, as the connector's client
    /// (ClientFactory) does.
    /// </summary>
    public class FacebookCompatibilityReader : ServiceClient
    {
        public FacebookCompatibilityReader()
            : base(nameof(SourceDb.FACEBOOK), connectionString => new FacebookConnection(connectionString))
        {
        }
    }
}
