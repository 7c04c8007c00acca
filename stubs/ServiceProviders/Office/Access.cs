// Stand-in for the Microsoft Access database provider (Windows-only OLE DB/ACE, which cannot be had here): its
// connection settings, and a connection to a database kept as the local folder its data source names (see
// ServiceProviders.Common.ObjectFolder), one file a table.
using System.ComponentModel;
using ServiceProviders.Common;

namespace ServiceProviders.Office
{
    /// <summary>An Access database is named by its Data Source, not by a Url.</summary>
    public sealed class AccessConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public AccessConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public AccessConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }

        [Category("Connection")]
        [DisplayName("Data Source")]
        [Description("The database: here the folder that holds its tables.")]
        public string DataSource
        {
            get => Get("Data Source");
            set => this["Data Source"] = value;
        }

        [Browsable(false)]
        public override string Url
        {
            get => base.Url;
            set => base.Url = value;
        }

        public override string Address => DataSource;
    }

    public sealed class AccessConnection : ServiceConnection
    {
        public AccessConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Access";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new AccessConnectionStringBuilder(connectionString);
        }
    }
}
