// Stand-in for the ADO.NET provider of Zoho CRM, a remote CRM service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Crm
{
    public sealed class ZohoCrmConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public ZohoCrmConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public ZohoCrmConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class ZohoCrmConnection : ServiceConnection
    {
        public ZohoCrmConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Zoho CRM";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new ZohoCrmConnectionStringBuilder(connectionString);
        }
    }
}
