using gardelio.Matching.Project;

namespace gardelio.DataSources.UtilityClasses
{
    /// <summary>An imported data source, or the reason it could not be imported.</summary>
    public class DataSourceInfoOrError
    {
        public DataSourceInfo DataSourceInfo { get; set; }
        public string Error { get; set; }
    }
}
