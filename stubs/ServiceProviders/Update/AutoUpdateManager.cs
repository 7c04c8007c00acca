// Stand-in for the maker's update service (a server of the maker that tells the newest program and
// address-data releases; it cannot be had): it knows no release, so no update is ever offered.
namespace gardelio.AutoUpdate
{
    public class AutoUpdateManager
    {
        public static AutoUpdateManager Current { get; } = new AutoUpdateManager();

        public bool IsDmeUpdateRequired(string installedVersion) => false;

        public bool IsCassUpdateRequired(string installedVersion) => false;

        public UpdateRecord GetMostRecentDmeRecord() => null;

        public UpdateRecord GetMostRecentCassRecord() => null;

        public string GetDmeUpdateLink() => null;
    }

    /// <summary>A release the service tells of.</summary>
    public class UpdateRecord
    {
        public string Version { get; set; }

        public string[] FileUrls { get; set; }
    }
}
