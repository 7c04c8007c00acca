// Stand-in for the ADO.NET provider of an HBase database reached through its remote gateway (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.HBase
{
    public sealed class HBaseConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public HBaseConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public HBaseConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class HBaseConnection : ServiceConnection
    {
        public HBaseConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "HBase";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new HBaseConnectionStringBuilder(connectionString);
        }
    }
}
