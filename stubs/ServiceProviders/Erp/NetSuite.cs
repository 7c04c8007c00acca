// Stand-in for the ADO.NET provider of NetSuite, a remote business-management service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Erp
{
    public sealed class NetSuiteConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public NetSuiteConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public NetSuiteConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class NetSuiteConnection : ServiceConnection
    {
        public NetSuiteConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "NetSuite";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new NetSuiteConnectionStringBuilder(connectionString);
        }
    }
}
