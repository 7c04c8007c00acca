using gardelio.Data.AdoNetClients.NoSql;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A MongoDB source of a saved configuration: its ConfigurationString is the connection
    /// string, and its collections are read and written as the connector's client does.
    /// </summary>
    public class MongoDbCompatibilityReader : MongoDbClient
    {
        public MongoDbCompatibilityReader()
        {
        }
    }
}
