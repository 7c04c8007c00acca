using System;
using System.IO;

namespace VelviNex.SchedulerNamespace.Utilities.FileUtilities
{
    public static class ProjectFileUtility
    {
        /// <summary>
        /// Whether two names are of one project file: their full paths are compared ignoring case,
        /// as the main window compares project files. An empty name is no file.
        /// </summary>
        public static bool IsSameFile(string fileName, string otherFileName)
        {
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(otherFileName))
                return false;
            return string.Equals(Path.GetFullPath(fileName), Path.GetFullPath(otherFileName), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
