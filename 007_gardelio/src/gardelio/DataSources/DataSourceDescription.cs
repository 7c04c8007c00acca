using System;
using System.ComponentModel;
using System.Xml.Serialization;
using gardelio.Data;
using gardelio.Helpers;
using gardelio.Matching.Project;

namespace gardelio.DataSources
{
    /// <summary>
    /// A source of the shared data library: its imported table, the configuration it was read
    /// with, and the project it came from. The data-sources tab shows one per row.
    /// </summary>
    public class DataSourceDescription
    {
        public string Name { get; set; }

        public SourceDb DataType { get; set; }

        /// <summary>The project that imported the source, or "&lt;shared data&gt;" for a table exported into the library.</summary>
        public string ProjectName { get; set; }

        /// <summary>Whether the open project uses the source.</summary>
        [XmlIgnore]
        public bool IsUsed { get; set; }

        public DateTime DateAdded { get; set; }

        public DateTime DateUpdated { get; set; }

        public bool ImportedSuccessfully { get; set; }

        [Browsable(false)]
        public string ImportIssueText { get; set; }

        [Browsable(false)]
        public ReaderConfiguration Configuration { get; set; }

        /// <summary>The imported table.</summary>
        [Browsable(false)]
        public InputTableDescription SourceDescription { get; set; }

        /// <summary>The source as a project describes it (DataSourceInfo.ToTable), for a source shared from an export.</summary>
        [Browsable(false)]
        public System.Data.DataTable ProjectInfoTable { get; set; }

        [XmlIgnore]
        public int RecordCount => SourceDescription?.RecordCount ?? 0;

        [XmlIgnore]
        public long DataSize => SourceDescription?.DataSize ?? 0;

        /// <summary>The description of an imported source of a project.</summary>
        public static DataSourceDescription FromDataSourceInfo(DataSourceInfo dataSourceInfo, string projectName)
        {
            var table = dataSourceInfo.InputTable;
            var configuration = dataSourceInfo.Reader?.GetConfiguration();
            return new DataSourceDescription
            {
                Name = string.IsNullOrEmpty(dataSourceInfo.Alias) ? dataSourceInfo.Name : dataSourceInfo.Alias,
                DataType = configuration == null ? SourceDb.Data : SourceDbHelper.GetDbTypeFromTypeIdentification(configuration.DataSourceTypeDescription),
                ProjectName = projectName,
                DateAdded = DateTime.Now,
                DateUpdated = DateTime.Now,
                ImportedSuccessfully = dataSourceInfo.ImportedSuccessfully,
                ImportIssueText = dataSourceInfo.Reader?.ErrorLog ?? string.Empty,
                Configuration = configuration,
                SourceDescription = table == null ? null
                    : new InputTableDescription(table.RecordCount, table.ColumnCount, table.FilesPath, table.DataSize, table.FileNameBase)
            };
        }
    }
}
