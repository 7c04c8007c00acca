// Stand-in for IBM's Data Server provider for .NET Framework (no registry serves it for net48; its
// current builds need .NET 8): the connection string builder, with the keys the DB2 dialog and reader set.
using System.Data.Common;

namespace IBM.Data.DB2
{
    public sealed class DB2ConnectionStringBuilder : DbConnectionStringBuilder
    {
        public DB2ConnectionStringBuilder()
        {
        }

        public DB2ConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>host:port of the server.</summary>
        public string Server
        {
            get => Get("Server");
            set => this["Server"] = value;
        }

        public string Database
        {
            get => Get("Database");
            set => this["Database"] = value;
        }

        public string UserID
        {
            get => Get("UID");
            set => this["UID"] = value;
        }

        public string Password
        {
            get => Get("PWD");
            set => this["PWD"] = value;
        }

        private string Get(string key)
        {
            return TryGetValue(key, out var value) ? (string)value : string.Empty;
        }
    }
}
