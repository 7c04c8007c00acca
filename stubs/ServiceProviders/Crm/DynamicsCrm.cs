// Stand-in for the ADO.NET provider of Microsoft Dynamics CRM, a remote CRM service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Crm
{
    public sealed class DynamicsCrmConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public DynamicsCrmConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public DynamicsCrmConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class DynamicsCrmConnection : ServiceConnection
    {
        public DynamicsCrmConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Dynamics CRM";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new DynamicsCrmConnectionStringBuilder(connectionString);
        }
    }
}
