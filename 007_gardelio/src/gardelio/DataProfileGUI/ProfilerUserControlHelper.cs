/*
 * Supplies the fixed list of zoomable map names for the profiler controls. Each read of
 * ZoomableMaps builds a new array, so a caller's changes never reach other callers.
 */
namespace gardelio.DataProfileGUI
{
    internal static class ProfilerUserControlHelper
    {   
        public static ZoomableMapInfo[] ZoomableMaps => new[] {
            new ZoomableMapInfo("US+CAN", true),
            new ZoomableMapInfo("US"),
            new ZoomableMapInfo("CAN"), 
            new ZoomableMapInfo("AK"), 
            new ZoomableMapInfo("HI"), 
            new ZoomableMapInfo("PR"),
            new ZoomableMapInfo("VI"), 
            new ZoomableMapInfo("GU") 
        };
              
        /// <summary>
        /// Read-only pair of a map name and its IsPoly flag, which defaults to false; only the
        /// first entry in ZoomableMaps sets it to true.
        /// </summary>
        internal struct ZoomableMapInfo
        {
            public string Name { get; }
            public bool IsPoly { get; }

            public ZoomableMapInfo(string name, bool isPoly = false)
            {
                Name = name;
                IsPoly = isPoly;
            }
        }
    }
}
