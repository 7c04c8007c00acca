using System;
using System.IO;
using gardelio.IO;

namespace gardelio.ApplicationSettings
{
    public static class DriveSpaceHelper
    {
        /// <summary>
        /// Whether the drive holding the directory still has the minimum free space the settings
        /// ask for, in gigabytes and in percent; the temp settings apply under the temp data
        /// folder, the data settings elsewhere. Returns the free bytes and percent found.
        /// </summary>
        public static bool IsMinSpaceOnDriveFree(string directory, out ulong freeBytes, out double percentFree)
        {
            IOHelper.GetDiskFreeSpace(directory, out freeBytes, out var totalBytes, out _);
            percentFree = totalBytes > 0 ? 100.0 * freeBytes / totalBytes : 100;
            var fullPath = Path.GetFullPath(directory);

            var tempPath = Path.GetFullPath(Matching.ApplicationSettings.TempDataPath);
            var onTemp = fullPath.StartsWith(tempPath, StringComparison.Ordinal);
            var minGb = onTemp ? Matching.ApplicationSettings.MinFreeSpaceOnTempDriveInGB : Matching.ApplicationSettings.MinFreeSpaceOnDriveInGB;
            var minPercents = onTemp ? Matching.ApplicationSettings.MinFreeSpaceOnTempDriveInPercents : Matching.ApplicationSettings.MinFreeSpaceOnDriveInPercents;
            return freeBytes >= (ulong)minGb * 1024 * 1024 * 1024 && percentFree >= minPercents;
        }
    }
}
