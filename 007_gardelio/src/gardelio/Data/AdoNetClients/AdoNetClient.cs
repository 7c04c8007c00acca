using System.Data.Common;

namespace gardelio.Data.AdoNetClients
{
    /// <summary>
    /// A database reader whose connection settings are edited as a connection string builder of
    /// its provider (ClientFactory makes one from it), and that can test them.
    /// </summary>
    public abstract class AdoNetClient : DbHelper
    {
        protected AdoNetClient()
        {
        }

        protected AdoNetClient(DbConnectionStringBuilder connectionStringBuilder)
            : base(connectionStringBuilder.ConnectionString)
        {
        }

        /// <summary>Opens a connection of its own and closes it again; throws what the provider throws when it cannot.</summary>
        public void TestConnection()
        {
            using (var connection = CreateConnection())
            {
                connection.Open();
            }
        }
    }
}
