using System;

namespace gardelio.AutoUpdate
{
    /// <summary>
    /// Asks the update service (through WcfProxy and its endpoint configuration) for the newest
    /// versions, and compares them with those installed.
    /// </summary>
    public class AutoUpdateManager
    {
        private static readonly Lazy<AutoUpdateManager> s_current = new Lazy<AutoUpdateManager>(() => new AutoUpdateManager());

        public static AutoUpdateManager Current => s_current.Value;

        public UpdateRecord GetMostRecentDmeRecord()
        {
            UpdateRecord record = null;
            WcfProxy<IDmeUpdateService>.Use(service => record = service.GetMostRecentDmeRecord());
            return record;
        }

        public UpdateRecord GetMostRecentCassRecord()
        {
            UpdateRecord record = null;
            WcfProxy<IDmeUpdateService>.Use(service => record = service.GetMostRecentCassRecord());
            return record;
        }

        public string GetDmeUpdateLink()
        {
            string link = null;
            WcfProxy<IDmeUpdateService>.Use(service => link = service.GetDmeUpdateLink());
            return link;
        }

        /// <summary>Whether the service offers a newer program than the version given.</summary>
        public bool IsDmeUpdateRequired(string installedVersion)
        {
            return IsNewer(GetMostRecentDmeRecord(), installedVersion);
        }

        /// <summary>Whether the service offers newer address data than the version given.</summary>
        public bool IsCassUpdateRequired(string installedVersion)
        {
            return IsNewer(GetMostRecentCassRecord(), installedVersion);
        }

        private static bool IsNewer(UpdateRecord record, string installedVersion)
        {
            Version offered, installed;
            return record != null && Version.TryParse(record.Version, out offered)
                && (!Version.TryParse(installedVersion, out installed) || offered > installed);
        }
    }
}
