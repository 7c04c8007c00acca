using System;
using System.IO;
using System.Xml.Serialization;
using VelviNex.Project.Descriptors;

namespace VelviNex.Project.Helpers
{
    public static class ProjectSpecHelper
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ProjectSpec));

        /// <summary>Fills the spec from a project file; false when the file is missing or not a project file.</summary>
        public static bool LoadProject(this ProjectSpec spec, string fileName)
        {
            try
            {
                var loaded = Read(fileName);
                spec.Description = loaded.Description;
                spec.DataSource = loaded.DataSource;
                spec.FinalExportSettings = loaded.FinalExportSettings;
                spec.RunProject = loaded.RunProject;
                spec.ProfilerOptions = loaded.ProfilerOptions;
                spec.MatchDefinition = loaded.MatchDefinition;
                spec.MatchingDataSourcePairs = loaded.MatchingDataSourcePairs;
                spec.MatchResults = loaded.MatchResults;
                spec.AddressVerification = loaded.AddressVerification;
                spec.MasterRecordDeterminant = loaded.MasterRecordDeterminant;
                spec.MergeSettings = loaded.MergeSettings;
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>Reads a project file; throws when it is missing or not a project file.</summary>
        public static ProjectSpec Read(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (ProjectSpec)Serializer.Deserialize(stream);
        }

        /// <summary>Writes a project file, and its folder when there is none.</summary>
        public static void Write(ProjectSpec spec, string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            using (var stream = File.Create(fileName))
                Serializer.Serialize(stream, spec);
        }
    }
}
