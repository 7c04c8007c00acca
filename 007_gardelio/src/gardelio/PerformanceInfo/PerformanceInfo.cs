using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace gardelio.PerformanceInfo
{
    /// <summary>The computer's physical memory, as an error report shows it.</summary>
    public static class PerformanceInfo
    {
        [StructLayout(LayoutKind.Sequential)]
        private class MemoryStatusEx
        {
            public uint Length = (uint)Marshal.SizeOf(typeof(MemoryStatusEx));
            public uint MemoryLoad;
            public ulong TotalPhys;
            public ulong AvailPhys;
            public ulong TotalPageFile;
            public ulong AvailPageFile;
            public ulong TotalVirtual;
            public ulong AvailVirtual;
            public ulong AvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GlobalMemoryStatusEx([In, Out] MemoryStatusEx buffer);

        public static long GetPhysicalAvailableMemoryInMB()
        {
            return Read(status => status.AvailPhys, "MemAvailable:");
        }

        public static long GetTotalMemoryInMB()
        {
            return Read(status => status.TotalPhys, "MemTotal:");
        }

        /// <summary>A figure from Windows' memory status, or else from /proc/meminfo (in kB there); -1 when neither tells.</summary>
        private static long Read(Func<MemoryStatusEx, ulong> fromStatus, string meminfoKey)
        {
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var status = new MemoryStatusEx();
                return GlobalMemoryStatusEx(status) ? (long)(fromStatus(status) / (1024 * 1024)) : -1;
            }
            const string meminfo = "/proc/meminfo";
            var line = File.Exists(meminfo) ? File.ReadLines(meminfo).FirstOrDefault(l => l.StartsWith(meminfoKey)) : null;
            return line != null && long.TryParse(line.Substring(meminfoKey.Length).Trim().Split(' ')[0], out var kb) ? kb / 1024 : -1;
        }
    }

    /// <summary>Whether the process runs as 64 bit.</summary>
    public static class Cls3264bitTest
    {
        public static bool Is64Bit()
        {
            return System.Environment.Is64BitProcess;
        }
    }

    /// <summary>A text that tells this computer apart in an error report.</summary>
    public static class HardwareInfo
    {
        public static string GetPcSignature()
        {
            return "PC: " + System.Environment.MachineName + ", " + System.Environment.ProcessorCount + " processors, " + System.Environment.OSVersion;
        }
    }
}
