using VelviNex.Common.UI.Contracts;
using VelviNex.Engine;

namespace gardelio
{
    /// <summary>Hands an engine notification to a view, on the main window's thread.</summary>
    public delegate void EngineNotificationDelegate(EngineNotification notification, IEngineNotified engineNotified);
}
