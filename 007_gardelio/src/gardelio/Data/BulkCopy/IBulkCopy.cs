using System.Data;

namespace gardelio.Data.BulkCopy
{
    /// <summary>
    /// Writes rows to a database table in batches through the server's own bulk-load path,
    /// instead of one INSERT a row. IReaderHelper.CreateBulkCopyWrapper makes one for the
    /// databases that have such a path (see IReaderHelper.BulkCopyIsPossible).
    /// </summary>
    public interface IBulkCopy
    {
        /// <summary>The table the rows go to, as DbHelper.FullObjectName gives it.</summary>
        string DestinationTableName { get; set; }

        /// <summary>How many rows the caller gathers before each WriteToServer.</summary>
        int BulkInsertPackageRows { get; }

        /// <summary>Writes every row of the table; its columns are the destination's columns in order.</summary>
        void WriteToServer(DataTable table);

        /// <summary>Closes the wrapper's connection.</summary>
        void Close();
    }
}
