// Stand-in for the AccuZip address-verification engine (a commercial postal engine with monthly postal data, not
// served by any registry): it opens a data folder, tells the data's release and expiry dates and verifies
// addresses against the data. Its data folder is of its own plain format (see Open), not AccuZip's: a version file
// and a small reference list of addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AccuZip
{
    /// <summary>
    /// The address data of a folder, read by Open. Verify standardises the parts of an address and
    /// looks the address up in the reference list.
    /// </summary>
    public sealed class AccuZipEngine
    {
        /// <summary>The version file in the data folder.</summary>
        private const string ConfigFileName = "Config.acu";

        /// <summary>The reference list, in the data folder's "Database" folder.</summary>
        private const string AddressListFileName = "Addresses.txt";

        private readonly List<ReferenceAddress> _addresses;

        private AccuZipEngine(string releaseDate, DateTime dataExpires, DateTime libraryExpires, List<ReferenceAddress> addresses)
        {
            ReleaseDate = releaseDate;
            DataExpires = dataExpires;
            LibraryExpires = libraryExpires;
            _addresses = addresses;
        }

        /// <summary>The release of the data as year and month ("202612").</summary>
        public string ReleaseDate { get; private set; }

        /// <summary>The last day the data may be used.</summary>
        public DateTime DataExpires { get; private set; }

        /// <summary>The last day the engine may be used.</summary>
        public DateTime LibraryExpires { get; private set; }

        /// <summary>
        /// Reads a data folder. Its "Config.acu" holds lines "Release=yyyyMM", "DataExpires=yyyy-MM-dd"
        /// and "LibraryExpires=yyyy-MM-dd"; its "Database/Addresses.txt" holds one address a line, its
        /// parts separated by tabs: delivery line (house number and street), city, state, ZIP, ZIP+4
        /// (lines starting with # and empty lines are skipped). The reference addresses are
        /// standardised as the input is.
        /// </summary>
        /// <exception cref="DirectoryNotFoundException">The folder does not exist.</exception>
        /// <exception cref="FileNotFoundException">The version file or the reference list is missing.</exception>
        /// <exception cref="InvalidDataException">A line of either file cannot be read.</exception>
        public static AccuZipEngine Open(string dataFolder)
        {
            if (string.IsNullOrEmpty(dataFolder) || !Directory.Exists(dataFolder))
                throw new DirectoryNotFoundException("The address data folder '" + dataFolder + "' does not exist.");

            var configPath = Path.Combine(dataFolder, ConfigFileName);
            var listPath = Path.Combine(Path.Combine(dataFolder, "Database"), AddressListFileName);
            if (!File.Exists(configPath))
                throw new FileNotFoundException("The address data folder has no version file.", configPath);
            if (!File.Exists(listPath))
                throw new FileNotFoundException("The address data folder has no address list.", listPath);

            var config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(configPath))
            {
                var at = line.IndexOf('=');
                if (at > 0)
                    config[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
            }

            string release;
            if (!config.TryGetValue("Release", out release) || release.Length != 6 || !release.All(char.IsDigit))
                throw new InvalidDataException("The version file gives no release as yyyyMM.");

            var addresses = new List<ReferenceAddress>();
            foreach (var line in File.ReadAllLines(listPath))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                    continue;
                var parts = line.Split('\t');
                if (parts.Length != 5)
                    throw new InvalidDataException("An address line has " + parts.Length + " parts instead of 5: " + line);
                var delivery = Standardizer.SplitDeliveryLine(Standardizer.Standardize(parts[0]));
                addresses.Add(new ReferenceAddress
                {
                    HouseNumber = delivery.Key,
                    Street = delivery.Value,
                    City = Standardizer.Standardize(parts[1]),
                    State = Standardizer.Standardize(parts[2]),
                    Zip = Standardizer.Digits(parts[3]),
                    Zip4 = Standardizer.Digits(parts[4])
                });
            }

            return new AccuZipEngine(release, ReadDate(config, "DataExpires"), ReadDate(config, "LibraryExpires"), addresses);
        }

        /// <summary>
        /// Verifies an address given in parts (any may be null or empty). The address is looked for
        /// among the reference addresses of its ZIP code, or of its city and state when the ZIP code is
        /// not in the data; a street name one or two letters off a street of the same house number
        /// there (a quarter of its length at most; two letters swapped count as one) is taken for that
        /// street.
        /// </summary>
        public CassResult Verify(string address, string address2, string city, string state, string zip)
        {
            var delivery = Standardizer.SplitDeliveryLine(Standardizer.Standardize(address));
            var unit = Standardizer.Standardize(address2);
            var inCity = Standardizer.Standardize(city);
            var inState = Standardizer.Standardize(state);
            var inZip = Standardizer.Digits(zip);
            if (inZip.Length > 5)
                inZip = inZip.Substring(0, 5);

            var result = new CassResult
            {
                Address = (delivery.Key + " " + delivery.Value).Trim(),
                Address2 = unit,
                City = inCity,
                State = inState,
                Zip = inZip,
                Zip4 = string.Empty,
                MatchKey = string.Empty
            };

            if (delivery.Value.Length == 0)
            {
                result.ErrorCode = CassResult.NoAddress;
                return result;
            }

            var area = _addresses.Where(a => inZip.Length > 0 && a.Zip == inZip).ToList();
            if (area.Count == 0)
                area = _addresses.Where(a => inCity.Length > 0 && a.City == inCity && a.State == inState).ToList();
            if (area.Count == 0)
            {
                result.ErrorCode = CassResult.ZipNotFound;
                return result;
            }

            var street = area.Where(a => a.Street == delivery.Value).ToList();
            if (street.Count == 0)
            {
                // The closest street name among those with the house number given.
                var closest = area.Where(a => a.HouseNumber == delivery.Key)
                    .Select(a => new { Address = a, Distance = Standardizer.Distance(a.Street, delivery.Value) })
                    .OrderBy(c => c.Distance)
                    .FirstOrDefault();
                if (closest != null && closest.Distance <= Math.Min(2, Math.Max(1, delivery.Value.Length / 4)))
                    street = area.Where(a => a.Street == closest.Address.Street).ToList();
            }

            if (street.Count == 0)
            {
                result.ErrorCode = CassResult.StreetNotFound;
                return result;
            }

            var found = street.FirstOrDefault(a => a.HouseNumber == delivery.Key);
            if (found == null)
            {
                result.ErrorCode = CassResult.HouseNumberNotFound;
                return result;
            }

            result.Address = (found.HouseNumber + " " + found.Street).Trim();
            result.City = found.City;
            result.State = found.State;
            result.Zip = found.Zip;
            result.Zip4 = found.Zip4;
            result.MatchKey = found.Zip + found.Zip4 + "-" + found.HouseNumber + (unit.Length > 0 ? "-" + unit.Replace(" ", string.Empty) : string.Empty);
            result.ErrorCode = string.Empty;
            return result;
        }

        private static DateTime ReadDate(Dictionary<string, string> config, string name)
        {
            string text;
            DateTime date;
            if (!config.TryGetValue(name, out text)
                || !DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                throw new InvalidDataException("The version file gives no " + name + " as yyyy-MM-dd.");
            return date;
        }

        private sealed class ReferenceAddress
        {
            public string HouseNumber;
            public string Street;
            public string City;
            public string State;
            public string Zip;
            public string Zip4;
        }
    }
}
