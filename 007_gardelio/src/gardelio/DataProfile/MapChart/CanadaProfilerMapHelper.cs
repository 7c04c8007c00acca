using System.Collections.Generic;

namespace gardelio.DataProfile.MapChart
{
    /// <summary>The provinces and territories of Canada, all shown on the Canada map.</summary>
    public class CanadaProfilerMapHelper : ProfilerMapHelper
    {
        public const string CanadaAreaName = "CAN";

        private static readonly Region[] CanadaRegions =
        {
            new Region("AB", "Alberta", CanadaAreaName, 55.00, -115.00),
            new Region("BC", "British Columbia", CanadaAreaName, 53.73, -127.65),
            new Region("MB", "Manitoba", CanadaAreaName, 53.76, -98.81),
            new Region("NB", "New Brunswick", CanadaAreaName, 46.50, -66.16),
            new Region("NL", "Newfoundland and Labrador", CanadaAreaName, 53.14, -57.66),
            new Region("NS", "Nova Scotia", CanadaAreaName, 44.68, -63.74),
            new Region("NT", "Northwest Territories", CanadaAreaName, 64.82, -124.85),
            new Region("NU", "Nunavut", CanadaAreaName, 70.30, -83.11),
            new Region("ON", "Ontario", CanadaAreaName, 50.00, -85.00),
            new Region("PE", "Prince Edward Island", CanadaAreaName, 46.51, -63.42),
            new Region("QC", "Quebec", CanadaAreaName, 52.94, -73.55),
            new Region("SK", "Saskatchewan", CanadaAreaName, 52.94, -106.45),
            new Region("YT", "Yukon", CanadaAreaName, 64.28, -135.00)
        };

        public override MainArea MainArea => MainArea.Canada;

        public override IReadOnlyList<Region> Regions => CanadaRegions;
    }
}
