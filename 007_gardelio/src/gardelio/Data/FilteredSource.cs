using System.IO;
using VelviNex.Data.Data;

namespace gardelio.Data
{
    /// <summary>
    /// A source made of the rows of another source that pass a filter, kept in an on-disk table;
    /// it remembers the original source's configuration and the filter. Its configuration is one
    /// object, so a change made to what GetConfiguration returns stays with the source.
    /// </summary>
    public class FilteredSource : DataLibraryWriter
    {
        private ReaderConfiguration _configuration;

        public FilteredSource(OnDriveTable table, ReaderConfiguration originalConfiguration, string filterString)
            : base(Path.Combine(table.FilesPath, table.FileNameBase), table.Name, filterString, null)
        {
            OriginalConfiguration = originalConfiguration;
        }

        public override string TypeIdentification => nameof(SourceDb.Filter);

        public override ReaderConfiguration GetConfiguration()
        {
            return _configuration ?? (_configuration = base.GetConfiguration());
        }

        public override void SetConfiguration(ReaderConfiguration configuration)
        {
            base.SetConfiguration(configuration);
            _configuration = configuration;
        }
    }
}
