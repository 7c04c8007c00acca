/*
 * Describes the Alaska map. It supplies a shapefile path under the common data folder, label and
 * tooltip patterns, and a starting center and zoom. ShpMonoMapProvider turns these settings into
 * the actual layer.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class AkMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Alaska.shp"); }
        }

        protected override string _shapeTitlesPattern
        {
            // Each shape is labeled with its STUSPS attribute value, while its tooltip shows the
            // NAME attribute.
            get { return "{STUSPS}"; }
        }

        protected override string _toolTipPattern
        {
            get { return "{NAME}"; }
        }

        public override string AreaName
        {
            get { return "AK"; }
        }

        public override string Title
        {
            get { return "AK"; }
        }

        public override string Tooltip
        {
            get { return "Alaska"; }
        }

        public override GeoPoint CenterPoint
        {
            // Latitude comes first, then longitude, so the view starts at 62.705 N, 151.804 W.
            get { return new GeoPoint(62.705, -151.804); }
        }

        public override double InitialZoomLevel
        {
            get { return 3.5; }
        }

        public override string NameAttribute
        {
            get { return "STUSPS"; }
        }
    }
}
