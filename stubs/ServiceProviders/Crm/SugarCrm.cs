// Stand-in for the ADO.NET provider of SugarCRM, a remote CRM service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Crm
{
    public sealed class SugarCrmConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public SugarCrmConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public SugarCrmConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class SugarCrmConnection : ServiceConnection
    {
        public SugarCrmConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "SugarCRM";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new SugarCrmConnectionStringBuilder(connectionString);
        }
    }
}
