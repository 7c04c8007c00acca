using System.Data;
using System.Data.SqlClient;
using gardelio.Data.BulkCopy;

namespace VelviNex.Data.Data.BulkCopy
{
    /// <summary>Bulk copy to SQL Server through SqlBulkCopy, on a connection of its own or in the caller's transaction.</summary>
    public class SqlBulkCopyWrapper : IBulkCopy
    {
        private readonly SqlBulkCopy _bulkCopy;

        public SqlBulkCopyWrapper(string connectionString, SqlTransaction transaction)
        {
            _bulkCopy = transaction == null
                ? new SqlBulkCopy(connectionString)
                : new SqlBulkCopy(transaction.Connection, SqlBulkCopyOptions.Default, transaction);
            _bulkCopy.BulkCopyTimeout = 0;
        }

        public string DestinationTableName
        {
            get => _bulkCopy.DestinationTableName;
            set => _bulkCopy.DestinationTableName = value;
        }

        public int BulkInsertPackageRows => 16384;

        public void WriteToServer(DataTable table)
        {
            _bulkCopy.WriteToServer(table);
        }

        public void Close()
        {
            _bulkCopy.Close();
        }
    }
}
