using System.ComponentModel;
using gardelio.Data;

namespace gardelio.DataSources
{
    /// <summary>
    /// A reader configuration as the properties of a source show it; only the select command can
    /// be changed, and changing it changes the configuration.
    /// </summary>
    public class ReaderConfigurationDescription
    {
        private readonly ReaderConfiguration _configuration;

        public ReaderConfigurationDescription(ReaderConfiguration configuration)
        {
            _configuration = configuration;
        }

        [ReadOnly(true)]
        public string DataSourceType => _configuration.DataSourceTypeDescription;

        [ReadOnly(true)]
        public string FileName => _configuration.FileName;

        [ReadOnly(true)]
        public string SchemaName => _configuration.SchemaName;

        [ReadOnly(true)]
        public string TableName => _configuration.TableName;

        public string SelectCmd
        {
            get => _configuration.SelectCmd;
            set => _configuration.SelectCmd = value;
        }
    }
}
