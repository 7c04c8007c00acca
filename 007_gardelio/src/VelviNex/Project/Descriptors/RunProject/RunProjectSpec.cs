namespace VelviNex.Project.Descriptors.RunProject
{
    /// <summary>How the project is run from the run-project wizard: export, profiling, e-mail.</summary>
    public class RunProjectSpec
    {
        /// <summary>Where the run exports to; null when no export is defined.</summary>
        public ReaderConfigurationSpec ExportConfiguration { get; set; }

        public bool UseExport { get; set; }
        public bool UseProfiling { get; set; }
        public bool UseEmail { get; set; }
    }
}
