using gardelio.Data;

namespace gardelio.Matching.Project
{
    /// <summary>How the run-project wizard runs the project: export, profiling, e-mail notification.</summary>
    public class RunProjectSettings
    {
        /// <summary>Where the run exports to; null when no export is defined.</summary>
        public ReaderConfiguration ExportConfiguration { get; set; }

        public bool UseExport { get; set; }
        public bool UseProfiling { get; set; }
        public bool UseEmailNotification { get; set; }

        /// <summary>Set when the settings were changed since the project was last saved.</summary>
        public bool Changed { get; set; }
    }
}
