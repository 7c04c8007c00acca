/*
 * Collects per-area statistics from region-specific map helpers and turns them into bubble layers
 * for a DevExpress map. Callers first register helpers for US or Canada. They then await
 * BuildStats, which reads a table through every helper into one dictionary keyed by area name, and
 * only then call CreateStatsLayers, which reads that dictionary. The helper list and the
 * dictionary both stay null until those steps run, so calling them out of order throws a
 * NullReferenceException.
 */
namespace gardelio.DataProfileGUI.ProfilerMap
{
    using DevExpress.Utils;
    using DevExpress.XtraMap;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using gardelio.Data;
    using gardelio.DataProfile;
    using gardelio.DataProfile.MapChart;
    using gardelio.Globalization;

    public class ProfilerMapControlHelper
    {
        private List<ProfilerMapHelper> _mapHelpers;
        /// <summary>
        /// Filled by BuildStats. It maps each area name to the stats units drawn as bubbles in that
        /// area's layer.
        /// </summary>
        private Dictionary<string, IEnumerable<ProfilerMapHelper.StatsUnit>> _statsDictionary;

        /// <summary>
        /// Flattens the area names reported by every registered helper. It needs at least one
        /// registration first.
        /// </summary>
        public IEnumerable<string> AreasWithVolume => _mapHelpers.SelectMany(h => h.AreasWithVolume);

        public async Task BuildStats(OnDriveTable statsTable)
        {
            // A fresh dictionary on each call drops stats from any earlier build.
            _statsDictionary = new Dictionary<string, IEnumerable<ProfilerMapHelper.StatsUnit>>();

            foreach (var h in _mapHelpers)
            {
                // Helpers are awaited one after another, in registration order.
                var stats = await h.GetAreaStats(statsTable);
                foreach(var areaName in stats.Keys)
                {
                    // If two helpers report the same area name, the first helper's stats are kept
                    // and later ones are ignored.
                    if (!_statsDictionary.ContainsKey(areaName))
                    {
                        _statsDictionary.Add(areaName, stats[areaName]);
                    }
                }
            }
        }

        private void RegisterSingleProcessor(MainArea area)
        {
            // The list is created lazily, on the first registration.
            if (_mapHelpers == null)
                _mapHelpers = new List<ProfilerMapHelper>();

            // A helper that already reports this MainArea blocks a second one, so registering the
            // same area twice adds only one helper.
            if (_mapHelpers.Any(mh => mh.MainArea.Equals(area)))
                return;

            switch (area)
            {
                case MainArea.US:
                    _mapHelpers.Add(new UsProfilerMapHelper());
                    break;
                case MainArea.Canada:
                    _mapHelpers.Add(new CanadaProfilerMapHelper());
                    break;
                // Areas other than US and Canada are ignored without error.
                default:
                    break;
            }
        }

        internal void RegisterProcessor(MainArea area)
        {
            RegisterSingleProcessor(area);
        }

        internal void RegisterProcessors(params MainArea[] areas)
        {
            Array.ForEach(areas, area => RegisterSingleProcessor(area));
        }

        public Dictionary<string, VectorItemsLayer> CreateStatsLayers()
        {
            var layers = new Dictionary<string, VectorItemsLayer>();
            // A default LegendHelper, so bubble sizes follow the fixed count ranges. A Measure of
            // 75 draws size 15, and anything over 1000 draws size 30.
            var legendHelper = new LegendHelper();

            foreach (string areaName in _statsDictionary.Keys)
            {
                var vectorItemsLayer = new VectorItemsLayer();
                var mapItemStorage = new MapItemStorage();

                foreach (var stat in _statsDictionary[areaName])
                {
                    // The localized pattern receives the stat's Value as argument 0 and its
                    // Measure as argument 1.
                    var format = Localizer.ProfilerMapControl.ToolTipPattern;

                    var statBubble = new MapBubble
                    {
                        Location = new GeoPoint(stat.Location.Latitude, stat.Location.Longitude),
                        Fill = Color.Transparent,
                        Size = legendHelper.GetSize(stat.Measure),
                        Stroke = Color.SteelBlue,
                        StrokeWidth = 1,
                        MarkerType = MarkerType.Pentagon,
                        ToolTipPattern = string.Format(format, stat.Value, stat.Measure)
                    };

                    mapItemStorage.Items.Add(statBubble);
                }

                vectorItemsLayer.Data = mapItemStorage;
                // Every area's layer gets this same name, and only the dictionary key tells the
                // layers apart.
                vectorItemsLayer.Name = "***STATS***";
                layers.Add(areaName, vectorItemsLayer);
            }

            return layers;
        }

        private bool IsAreaProcessorRegistered(MainArea area)
        {
            switch (area)
            {
                case MainArea.US:
                    // Matches on exact runtime type rather than on MainArea, so a subclass of
                    // either helper does not count.
                    return _mapHelpers.Any(mh => mh.GetType() == typeof(UsProfilerMapHelper));
                case MainArea.Canada:
                    return _mapHelpers.Any(mh => mh.GetType() == typeof(CanadaProfilerMapHelper));
                default:
                    // Any other area throws instead of returning false.
                    throw new NotImplementedException("Area can't be processed.");
            }
        }
    }
}
