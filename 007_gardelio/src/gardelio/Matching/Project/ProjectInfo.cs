using System;
using System.Data;
using gardelio.Data;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// A matching project: its data sources, settings and results, kept in a project file and a
    /// data folder.
    /// </summary>
    public class ProjectInfo : IDisposable
    {
        /// <summary>A blank project that keeps its data in the application's data folders.</summary>
        public ProjectInfo()
            : this(ApplicationSettings.DataPath, ApplicationSettings.DataPath, ApplicationSettings.TempDataPath)
        {
        }

        /// <summary>A blank project with the given folders; null folders mean the project uses none.</summary>
        public ProjectInfo(string dataPath, string uncompleteDataPath, string tempDataPath)
        {
            DataPath = dataPath;
            UncompleteDataPath = uncompleteDataPath;
            TempDataPath = tempDataPath;
        }

        public string DataPath { get; private set; }
        public string UncompleteDataPath { get; private set; }
        public string TempDataPath { get; private set; }

        public FinalExportSettings FinalExportSettings { get; set; } = new FinalExportSettings();

        /// <summary>The table a project's data sources are saved in: one row per source, holding its reader configuration.</summary>
        public static DataTable CreateDataSetsTable()
        {
            var table = new DataTable("DataSets");
            ReaderConfiguration.AddColumns(table);
            return table;
        }

        public void Dispose()
        {
        }
    }
}
