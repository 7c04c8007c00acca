/*
 * Creates the regexp service, passing on the object tracking flag, which defaults to true.
 */
namespace PatternBuilder.BusinessLayer.Services
{
    public static class ServiceFactory
    {
        public static IRegexpService CreateRegexpService(bool objectTrackingEnabled = true)
        {
            return new RegexpService(objectTrackingEnabled);
        }
    }
}
