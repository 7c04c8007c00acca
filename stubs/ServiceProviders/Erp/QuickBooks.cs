// Stand-in for the ADO.NET provider of QuickBooks Online, a remote accounting service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Erp
{
    public sealed class QuickBooksConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public QuickBooksConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public QuickBooksConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class QuickBooksConnection : ServiceConnection
    {
        public QuickBooksConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "QuickBooks";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new QuickBooksConnectionStringBuilder(connectionString);
        }
    }
}
