// Stand-in for the remote cloud and office services (see ObjectFolder): the error a service answers with.
using System.Data.Common;

namespace ServiceProviders.Common
{
    /// <summary>What a service refused, in its words.</summary>
    public class ServiceException : DbException
    {
        public ServiceException(string message)
            : base(message)
        {
        }
    }
}
