/*
 * Searches every ready drive for folders named "Geocoder" and for files matching the Accugeo file
 * name, then returns the folder matches followed by the file matches. CollectPaths walks each
 * folder recursively and skips any branch that raises an access or IO error. The Config.acu name
 * is stored and exposed but not used by the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace gardelio.ApplicationSettings
{
    public class AccuZipFilesSearcher
    {
        private string _accugeoFileName;
        private string _configAcuFileName;

        public AccuZipFilesSearcher(string accugeoFileName, string configAcuFileName)
        {
            _accugeoFileName = accugeoFileName;
            _configAcuFileName = configAcuFileName;     
        }

        /// <summary>
        /// Supplies the fixed names "Accugeo.dat" and "Config.acu".
        /// </summary>
        public AccuZipFilesSearcher(): this("Accugeo.dat", "Config.acu")
        {
        }

        public String AccugeoFileName
        {
            get
            {
                return _accugeoFileName;
            }
        }

        public string ConfigAcuFileName
        {
            get
            {
                return _configAcuFileName;
            }
        }

        /// <summary>
        /// Duplicates are kept. The result is an empty list when nothing matches or when no drive
        /// is ready.
        /// </summary>
        public List<String> Search()
        {
            List<string> geocoderFolderPaths = new List<string>();
            List<string> accugeoFilePaths = new List<string>();

            // Drives that are not ready, such as an empty optical drive, are filtered out so their
            // root is never opened.
            var drives = DriveInfo.GetDrives().Where(x => x.IsReady);
            foreach (var drive in drives)
            {
                try
                {
                    // Each folder is walked on its own, so a subfolder that cannot be opened only
                    // drops its own branch, not every Geocoder match on that drive.
                    CollectPaths(drive.RootDirectory.FullName, "Geocoder", false, geocoderFolderPaths);

                    DirectoryInfo folder = new DirectoryInfo(drive.RootDirectory.FullName);

                    var subfolders = folder.GetDirectories("Geocoder", SearchOption.AllDirectories);
                }
                catch (Exception) { }

                // This runs in its own try block, so an exception from the folder search on the
                // same drive does not stop the file search.
                try
                {
                    CollectPaths(drive.RootDirectory.FullName, AccugeoFileName, true, accugeoFilePaths);

                }
                catch (Exception) { continue; }
            }

            List<string> geocoderPaths = new List<string>(geocoderFolderPaths);
            geocoderPaths.AddRange(accugeoFilePaths);
            return geocoderPaths;
        }

        /// <summary>
        /// Matches in the folder itself are added before its subfolders are visited, so results
        /// come out depth-first with parents first. Exceptions other than these two propagate to
        /// the caller.
        /// </summary>
        private static void CollectPaths(string folder, string pattern, bool files, List<string> results)
        {
            try
            {
                results.AddRange(files ? Directory.GetFiles(folder, pattern) : Directory.GetDirectories(folder, pattern));
                // If this listing throws after the matches were added, those matches stay and only
                // this folder's subtree is lost.
                foreach (var subfolder in Directory.GetDirectories(folder))
                {
                    CollectPaths(subfolder, pattern, files, results);
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
        }
    }
}
