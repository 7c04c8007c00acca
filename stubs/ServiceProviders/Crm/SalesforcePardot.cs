// Stand-in for the ADO.NET provider of Salesforce Pardot, a remote marketing service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Crm
{
    public sealed class SalesforcePardotConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public SalesforcePardotConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public SalesforcePardotConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class SalesforcePardotConnection : ServiceConnection
    {
        public SalesforcePardotConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Salesforce Pardot";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new SalesforcePardotConnectionStringBuilder(connectionString);
        }
    }
}
