using System;
using System.IO;
using gardelio.IO;

namespace gardelio.App
{
    /// <summary>
    /// The application's folder layout under the user's application-data folder. Every folder
    /// ends with a directory separator. The projects and data folders follow the user's
    /// settings (Matching.ApplicationSettings.ProjectsPath and DataPath).
    /// </summary>
    public static class Paths
    {
        /// <summary>The application's own folder: GardeLio/VelviNexEnterprise under the user's application data.</summary>
        public static string Root { get; } = Folder(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GardeLio", "VelviNexEnterprise");

        /// <summary>The scheduled tasks and the agent's logs.</summary>
        public static string ScheduledTasks { get; } = Folder(Root, "Scheduled Tasks");

        /// <summary>The project files (*.dmeproj): the folder set in the settings.</summary>
        public static string Projects => WithSeparator(Matching.ApplicationSettings.ProjectsPath);

        /// <summary>The folder of the projects' data folders: the one set in the settings.</summary>
        public static string DataPath => WithSeparator(Matching.ApplicationSettings.DataPath);

        /// <summary>Automatic backups of the open project.</summary>
        public static string Backup { get; } = Folder(Root, "Backup");

        /// <summary>Downloads and other short-lived files.</summary>
        public static string Temp { get; } = Folder(Root, "Temp");

        /// <summary>Temporary databases.</summary>
        public static string TempDb { get; } = Folder(Root, "TempDb");

        /// <summary>Error reports, written when the program fails.</summary>
        public static string ErrorLog { get; } = Folder(Root, "ErrorLog");

        /// <summary>The program's logs.</summary>
        public static string Logs { get; } = Folder(Root, "Logs");

        /// <summary>Data the program comes with: map shapes (map\*.shp) and the folders below.</summary>
        public static string CommonDataPath { get; } = Folder(Root, "Common Data");

        /// <summary>WordSmith dictionaries.</summary>
        public static string Dictionaries { get; } = Folder(CommonDataPath, "Dictionaries");

        /// <summary>Files the program needs for its transformations; a missing one means a broken installation.</summary>
        public static string Internal { get; } = Folder(CommonDataPath, "Internal");

        /// <summary>Syntax-highlighting definitions of the script editor.</summary>
        public static string Syntax { get; } = Folder(CommonDataPath, "Syntax");

        /// <summary>The proper-case options.</summary>
        public static string ProperCaseStorage { get; } = Folder(Root, "ProperCase");

        /// <summary>What the program learnt for predicting transformation types.</summary>
        public static string Predictions { get; } = Folder(Root, "Predictions");

        /// <summary>The e-mail cleaner's data.</summary>
        public static string EmailCleaner { get; } = Folder(Root, "EmailCleaner");

        /// <summary>Import scripts, with one folder per kind below.</summary>
        public static string Scripts { get; } = Folder(Root, "Scripts");

        public static string ExcelScripts { get; } = Folder(Scripts, "Excel");

        public static string MySqlScripts { get; } = Folder(Scripts, "MySql");

        public static string SqlServerScripts { get; } = Folder(Scripts, "SqlServer");

        /// <summary>Where exported files go unless the user picks another folder.</summary>
        public static string Export { get; } = Folder(Root, "Export");

        /// <summary>The folders last visited in file dialogs (see PathsHelper).</summary>
        public static string LastVisitedPaths { get; } = Folder(Root, "LastVisitedPaths");

        /// <summary>Saved regular expressions.</summary>
        public static string Regex { get; } = Folder(Root, "Regex");

        /// <summary>Saved reports.</summary>
        public static string SavedReports { get; } = Folder(Root, "SavedReports");

        /// <summary>Raised when the projects folder changes (ProjectsPath set or loaded with another folder).</summary>
        public static event EventHandler ProjectPathChanged;

        /// <summary>
        /// Creates every application folder that does not exist yet, the projects and data
        /// folders of the settings included. A folder that cannot be created is left out.
        /// </summary>
        public static void CreateAppDirsIfNotExist()
        {
            foreach (var folder in new[] { Root, ScheduledTasks, Projects, DataPath, Backup, Temp, TempDb, ErrorLog, Logs,
                         CommonDataPath, Dictionaries, Internal, Syntax, ProperCaseStorage, Predictions, EmailCleaner, Scripts,
                         ExcelScripts, MySqlScripts, SqlServerScripts, Export, LastVisitedPaths, Regex, SavedReports })
                IOHelper.CreateDirectoryIfNotExist(folder);
        }

        internal static void OnProjectPathChanged()
        {
            ProjectPathChanged?.Invoke(null, EventArgs.Empty);
        }

        private static string Folder(params string[] parts)
        {
            return Path.Combine(parts) + Path.DirectorySeparatorChar;
        }

        private static string WithSeparator(string folder)
        {
            return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
        }
    }
}
