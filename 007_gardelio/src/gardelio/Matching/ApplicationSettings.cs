using System.Collections.Generic;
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
