/*
 * Describes the US Virgin Islands map as a single-area layer. The base class builds it from
 * "Virgin Islands.shp", with STUSPS labels and NAME tooltips.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class ViMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Virgin Islands.shp"); }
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
            get { return "VI"; }
        }

        public override string Title
        {
            // Title shows the code VI; Tooltip gives the full name.
            get { return "VI"; }
        }

        public override string Tooltip
        {
            get { return "US Virgin Islands"; }
        }

        public override GeoPoint CenterPoint
        {
            // The view starts at 18.054 N, 64.811 W. Its zoom of 7.5 falls between Hawaii's 5.0
            // and Puerto Rico's 8.0.
            get { return new GeoPoint(18.054, -64.811); }
        }

        public override double InitialZoomLevel
        {
            get { return 7.5; }
        }

        public override string NameAttribute
        {
            get { return "STUSPS"; }
        }
    }
}
