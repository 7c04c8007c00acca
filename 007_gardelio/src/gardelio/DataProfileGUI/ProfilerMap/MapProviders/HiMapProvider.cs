/*
 * Describes the Hawaii map. Hawaii.shp from the common data folder becomes a single-area layer
 * whose shapes show STUSPS as labels and NAME as tooltips.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class HiMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Hawaii.shp"); }
        }

        protected override string _shapeTitlesPattern
        {
            get { return "{STUSPS}"; }
        }

        protected override string _toolTipPattern
        {
            get { return "{NAME}"; }
        }

        public override string AreaName
        {
            get { return "HI"; }
        }

        public override string Title
        {
            // Title shows only the short code HI; Tooltip spells out the full name.
            get { return "HI"; }
        }

        public override string Tooltip
        {
            get { return "Hawaii"; }
        }

        public override GeoPoint CenterPoint
        {
            // Latitude 20.687 and longitude -157.483, which is west of Greenwich.
            get { return new GeoPoint(20.687, -157.483); }
        }

        public override double InitialZoomLevel
        {
            get { return 5.0; }
        }

        public override string NameAttribute
        {
            // Areas are identified by STUSPS, the same attribute the shape titles show.
            get { return "STUSPS"; }
        }
    }
}
