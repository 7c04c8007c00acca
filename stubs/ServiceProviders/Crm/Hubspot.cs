// Stand-in for the ADO.NET provider of HubSpot, a remote CRM and marketing service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Crm
{
    public sealed class HubspotConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public HubspotConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public HubspotConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class HubspotConnection : ServiceConnection
    {
        public HubspotConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "HubSpot";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new HubspotConnectionStringBuilder(connectionString);
        }
    }
}
