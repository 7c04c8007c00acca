/*
 * Describes the Canada map from Canada.shp. Its shapes are labeled and tooltipped with the NAME_1
 * attribute. It reports MultiArea instead of the base class's SingleArea default, and it is one of
 * the two parts of the combined USA and Canada map.
 */
using System.IO;
using DevExpress.XtraMap;
using App = gardelio.App;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class CanadaMapProvider : ShpMonoMapProvider
    {
        protected override string _filePath
        {
            get { return Path.Combine(App.Paths.CommonDataPath, @"map\Canada.shp"); }
        }

        protected override string _shapeTitlesPattern
        {
            get { return "{NAME_1}"; }
        }

        protected override string _toolTipPattern
        {
            get { return "{NAME_1}"; }
        }

        public override string AreaName
        {
            get { return "CAN"; }
        }

        public override MapType MapType
        {
            get { return MapType.MultiArea; }
        }

        public override string Title
        {
            get { return "Canada"; }
        }

        public override string Tooltip
        {
            get { return "Canada"; }
        }

        public override GeoPoint CenterPoint
        {
            // The view starts at latitude 71, longitude -98, with a wide zoom of 2.0.
            get { return new GeoPoint(71, -98); }
        }

        public override double InitialZoomLevel
        {
            get { return 2.0; }
        }

        public override string NameAttribute
        {
            // This matches the title pattern, so the identifying attribute and the visible shape
            // label are the same value.
            get { return "NAME_1"; }
        }
    }
}
