using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using gardelio.Data;

namespace gardelio.DataProfile.MapChart
{
    /// <summary>The countries a profile map can show.</summary>
    public enum MainArea
    {
        US,
        Canada
    }

    /// <summary>A place on the earth in degrees.</summary>
    public struct GeoLocation
    {
        public GeoLocation(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    /// <summary>
    /// Turns the counts a profile keeps per state or province (a table of the codes, column 0,
    /// and their record counts, column 1) into the bubbles of the maps of one country: for each
    /// map (area name), one unit per state or province at its centre, measured by its count.
    /// </summary>
    public abstract class ProfilerMapHelper
    {
        /// <summary>A state or province: its code and name, the map it is shown on, and its centre.</summary>
        public class Region
        {
            public Region(string code, string name, string areaName, double latitude, double longitude)
            {
                Code = code;
                Name = name;
                AreaName = areaName;
                Location = new GeoLocation(latitude, longitude);
            }

            public string Code { get; }
            public string Name { get; }
            public string AreaName { get; }
            public GeoLocation Location { get; }
        }

        /// <summary>One bubble: where it goes, how many records it stands for, and the state or province.</summary>
        public class StatsUnit
        {
            public GeoLocation Location { get; set; }
            public int Measure { get; set; }
            public string Value { get; set; }
        }

        private static readonly ProfilerMapHelper[] AllHelpers = { new UsProfilerMapHelper(), new CanadaProfilerMapHelper() };

        private List<string> _areasWithVolume = new List<string>();

        public abstract MainArea MainArea { get; }

        /// <summary>The states or provinces of this country.</summary>
        public abstract IReadOnlyList<Region> Regions { get; }

        /// <summary>The maps that got at least one bubble from the last GetAreaStats.</summary>
        public IEnumerable<string> AreasWithVolume => _areasWithVolume;

        /// <summary>
        /// The bubbles of each map of this country from a table of codes and counts. Codes of other
        /// countries and rows without a positive count are left out.
        /// </summary>
        public Task<Dictionary<string, IEnumerable<StatsUnit>>> GetAreaStats(OnDriveTable statsTable)
        {
            return Task.Run(() =>
            {
                var stats = new Dictionary<string, List<StatsUnit>>();
                for (var row = 0; statsTable != null && row < statsTable.RecordCount; row++)
                {
                    var region = Regions.FirstOrDefault(r => r.Code == Convert.ToString(statsTable.GetData(row, 0)));
                    var count = Convert.ToInt32(statsTable.GetData(row, 1));
                    if (region == null || count <= 0)
                        continue;
                    foreach (var areaName in GetAreaNames(region))
                    {
                        if (!stats.ContainsKey(areaName))
                            stats.Add(areaName, new List<StatsUnit>());
                        stats[areaName].Add(new StatsUnit { Location = region.Location, Measure = count, Value = region.Name });
                    }
                }
                _areasWithVolume = stats.Keys.ToList();
                return stats.ToDictionary(s => s.Key, s => (IEnumerable<StatsUnit>)s.Value);
            });
        }

        /// <summary>The maps a state or province is shown on: its own map, and the whole country's.</summary>
        protected virtual IEnumerable<string> GetAreaNames(Region region)
        {
            yield return region.AreaName;
        }

        /// <summary>
        /// The state or province of the US or Canada a value names by its code or its name (case
        /// and surrounding spaces are ignored); null when it names none.
        /// </summary>
        public static Region FindRegion(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            var text = value.Trim();
            foreach (var helper in AllHelpers)
            {
                var region = helper.Regions.FirstOrDefault(r => string.Equals(r.Code, text, StringComparison.OrdinalIgnoreCase)
                                                                || string.Equals(r.Name, text, StringComparison.OrdinalIgnoreCase));
                if (region != null)
                    return region;
            }
            return null;
        }
    }
}
