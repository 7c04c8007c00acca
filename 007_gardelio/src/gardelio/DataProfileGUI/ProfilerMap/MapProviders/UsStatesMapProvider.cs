/*
 * Describes the USA map from Usa.shp. Shapes are labeled by STUSPS, tooltipped by NAME and
 * identified by STUSPS. It overrides MapType to MultiArea and is paired with the Canada provider
 * in the combined map.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class UsStatesMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Usa.shp"); }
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
            get { return "US"; }
        }

        public override MapType MapType
        {
            get { return MapType.MultiArea; }
        }

        public override string Title
        {
            get { return "USA"; }
        }

        public override string Tooltip
        {
            // Alaska, Hawaii, Guam, Puerto Rico and the Virgin Islands also have their own
            // single-area providers.
            get { return "USA States and Territories"; }
        }

        public override GeoPoint CenterPoint
        {
            // The view starts at 52 N, 96 W with a wide zoom of 2.36.
            get { return new GeoPoint(52, -96); }
        }

        public override double InitialZoomLevel
        {
            get { return 2.36; }
        }

        public override string NameAttribute
        {
            get { return "STUSPS"; }
        }
    }
}
