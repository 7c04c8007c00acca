// Stand-in for Oracle's ADO.NET client for .NET Framework (no registry serves it for net48; its .NET Core
// build needs .NET 8): the connection string builder, with the keys the Oracle dialog and reader set.
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OracleConnectionStringBuilder()
        {
        }

        public OracleConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The server: a net service name, or host:port/service.</summary>
        public string DataSource
        {
            get => Get("Data Source");
            set => this["Data Source"] = value;
        }

        public string UserID
        {
            get => Get("User Id");
            set => this["User Id"] = value;
        }

        public string Password
        {
            get => Get("Password");
            set => this["Password"] = value;
        }

        private string Get(string key)
        {
            return TryGetValue(key, out var value) ? (string)value : string.Empty;
        }
    }
}
