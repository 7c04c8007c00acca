/*
 * Holds one internal constant string used as the stats map layer name.
 */
namespace gardelio.DataProfileGUI.ProfilerMap
{
    internal static class MapProfileConsts
    {
        public const string StatsLayerName = "***STATS***";
    }
}
