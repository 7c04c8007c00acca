using System.IO;

namespace gardelio.FileHelper
{
    public static class ProjectFileHelper
    {
        /// <summary>
        /// The data folder of a project: the project file's name, without its extension, under
        /// the data path of the settings, wherever the project file itself is.
        /// </summary>
        public static DirectoryInfo GetProjectSupplyDirectory(string projectFileName)
        {
            return new DirectoryInfo(Path.Combine(Matching.ApplicationSettings.DataPath, Path.GetFileNameWithoutExtension(projectFileName)));
        }
    }
}
