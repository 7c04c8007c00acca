using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using gardelio.App;

namespace gardelio.Matching
{
    /// <summary>
    /// The user's application settings, saved as name/value elements in ApplicationSettings.xml
    /// in the application folder. A setting that was never saved has its default.
    /// </summary>
    public static class ApplicationSettings
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static string FileName => Path.Combine(Paths.Root, "ApplicationSettings.xml");

        /// <summary>Where projects keep their data.</summary>
        public static string DataPath
        {
            get => Get(nameof(DataPath), Path.Combine(Paths.Root, "Data") + Path.DirectorySeparatorChar);
            set => Values[nameof(DataPath)] = value;
        }

        /// <summary>Where temporary tables are kept.</summary>
        public static string TempDataPath
        {
            get => Get(nameof(TempDataPath), Path.Combine(Paths.Root, "Temp") + Path.DirectorySeparatorChar);
            set => Values[nameof(TempDataPath)] = value;
        }

        /// <summary>The least free space, in gigabytes, left on the data drive before an operation pauses.</summary>
        public static int MinFreeSpaceOnDriveInGB
        {
            get => int.Parse(Get(nameof(MinFreeSpaceOnDriveInGB), "1"));
            set => Values[nameof(MinFreeSpaceOnDriveInGB)] = value.ToString();
        }

        /// <summary>The least free space, in percent, left on the data drive before an operation pauses.</summary>
        public static double MinFreeSpaceOnDriveInPercents
        {
            get => double.Parse(Get(nameof(MinFreeSpaceOnDriveInPercents), "1"), CultureInfo.InvariantCulture);
            set => Values[nameof(MinFreeSpaceOnDriveInPercents)] = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>As MinFreeSpaceOnDriveInGB, for the drive of the temp data folder.</summary>
        public static int MinFreeSpaceOnTempDriveInGB
        {
            get => int.Parse(Get(nameof(MinFreeSpaceOnTempDriveInGB), "1"));
            set => Values[nameof(MinFreeSpaceOnTempDriveInGB)] = value.ToString();
        }

        /// <summary>As MinFreeSpaceOnDriveInPercents, for the drive of the temp data folder.</summary>
        public static double MinFreeSpaceOnTempDriveInPercents
        {
            get => double.Parse(Get(nameof(MinFreeSpaceOnTempDriveInPercents), "1"), CultureInfo.InvariantCulture);
            set => Values[nameof(MinFreeSpaceOnTempDriveInPercents)] = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Reads the saved settings; without a settings file every setting keeps its default.</summary>
        public static void Load()
        {
            Values.Clear();
            if (!File.Exists(FileName))
                return;
            foreach (var element in XDocument.Load(FileName).Root.Elements())
                Values[element.Name.LocalName] = element.Value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Paths.Root);
            new XDocument(new XElement("ApplicationSettings", Values.Select(v => new XElement(v.Key, v.Value)))).Save(FileName);
        }

        private static string Get(string name, string defaultValue)
        {
            return Values.TryGetValue(name, out var value) ? value : defaultValue;
        }
    }
}
