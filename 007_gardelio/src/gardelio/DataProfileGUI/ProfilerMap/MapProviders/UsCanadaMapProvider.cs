/*
 * Combines the USA and Canada providers into one multi-area map with its own title, center and
 * zoom. Each read of MonoMapProviders returns a new list of new provider instances, with USA
 * first.
 */
using System.Collections.Generic;
using DevExpress.XtraMap;

namespace gardelio.DataProfileGUI.ProfilerMap.MapProviders
{
    internal class UsCanadaMapProvider : IPolyMapProvider
    {
        public List<IMonoMapProvider> MonoMapProviders
        {
            get
            {
                return new List<IMonoMapProvider>
                {
                    new UsStatesMapProvider(),
                    new CanadaMapProvider()
                };
            }
        }

        public MapType MapType
        {
            get { return MapType.MultiArea; }
        }

        public string Title
        {
            // The doubled ampersand displays as a single & in controls that treat & as a mnemonic
            // marker; Tooltip uses a single one.
            get { return "USA && Canada"; }
        }

        public string Tooltip
        {
            get { return "USA & Canada"; }
        }

        public GeoPoint CenterPoint
        {
            get { return new GeoPoint(67, -90); }
        }

        public double InitialZoomLevel
        {
            get { return 1.8; }
        }
    }
}
