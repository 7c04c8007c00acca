using gardelio.Data;

namespace VelviNex.Api.Export
{
    /// <summary>Where and how DataExportHelper.ExportWithBulkCheck writes a table.</summary>
    public class ExportSettings
    {
        public ExportSettings(SourceDb sourceDb, string schemaName, string tableName, bool truncate, bool withOverwriteDialog, bool bulkCopy)
        {
            SourceDb = sourceDb;
            SchemaName = schemaName;
            TableName = tableName;
            Truncate = truncate;
            WithOverwriteDialog = withOverwriteDialog;
            BulkCopy = bulkCopy;
        }

        public SourceDb SourceDb { get; }

        public string SchemaName { get; }

        public string TableName { get; }

        /// <summary>Empty the existing table and write into it, instead of creating the table.</summary>
        public bool Truncate { get; }

        /// <summary>Ask before an existing table is replaced.</summary>
        public bool WithOverwriteDialog { get; }

        /// <summary>Write through the database's bulk-load path, where it has one.</summary>
        public bool BulkCopy { get; }
    }
}
