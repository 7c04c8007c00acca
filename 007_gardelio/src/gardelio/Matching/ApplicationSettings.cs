using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using gardelio.App;
using gardelio.IO;

namespace gardelio.Matching
{
    /// <summary>
    /// The user's application settings, saved as name/value elements in ApplicationSettings.xml
    /// in the application folder. A setting that was never saved has its default.
    /// </summary>
    public static class ApplicationSettings
    {
        /// <summary>The folder GetSafeTempDataPath puts temporary tables in, inside a folder not kept for them.</summary>
        private const string SafeTempFolderName = "VelviNexTemp";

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
            get => Get(nameof(TempDataPath), Paths.Temp);
            set => Values[nameof(TempDataPath)] = value;
        }

        /// <summary>
        /// Where the project files are kept (Paths.Projects follows it). Setting another folder
        /// raises Paths.ProjectPathChanged.
        /// </summary>
        public static string ProjectsPath
        {
            get => Get(nameof(ProjectsPath), Path.Combine(Paths.Root, "Projects") + Path.DirectorySeparatorChar);
            set
            {
                var changed = !value.PathsAreEqual(ProjectsPath);
                Values[nameof(ProjectsPath)] = value;
                if (changed)
                    Paths.OnProjectPathChanged();
            }
        }

        /// <summary>The look of the program (a skin name).</summary>
        public static string SkinName
        {
            get => Get(nameof(SkinName), "DevExpress Style");
            set => Values[nameof(SkinName)] = value;
        }

        /// <summary>Whether the program looks for a new version and new address data when it starts.</summary>
        public static bool CheckForUpdates
        {
            get => bool.Parse(Get(nameof(CheckForUpdates), bool.TrueString));
            set => Values[nameof(CheckForUpdates)] = value.ToString();
        }

        /// <summary>Where a finished match run is reported; empty sends no mail.</summary>
        public static string Email
        {
            get => Get(nameof(Email), string.Empty);
            set => Values[nameof(Email)] = value;
        }

        /// <summary>The folder of the address-verification (AccuZip/CASS) data; empty when not set.</summary>
        public static string AccuPath
        {
            get => Get(nameof(AccuPath), string.Empty);
            set => Values[nameof(AccuPath)] = value;
        }

        /// <summary>The geocoding data file without its ".dat" extension; empty when not set.</summary>
        public static string GeoCodePath
        {
            get => Get(nameof(GeoCodePath), string.Empty);
            set => Values[nameof(GeoCodePath)] = value;
        }

        /// <summary>Whether the address data folder and the geocoding file (GeoCodePath + ".dat") both exist.</summary>
        public static bool CassDirsExist => !string.IsNullOrEmpty(AccuPath) && Directory.Exists(AccuPath) && File.Exists(GeoCodePath + ".dat");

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

        /// <summary>The same as SettingsValid().</summary>
        public static bool AreValid => SettingsValid();

        /// <summary>Whether the data, temp data and projects folders exist and can be written to.</summary>
        public static bool SettingsValid()
        {
            return IOHelper.FolderAccessible(DataPath) && IOHelper.FolderAccessible(TempDataPath) && IOHelper.FolderAccessible(ProjectsPath);
        }

        /// <summary>
        /// The folder temporary tables may be kept in when the user picks the given one, ending
        /// with a separator. Temporary tables are deleted freely, so a folder that is not theirs
        /// alone (a drive root, the system's temp folder, a well-known folder of the user or the
        /// system, the application folder, the data or projects folder) gets a VelviNexTemp folder
        /// inside it. An empty path gives the default temp data folder.
        /// </summary>
        public static string GetSafeTempDataPath(string tempDataPath)
        {
            if (string.IsNullOrWhiteSpace(tempDataPath))
                return Paths.Temp;
            var folder = IOHelper.NormalizePath(tempDataPath);
            var sharedFolders = new[]
                {
                    Environment.SpecialFolder.UserProfile, Environment.SpecialFolder.Desktop, Environment.SpecialFolder.MyDocuments,
                    Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.Windows, Environment.SpecialFolder.System,
                    Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86
                }
                .Select(Environment.GetFolderPath)
                .Concat(new[] { Path.GetPathRoot(folder), Path.GetTempPath(), Paths.Root, DataPath, ProjectsPath });
            if (sharedFolders.Any(shared => !string.IsNullOrEmpty(shared) && folder.PathsAreEqual(shared)))
                folder = Path.Combine(folder, SafeTempFolderName);
            return folder + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Reads the saved settings; without a settings file every setting keeps its default.
        /// Raises Paths.ProjectPathChanged when the projects folder read differs from the one before.
        /// </summary>
        public static void Load()
        {
            var projectsPath = ProjectsPath;
            Values.Clear();
            if (File.Exists(FileName))
            {
                foreach (var element in XDocument.Load(FileName).Root.Elements())
                    Values[element.Name.LocalName] = element.Value;
            }
            if (!projectsPath.PathsAreEqual(ProjectsPath))
                Paths.OnProjectPathChanged();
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
