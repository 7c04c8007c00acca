using System.ComponentModel;
using System.Data.Common;

namespace gardelio.Data.AdoNetClients.NoSql
{
    /// <summary>The settings of a connection to a MongoDB database, as the connector dialog edits them.</summary>
    public class MongoDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public const int DefaultPort = 27017;

        public MongoDbConnectionStringBuilder()
        {
        }

        public MongoDbConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString ?? string.Empty;
        }

        [Category("Connection")]
        [DisplayName("Server")]
        [Description("The host name or address of the MongoDB server.")]
        public string Server
        {
            get => Get("Server");
            set => this["Server"] = value;
        }

        [Category("Connection")]
        [DisplayName("Port")]
        [Description("The port the server listens on (27017 unless set).")]
        public int Port
        {
            get => int.TryParse(Get("Port"), out var port) ? port : DefaultPort;
            set => this["Port"] = value;
        }

        [Category("Connection")]
        [DisplayName("Database")]
        [Description("The database whose collections are read and written; users are signed in against it.")]
        public string Database
        {
            get => Get("Database");
            set => this["Database"] = value;
        }

        [Category("Authentication")]
        [DisplayName("User")]
        [Description("The user name; none signs in without one.")]
        public string User
        {
            get => Get("User");
            set => this["User"] = value;
        }

        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("The password of the user.")]
        [PasswordPropertyText(true)]
        public string Password
        {
            get => Get("Password");
            set => this["Password"] = value;
        }

        private string Get(string key)
        {
            return TryGetValue(key, out var value) ? System.Convert.ToString(value) : string.Empty;
        }
    }
}
