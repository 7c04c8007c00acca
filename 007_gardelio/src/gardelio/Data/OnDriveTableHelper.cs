using System;
using System.IO;
using System.Linq;
using System.Text;

namespace gardelio.Data
{
    /// <summary>
    /// Making and finding OnDriveTables by their files.
    /// </summary>
    public static class OnDriveTableHelper
    {
        /// <summary>
        /// A new, empty, writable table with the columns of source (names, types and tags, in
        /// order), kept on disk in path (CommonPath when null) and named name. The files are named
        /// after name too, with characters a file name cannot hold replaced by '_'; files already
        /// there under that name are replaced.
        /// </summary>
        public static OnDriveTable CreateOnDriveTableWithSameStructure(OnDriveTable source, string name, string path = null)
        {
            var table = new OnDriveTable(path, ToFileName(name), FileAccess.ReadWrite, FileShare.ReadWrite, false, false,
                OperationModes.Default, true, OnDriveTable.PrioritiesForMemory.PreferDisk, 0);
            table.Name = name;
            for (var i = 0; i < source.ColumnCount; i++)
                table.AddField(source.GetColumnName(i), source.GetColumnType(i), source.GetTag(i));
            return table;
        }

        /// <summary>Whether path holds a table whose files are named fileNameBase (its header file is there).</summary>
        public static bool Exists(string path, string fileNameBase)
        {
            return File.Exists(OnDriveTable.GetFileName(path, fileNameBase, OnDriveTable.HeaderExtension));
        }

        /// <summary>A file name base no other table has: name made fit for a file name, and a GUID.</summary>
        /// <summary>
        /// Copies the files of the table named fileNameBase in path into targetPath (files of that
        /// name there are replaced) and opens the copy. onProgress (may be null) hears the bytes
        /// copied so far after each file.
        /// </summary>
        public static OnDriveTable CopyTable(string path, string fileNameBase, string targetPath, DataEvents.ProgressDelegate onProgress)
        {
            Directory.CreateDirectory(targetPath);
            var files = new[] { OnDriveTable.HeaderExtension, OnDriveTable.DataExtension, OnDriveTable.IndexExtension }
                .Select(extension => OnDriveTable.GetFileName(path, fileNameBase, extension))
                .Where(File.Exists).ToList();
            var total = files.Sum(file => new FileInfo(file).Length);
            long copied = 0;
            foreach (var file in files)
            {
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
                copied += new FileInfo(file).Length;
                onProgress?.Invoke(copied, string.Empty, "bytes", string.Empty, total);
            }
            return new OnDriveTable(targetPath, fileNameBase);
        }

        internal static string NewFileNameBase(string name)
        {
            var baseName = ToFileName(name ?? string.Empty);
            if (baseName.Length > 40)
                baseName = baseName.Substring(0, 40);
            return (baseName.Length > 0 ? baseName + "_" : string.Empty) + Guid.NewGuid().ToString("N");
        }

        /// <summary>name with the characters a file name cannot hold replaced by '_'.</summary>
        private static string ToFileName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            var result = new StringBuilder(name.Length);
            foreach (var c in name)
                result.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
            return result.ToString();
        }
    }
}
