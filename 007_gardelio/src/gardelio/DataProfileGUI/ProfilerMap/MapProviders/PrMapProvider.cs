/*
 * Describes the Puerto Rico map as a single-area layer. ShpMonoMapProvider builds it from a
 * shapefile in the common data folder, labeling shapes with STUSPS and showing NAME in tooltips.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class PrMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Puerto Rico.shp"); }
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
            // AreaName and Title both use the short code PR; only Tooltip spells out the name.
            get { return "PR"; }
        }

        public override string Title
        {
            get { return "PR"; }
        }

        public override string Tooltip
        {
            get { return "Puerto Rico"; }
        }

        public override GeoPoint CenterPoint
        {
            // The view starts at 18.22 N, 66.518 W with a zoom of 8.0.
            get { return new GeoPoint(18.22, -66.518); }
        }

        public override double InitialZoomLevel
        {
            get { return 8.0; }
        }

        public override string NameAttribute
        {
            get { return "STUSPS"; }
        }
    }
}
