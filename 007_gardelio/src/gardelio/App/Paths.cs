using System;
using System.IO;

namespace gardelio.App
{
    /// <summary>
    /// The application's folder layout under the user's application-data folder. Every folder
    /// ends with a directory separator.
    /// </summary>
    public static class Paths
    {
        /// <summary>The application's own folder: GardeLio/VelviNexEnterprise under the user's application data.</summary>
        public static string Root { get; } = Folder(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GardeLio", "VelviNexEnterprise");

        /// <summary>The scheduled tasks and the agent's logs.</summary>
        public static string SchgardeliodTasks { get; } = Folder(Root, "Scheduled Tasks");

        /// <summary>Creates every application folder that does not exist yet.</summary>
        public static void CreateAppDirsIfNotExist()
        {
            foreach (var folder in new[] { Root, SchgardeliodTasks })
                Directory.CreateDirectory(folder);
        }

        private static string Folder(params string[] parts)
        {
            return Path.Combine(parts) + Path.DirectorySeparatorChar;
        }
    }
}
