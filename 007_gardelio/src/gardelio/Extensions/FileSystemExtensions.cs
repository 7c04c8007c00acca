using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace gardelio.Extensions
{
    public static class FileSystemExtensions
    {
        /// <summary>
        /// Whether a file in the folder or its subfolders is open, by this or another program; an
        /// open project keeps its tables open. A folder that does not exist is not in use.
        /// </summary>
        public static bool IsInUse(this DirectoryInfo directory)
        {
            // DirectoryInfo.Exists keeps what it found first, so the folder is looked at afresh.
            if (!Directory.Exists(directory.FullName))
                return false;
            var files = Directory.GetFiles(directory.FullName, "*", SearchOption.AllDirectories);
            if (files.Length == 0)
                return false;
            // Windows refuses to open a file for one program alone while it is open elsewhere;
            // other systems do not, so there the open files of every process are looked at.
            return Path.DirectorySeparatorChar == '\\' ? files.Any(IsOpen) : AnyOpenInProc(new HashSet<string>(files));
        }

        private static bool IsOpen(string file)
        {
            try
            {
                using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Whether a process holds one of the files open: /proc/[pid]/fd holds a link to each
        /// file a process has open. Processes of other users cannot be looked at and are skipped.
        /// </summary>
        private static bool AnyOpenInProc(HashSet<string> files)
        {
            foreach (var process in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
            {
                string[] descriptors;
                try
                {
                    descriptors = Directory.GetFileSystemEntries(Path.Combine(process, "fd"));
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    continue;
                }
                if (descriptors.Any(descriptor => files.Contains(ReadLink(descriptor))))
                    return true;
            }
            return false;
        }

        private static string ReadLink(string link)
        {
            var buffer = new byte[4096];
            var length = readlink(link, buffer, buffer.Length);
            return length > 0 ? Encoding.UTF8.GetString(buffer, 0, length) : string.Empty;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);
    }
}
