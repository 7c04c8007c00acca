using System.Collections.Generic;

namespace gardelio.DataProfile.MapChart
{
    /// <summary>
    /// The states of the US, the District of Columbia and the territories the maps show. The
    /// states and DC are shown on the US map; Alaska, Hawaii, Puerto Rico, the US Virgin Islands
    /// and Guam on the US map and on their own.
    /// </summary>
    public class UsProfilerMapHelper : ProfilerMapHelper
    {
        public const string UsAreaName = "US";

        private static readonly Region[] UsRegions =
        {
            new Region("AL", "Alabama", UsAreaName, 32.79, -86.83),
            new Region("AK", "Alaska", "AK", 63.59, -154.49),
            new Region("AZ", "Arizona", UsAreaName, 34.29, -111.66),
            new Region("AR", "Arkansas", UsAreaName, 34.90, -92.44),
            new Region("CA", "California", UsAreaName, 37.18, -119.47),
            new Region("CO", "Colorado", UsAreaName, 38.99, -105.55),
            new Region("CT", "Connecticut", UsAreaName, 41.62, -72.73),
            new Region("DE", "Delaware", UsAreaName, 38.99, -75.51),
            new Region("DC", "District of Columbia", UsAreaName, 38.90, -77.03),
            new Region("FL", "Florida", UsAreaName, 28.63, -82.45),
            new Region("GA", "Georgia", UsAreaName, 32.64, -83.44),
            new Region("HI", "Hawaii", "HI", 20.29, -156.37),
            new Region("ID", "Idaho", UsAreaName, 44.35, -114.61),
            new Region("IL", "Illinois", UsAreaName, 40.04, -89.20),
            new Region("IN", "Indiana", UsAreaName, 39.89, -86.28),
            new Region("IA", "Iowa", UsAreaName, 42.08, -93.50),
            new Region("KS", "Kansas", UsAreaName, 38.49, -98.38),
            new Region("KY", "Kentucky", UsAreaName, 37.53, -85.30),
            new Region("LA", "Louisiana", UsAreaName, 31.07, -91.99),
            new Region("ME", "Maine", UsAreaName, 45.37, -69.24),
            new Region("MD", "Maryland", UsAreaName, 39.06, -76.80),
            new Region("MA", "Massachusetts", UsAreaName, 42.26, -71.81),
            new Region("MI", "Michigan", UsAreaName, 44.35, -85.41),
            new Region("MN", "Minnesota", UsAreaName, 46.28, -94.31),
            new Region("MS", "Mississippi", UsAreaName, 32.74, -89.67),
            new Region("MO", "Missouri", UsAreaName, 38.36, -92.46),
            new Region("MT", "Montana", UsAreaName, 47.05, -109.63),
            new Region("NE", "Nebraska", UsAreaName, 41.54, -99.80),
            new Region("NV", "Nevada", UsAreaName, 39.33, -116.63),
            new Region("NH", "New Hampshire", UsAreaName, 43.68, -71.58),
            new Region("NJ", "New Jersey", UsAreaName, 40.19, -74.67),
            new Region("NM", "New Mexico", UsAreaName, 34.41, -106.11),
            new Region("NY", "New York", UsAreaName, 42.95, -75.53),
            new Region("NC", "North Carolina", UsAreaName, 35.56, -79.39),
            new Region("ND", "North Dakota", UsAreaName, 47.45, -100.47),
            new Region("OH", "Ohio", UsAreaName, 40.29, -82.79),
            new Region("OK", "Oklahoma", UsAreaName, 35.59, -97.49),
            new Region("OR", "Oregon", UsAreaName, 43.93, -120.56),
            new Region("PA", "Pennsylvania", UsAreaName, 40.88, -77.80),
            new Region("RI", "Rhode Island", UsAreaName, 41.68, -71.56),
            new Region("SC", "South Carolina", UsAreaName, 33.92, -80.90),
            new Region("SD", "South Dakota", UsAreaName, 44.44, -100.23),
            new Region("TN", "Tennessee", UsAreaName, 35.86, -86.35),
            new Region("TX", "Texas", UsAreaName, 31.48, -99.33),
            new Region("UT", "Utah", UsAreaName, 39.31, -111.67),
            new Region("VT", "Vermont", UsAreaName, 44.07, -72.67),
            new Region("VA", "Virginia", UsAreaName, 37.52, -78.85),
            new Region("WA", "Washington", UsAreaName, 47.38, -120.45),
            new Region("WV", "West Virginia", UsAreaName, 38.64, -80.62),
            new Region("WI", "Wisconsin", UsAreaName, 44.62, -89.99),
            new Region("WY", "Wyoming", UsAreaName, 42.99, -107.55),
            new Region("PR", "Puerto Rico", "PR", 18.22, -66.59),
            new Region("VI", "US Virgin Islands", "VI", 18.34, -64.90),
            new Region("GU", "Guam", "GU", 13.44, 144.79)
        };

        public override MainArea MainArea => MainArea.US;

        public override IReadOnlyList<Region> Regions => UsRegions;

        protected override IEnumerable<string> GetAreaNames(Region region)
        {
            yield return UsAreaName;
            if (region.AreaName != UsAreaName)
                yield return region.AreaName;
        }
    }
}
