using System.IO;
using gardelio.App;

namespace gardelio.DataSources
{
    /// <summary>
    /// The shared data library: the data sources imported once for use by any project.
    /// </summary>
    public class DataSourcesStorage
    {
        /// <summary>The folder of the library's imported tables, "Shared Sources" under the application's folder.</summary>
        public static string SharedSourcesPath { get; } = Path.Combine(Paths.Root, "Shared Sources") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The folder where tables are built while they are imported into the library; a table is
        /// moved to SharedSourcesPath only once it is complete.
        /// </summary>
        public static string SharedSourcesUncompletePath { get; } = Path.Combine(SharedSourcesPath, "Uncomplete") + Path.DirectorySeparatorChar;
    }
}
