namespace VelviNex.Api.Project
{
    /// <summary>A source named in a list: its name, its type and the file or connection it is read from.</summary>
    public class DataSourceBriefInfo
    {
        public string Name { get; set; }

        public string SourceType { get; set; }

        public string Source { get; set; }
    }
}
