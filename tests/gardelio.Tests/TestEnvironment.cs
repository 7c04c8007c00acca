using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace gardelio.Tests
{
    internal static class TestEnvironment
    {
        /// <summary>
        /// Points the per-user folders (application data, settings) of this test run at a fresh
        /// temporary folder, so the tests neither see nor change the user's own.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOwnUserFolders()
        {
            var root = Path.Combine(Path.GetTempPath(), "gardelio.Tests." + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
        }

        /// <summary>A new empty folder under the system's temporary folder.</summary>
        internal static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
