// Stand-in for the ADO.NET provider of a mailbox on a remote mail server (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Office
{
    public sealed class EmailConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public EmailConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public EmailConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class EmailConnection : ServiceConnection
    {
        public EmailConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "E-mail";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new EmailConnectionStringBuilder(connectionString);
        }
    }
}
