/*
 * Runs a caller's block against a channel made by one shared factory for the named endpoint,
 * closing the channel after success and aborting it if the block or Close throws, while the
 * exception still propagates.
 */
using System.ServiceModel;

namespace gardelio.AutoUpdate
{
    public static class WcfProxy<T>
    {
        public const string EndpointConfigurationName = "BasicHttpBinding_IDmeUpdateService";

        public static ChannelFactory<T> _channelFactory = new ChannelFactory<T>(EndpointConfigurationName);

        public static void Use(UseServiceDelegate<T> codeBlock)
        {
            var proxy = (IClientChannel)_channelFactory.CreateChannel();
            bool success = false;
            try
            {
                codeBlock((T)proxy);
                proxy.Close();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    proxy.Abort();
                }
            }
        }
    }
}
