/*
 * Describes the Guam map as a single-area shapefile layer, labeled by STUSPS and tooltipped by
 * NAME. The base class turns these settings into the actual layer.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class GuMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Guam.shp"); }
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
            get { return "GU"; }
        }

        public override string Title
        {
            get { return "GU"; }
        }

        public override string Tooltip
        {
            get { return "Guam"; }
        }

        public override GeoPoint CenterPoint
        {
            // The view starts at 13.464 N, 144.769 E. The positive longitude puts it east of
            // Greenwich, unlike the other US areas here.
            get { return new GeoPoint(13.464, 144.769); }
        }

        public override double InitialZoomLevel
        {
            // A zoom of 9.0, much higher than Alaska's 3.5, starts the view far closer in.
            get { return 9.0; }
        }

        public override string NameAttribute
        {
            get { return "STUSPS"; }
        }
    }
}
