// Stand-in for the ADO.NET provider of Facebook, a remote social network (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Social
{
    public sealed class FacebookConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public FacebookConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public FacebookConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class FacebookConnection : ServiceConnection
    {
        public FacebookConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Facebook";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new FacebookConnectionStringBuilder(connectionString);
        }
    }
}
