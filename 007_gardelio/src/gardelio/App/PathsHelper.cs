using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using gardelio.Data;

namespace gardelio.App
{
    /// <summary>
    /// Remembers the folder last used in each kind of file dialog, and for each kind of data
    /// source where one is given, in LastVisitedPaths.xml under Paths.LastVisitedPaths.
    /// </summary>
    public static class PathsHelper
    {
        public static string FileName => Path.Combine(Paths.LastVisitedPaths, "LastVisitedPaths.xml");

        /// <summary>
        /// The folder last remembered for the kind, apart for each kind of data source when one is
        /// given. Without one, or when it no longer exists, the projects folder for project files
        /// and the user's documents folder otherwise.
        /// </summary>
        public static string GetLastVisitedPath(VisitedPathKind kind, SourceDb? sourceType = null)
        {
            var path = (string)Find(Load(), kind, sourceType);
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                return path;
            return kind == VisitedPathKind.Projects ? Paths.Projects : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// Remembers the folder for the kind, and the kind of data source when one is given.
        /// Nothing is remembered for a null or empty path (what Path.GetDirectoryName gives for a root).
        /// </summary>
        public static void SetLastVisitedPath(string path, VisitedPathKind kind, SourceDb? sourceType = null)
        {
            if (string.IsNullOrEmpty(path))
                return;
            var document = Load();
            var element = Find(document, kind, sourceType);
            if (element == null)
            {
                element = new XElement("Path", new XAttribute("kind", kind));
                // Source types are kept by value, since several names stand for one kind.
                if (sourceType.HasValue)
                    element.Add(new XAttribute("source", (int)sourceType.Value));
                document.Root.Add(element);
            }
            element.Value = path;
            Directory.CreateDirectory(Paths.LastVisitedPaths);
            document.Save(FileName);
        }

        private static XDocument Load()
        {
            return File.Exists(FileName) ? XDocument.Load(FileName) : new XDocument(new XElement("LastVisitedPaths"));
        }

        private static XElement Find(XDocument document, VisitedPathKind kind, SourceDb? sourceType)
        {
            var source = sourceType.HasValue ? ((int)sourceType.Value).ToString() : null;
            return document.Root.Elements("Path").FirstOrDefault(e => (string)e.Attribute("kind") == kind.ToString() && (string)e.Attribute("source") == source);
        }
    }
}
