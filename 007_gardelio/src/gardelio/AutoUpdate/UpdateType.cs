/*
 * Names two update kinds and declares a generic delegate taking one proxy.
 */
namespace gardelio.AutoUpdate
{
    public enum UpdateType
    {
        Dme,
        Cass
    }

    public delegate void UseServiceDelegate<T>(T proxy);
}
