/*
 * Loads referenced assemblies from zip-compressed resources embedded in this assembly when the
 * runtime cannot find them on its own. RegisterAssemblyResolver first reads an embedded XML table
 * that maps assembly file names to resource names, then hooks AppDomain.AssemblyResolve. Each
 * resolve request is turned into a file name and checked against a cache of already loaded
 * assemblies, and then against the table. A table hit unzips the resource and loads the bytes.
 * Initialize only raises the Initialized flag and triggers the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace VelviNex.Common.UI
{
    /// <summary>
    /// https://www.devexpress.com/Support/Center/Example/Details/T569907
    /// </summary>
    public static class ModuleInitializer
    {
        #region Static

        private static readonly Assembly _thisAssembly;
        private static readonly Dictionary<string, string> _assemblies;
        private static readonly Dictionary<string, Assembly> _loadedAssemblies;

        /// <summary>
        /// The static constructor runs before any member is used, so the dictionaries exist before
        /// the resolver reads or writes them.
        /// </summary>
        static ModuleInitializer()
        {
            _thisAssembly = Assembly.GetExecutingAssembly();
            _assemblies = new Dictionary<string, string>();
            _loadedAssemblies = new Dictionary<string, Assembly>();
        }

        #endregion

        private static bool _initialized = false;
        public static bool Initialized => _initialized;

        public static void Initialize()
        {
            _initialized = true;
        }

        /// <summary>
        /// The table must be filled before the handler is attached, or an early resolve request
        /// would find no entries and return null.
        /// </summary>
        internal static void RegisterAssemblyResolver()
        {
            ReadEmbeddedAssembliesTable();
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        #region Private members

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs a)
        {
            var strAssemblyName = new AssemblyName(a.Name).Name + ".dll";
            // The cache check comes first, so a second request for the same name reuses the loaded
            // assembly rather than calling Add again with a duplicate key.
            if (_loadedAssemblies.TryGetValue(strAssemblyName, out var assembly)) return assembly;
            string resourceName;
            // Returning null tells the runtime this handler cannot supply the assembly.
            return !_assemblies.TryGetValue(strAssemblyName, out resourceName)
                ? null
                : LoadAssemblyFromZip(strAssemblyName, resourceName);
        }

        private static Assembly LoadAssemblyFromZip(string dllName, string resourceName)
        {
            // The resource name is the table's FileName value prefixed with the Data namespace.
            using (var compressed = _thisAssembly.GetManifestResourceStream("VelviNex.Common.UI.Data." + resourceName))
            {
                if (compressed == null) return null;

                using (var zip = new ZipArchive(compressed, ZipArchiveMode.Read))
                {
                    // Only the first entry of the archive is used, since each resource is expected
                    // to hold one DLL.
                    var entry = zip.Entries.FirstOrDefault();
                    if (entry == null) return null;

                    var buffer = new byte[entry.Length];
                    using (var stream = entry.Open())
                    {
                        var offset = 0;
                        int read;
                        // Stream.Read may return fewer bytes than asked for, so reading loops
                        // until the buffer is full or the stream ends.
                        while (offset < buffer.Length &&
                               (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
                            offset += read;
                    }

                    var loadedAssembly = Assembly.Load(buffer);
                    _loadedAssemblies.Add(dllName, loadedAssembly);
                    return loadedAssembly;
                }
            }
        }

        private static void ReadEmbeddedAssembliesTable()
        {
            using (var stream =
                _thisAssembly.GetManifestResourceStream("VelviNex.Common.UI.AssemblyList.xml"))
            {
                if (stream == null) return;
                var doc = new XmlDocument();
                doc.Load(stream);
                // Items are read from AssemblyList/Item elements, each with Name and FileName
                // attributes.
                var nodes = doc.SelectNodes("AssemblyList/Item");
                if (nodes == null) return;

                foreach (XmlNode node in nodes)
                {
                    if (node.Attributes == null) continue;
                    string assemblyName = node.Attributes["Name"].Value;
                    string fileName = node.Attributes["FileName"].Value;
                    // If a name appears twice, the first entry wins.
                    if (!_assemblies.ContainsKey(assemblyName)) _assemblies.Add(assemblyName, fileName);
                }
            }
        }

        #endregion
    }
}
