// Stand-in for the ADO.NET provider of IBM Cognos, a remote business-intelligence service (no registry serves such a provider, and the service cannot be
// reached from here): its connection settings, and a connection that serves the service's objects from the local
// folder that stands for it (see ServiceProviders.Common.ObjectFolder).
using ServiceProviders.Common;

namespace ServiceProviders.Analytics
{
    public sealed class CognosConnectionStringBuilder : ServiceConnectionStringBuilder
    {
        public CognosConnectionStringBuilder()
            : base(string.Empty)
        {
        }

        public CognosConnectionStringBuilder(string connectionString)
            : base(connectionString)
        {
        }
    }

    public sealed class CognosConnection : ServiceConnection
    {
        public CognosConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string ServiceName => "Cognos";

        protected override ServiceConnectionStringBuilder CreateBuilder(string connectionString)
        {
            return new CognosConnectionStringBuilder(connectionString);
        }
    }
}
