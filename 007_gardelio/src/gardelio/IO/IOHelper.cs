using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace gardelio.IO
{
    /// <summary>Folder and file operations of the program.</summary>
    public static class IOHelper
    {
        /// <summary>
        /// Creates the folder (and its parents) unless it exists. Returns whether the folder
        /// exists afterwards; a folder that cannot be created gives false instead of an error.
        /// </summary>
        public static bool CreateDirectoryIfNotExist(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether the folder exists and the user may write into it (a probe file is created and
        /// deleted). A null or empty path gives false.
        /// </summary>
        public static bool FolderAccessible(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
                return false;
            try
            {
                using (File.Create(Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp"), 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether the file may be written: its folder exists and the user may write into it.
        /// A null, empty or malformed file name gives false.
        /// </summary>
        public static bool CheckIfAccessIsAllowed(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return false;
            try
            {
                return FolderAccessible(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
            {
                return false;
            }
        }

        /// <summary>
        /// The full form of a path without trailing separators (a root keeps its own), so that
        /// two spellings of one folder compare equal: "C:\Data\" and "C:\Data" both give "C:\Data".
        /// </summary>
        public static string NormalizePath(string path)
        {
            var fullPath = Path.GetFullPath(path);
            var root = Path.GetPathRoot(fullPath);
            return fullPath.Length > root.Length ? fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) : fullPath;
        }

        /// <summary>
        /// The file name with the suffix before its extension, in the same folder:
        /// "C:\out\data.csv" with "_pairs" gives "C:\out\data_pairs.csv". A database export has no
        /// file name, and keeps it empty.
        /// </summary>
        public static string AddSuffixToFileName(string fileName, string suffix)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            return Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty,
                Path.GetFileNameWithoutExtension(fileName) + suffix + Path.GetExtension(fileName));
        }

        /// <summary>
        /// Deletes every file and subfolder in the folder and keeps the folder itself, so it can
        /// then be deleted without recursion. A folder that does not exist is left alone.
        /// </summary>
        public static void RemoveAllFiles(string path)
        {
            if (!Directory.Exists(path))
                return;
            foreach (var file in Directory.GetFiles(path))
                File.Delete(file);
            foreach (var folder in Directory.GetDirectories(path))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// The space of the drive that holds the path (which need not exist): the bytes free for
        /// the user, the drive's size and its free bytes. Returns false, with zeros, when no
        /// ready drive holds the path.
        /// </summary>
        public static bool GetDiskFreeSpace(string path, out ulong freeBytesAvailable, out ulong totalNumberOfBytes, out ulong totalNumberOfFreeBytes)
        {
            var fullPath = Path.GetFullPath(path);
            var drive = DriveInfo.GetDrives()
                .Where(d => d.IsReady && fullPath.StartsWith(d.RootDirectory.FullName, PathComparison))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .FirstOrDefault();
            freeBytesAvailable = drive == null ? 0 : (ulong)drive.AvailableFreeSpace;
            totalNumberOfBytes = drive == null ? 0 : (ulong)drive.TotalSize;
            totalNumberOfFreeBytes = drive == null ? 0 : (ulong)drive.TotalFreeSpace;
            return drive != null;
        }

        /// <summary>
        /// Moves the files of the old folder and its subfolders that match any of the patterns
        /// ("*.data", "config.xml", …) to the same places under the new folder, all or none: when
        /// one file cannot be moved (it is in use, or a file of that name is already there), the
        /// files moved so far are moved back, the problem names the file, the warning names any
        /// file that could not be moved back, and false is returned. After a complete move the
        /// subfolders it emptied are deleted; the warning names those kept because they still
        /// hold other files or folders.
        /// </summary>
        public static bool MoveAllFilesOrRollback(string oldPath, string newPath, string[] patterns, out string problem, out string warning)
        {
            problem = string.Empty;
            var warnings = new List<string>();
            var files = patterns.SelectMany(pattern => Directory.GetFiles(oldPath, pattern, SearchOption.AllDirectories))
                .Distinct(StringComparer.Ordinal).ToList();
            var moved = new List<KeyValuePair<string, string>>();
            foreach (var file in files)
            {
                var target = Path.Combine(newPath, file.Substring(oldPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Move(file, target);
                    moved.Add(new KeyValuePair<string, string>(file, target));
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    problem = "Unable to move \"" + file + "\" to \"" + target + "\": " + ex.Message;
                    moved.Reverse();
                    foreach (var pair in moved)
                    {
                        try
                        {
                            File.Move(pair.Value, pair.Key);
                        }
                        catch (Exception rollbackEx) when (rollbackEx is IOException || rollbackEx is UnauthorizedAccessException)
                        {
                            warnings.Add("Unable to move \"" + pair.Value + "\" back to \"" + pair.Key + "\": " + rollbackEx.Message);
                        }
                    }
                    warning = string.Join(Environment.NewLine, warnings);
                    return false;
                }
            }

            var oldRoot = NormalizePath(oldPath);
            var emptied = moved.Select(pair => Path.GetDirectoryName(pair.Key)).Distinct(StringComparer.Ordinal)
                .Where(folder => NormalizePath(folder) != oldRoot).OrderByDescending(folder => folder.Length);
            foreach (var folder in emptied)
            {
                if (Directory.EnumerateFileSystemEntries(folder).Any())
                    warnings.Add("The folder \"" + folder + "\" is kept: it still holds files or folders that were not moved.");
                else
                    Directory.Delete(folder);
            }
            warning = string.Join(Environment.NewLine, warnings);
            return true;
        }

        /// <summary>Paths differ in case only on a Windows file system.</summary>
        internal static StringComparison PathComparison => Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
    }
}
