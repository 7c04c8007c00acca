using gardelio.Data;

namespace gardelio.DataExport
{
    /// <summary>
    /// What the export dialog leaves for the export: the target type, its table and schema, and
    /// how the rows are written.
    /// </summary>
    public class ExportParameters
    {
        public SourceDb SourceType { get; set; }

        public string TableName { get; set; }

        public string SchemaName { get; set; }

        /// <summary>Only the grid's visible columns and the rows its filter leaves.</summary>
        public bool ExportFilteredColumnsOnly { get; set; }

        public bool BulkCopy { get; set; }

        public bool OpenAfterExporting { get; set; }
    }
}
