/*
 * Gets a text description of the Windows version once and caches it for later reads. It uses the
 * first line printed by a hidden cmd.exe session running ver, and falls back to
 * Environment.OSVersion if starting or talking to the process throws.
 */
using System;
using System.Diagnostics;

namespace gardelio.ErrorHandler
{
    public static class OSVersionHelper
    {
        private static string s_osVersion;
        public static string OSVersion
        {
            get
            {
                // ReadLine returns null when there is no output, so such a result is not cached
                // and the process runs again on the next read.
                if (s_osVersion == null)
                {
                    s_osVersion = GetOSVersion();
                }
                return s_osVersion;
            }
        }
        private static string GetOSVersion()
        {
            string methodResult = string.Empty;
            using (Process console = new Process())
            {
                try
                {
                    console.StartInfo.FileName = "cmd.exe";
                    console.StartInfo.UseShellExecute = false;
                    console.StartInfo.RedirectStandardInput = true;
                    console.StartInfo.RedirectStandardOutput = true;
                    console.StartInfo.CreateNoWindow = true;
                    console.Start();
                    console.StandardInput.WriteLine("cls & ver");
                    console.StandardInput.Flush();
                    // Closing input lets cmd.exe reach end of input and exit, so that WaitForExit
                    // can return.
                    console.StandardInput.Close();
                    console.WaitForExit();
                    methodResult = console.StandardOutput.ReadLine();
                }
                catch
                {
                    methodResult = Environment.OSVersion.ToString();
                }
            }
            return methodResult;
        }
    }
}
