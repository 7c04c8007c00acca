/*
 * Lets an implementer receive notifications passed as EngineNotification objects.
 */
using VelviNex.Engine;

namespace VelviNex.Common.UI.Contracts
{
    public interface IEngineNotified
    {
        void EngineNotification(EngineNotification notification);
    }
}
