// Stand-in for the ADO.NET provider of an Outlook (Exchange) mailbox on a remote server (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Office
{
    public sealed class OutlookConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public OutlookConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public OutlookConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class OutlookConnection : ServiceConnection
    {
        public OutlookConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Outlook";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new OutlookConnectionStringBuilder(connectionString);
        }
    }
}
