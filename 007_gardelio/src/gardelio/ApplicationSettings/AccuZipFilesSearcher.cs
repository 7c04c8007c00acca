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

        public List<String> Search()
        {
            List<string> geocoderFolderPaths = new List<string>();
            List<string> accugeoFilePaths = new List<string>();

            // Drives that are not ready, such as an empty disc drive, would throw when their root
            // is read.
            var drives = DriveInfo.GetDrives().Where(x => x.IsReady);
            foreach (var drive in drives)
            {
                try
                {
                    // Directory.GetDirectories with AllDirectories throws on the first subfolder
                    // it cannot open, so one locked folder drops every Geocoder match on that
                    // drive, not just that branch.
                    geocoderFolderPaths.AddRange(Directory.GetDirectories(drive.RootDirectory.FullName, "Geocoder", SearchOption.AllDirectories));

                    DirectoryInfo folder = new DirectoryInfo(drive.RootDirectory.FullName);

                    var subfolders = folder.GetDirectories("Geocoder", SearchOption.AllDirectories);
                }
                catch (Exception) { }

                // This is a separate try so a failed folder scan still lets the file scan run on
                // the same drive.
                try
                {
                    accugeoFilePaths.AddRange(Directory.GetFiles(drive.RootDirectory.FullName, AccugeoFileName, SearchOption.AllDirectories));

                }
                catch (Exception) { continue; }
            }

            // Folder paths come first, then file paths, with nothing else marking which is which.
            List<string> geocoderPaths = new List<string>(geocoderFolderPaths);
            geocoderPaths.AddRange(accugeoFilePaths);
            return geocoderPaths;
        }
    }
}
