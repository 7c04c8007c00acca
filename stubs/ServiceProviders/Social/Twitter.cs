// Stand-in for the ADO.NET provider of Twitter, a remote social network (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Social
{
    public sealed class TwitterConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public TwitterConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public TwitterConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class TwitterConnection : ServiceConnection
    {
        public TwitterConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Twitter";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new TwitterConnectionStringBuilder(connectionString);
        }
    }
}
