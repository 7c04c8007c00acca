using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using gardelio.App;

namespace gardelio.DataSources
{
    /// <summary>
    /// The shared data library: the data sources imported once for use by any project. Its list of
    /// sources is kept in a file (SourcesConfigFile) beside their tables.
    /// </summary>
    public class DataSourcesStorage
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<DataSourceDescription>));

        /// <summary>The folder of the library's imported tables, "Shared Sources" under the application's folder.</summary>
        public static string SharedSourcesPath { get; } = Path.Combine(Paths.Root, "Shared Sources") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The folder where tables are built while they are imported into the library; a table is
        /// moved to SharedSourcesPath only once it is complete.
        /// </summary>
        public static string SharedSourcesUncompletePath { get; } = Path.Combine(SharedSourcesPath, "Uncomplete") + Path.DirectorySeparatorChar;

        /// <summary>The file that lists the library's sources.</summary>
        public static string SourcesConfigFile { get; } = Path.Combine(SharedSourcesPath, "DataSources.xml");

        public List<DataSourceDescription> Sources { get; private set; } = new List<DataSourceDescription>();

        /// <summary>Reads the list of sources from a file; a missing file gives an empty list.</summary>
        public void LoadSources(string fileName)
        {
            if (!File.Exists(fileName))
            {
                Sources = new List<DataSourceDescription>();
                return;
            }
            using (var stream = File.OpenRead(fileName))
                Sources = (List<DataSourceDescription>)Serializer.Deserialize(stream);
        }

        public void SaveSources(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            using (var stream = File.Create(fileName))
                Serializer.Serialize(stream, Sources);
        }

        /// <summary>Adds a source, replacing one of the same name from the same project.</summary>
        public void AddSource(DataSourceDescription source)
        {
            Sources.RemoveAll(s => string.Equals(s.Name, source.Name, StringComparison.OrdinalIgnoreCase) && s.ProjectName == source.ProjectName);
            Sources.Add(source);
        }
    }
}
