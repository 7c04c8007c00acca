using System.Data;
using gardelio.Data.BulkCopy;
using MySqlConnector;

namespace VelviNex.Data.Data.BulkCopy
{
    /// <summary>
    /// Bulk copy to MySQL or MariaDB through MySqlBulkCopy (LOAD DATA LOCAL INFILE, which the
    /// server must allow), on a connection of its own or in the caller's transaction.
    /// </summary>
    public class MySqlBulkCopyWrapper : IBulkCopy
    {
        private readonly MySqlConnection _ownConnection;
        private readonly MySqlBulkCopy _bulkCopy;

        public MySqlBulkCopyWrapper(string connectionString, MySqlTransaction transaction)
        {
            if (transaction == null)
            {
                var builder = new MySqlConnectionStringBuilder(connectionString) { AllowLoadLocalInfile = true };
                _ownConnection = new MySqlConnection(builder.ConnectionString);
                _ownConnection.Open();
                _bulkCopy = new MySqlBulkCopy(_ownConnection);
            }
            else
            {
                _bulkCopy = new MySqlBulkCopy(transaction.Connection, transaction);
            }
            _bulkCopy.BulkCopyTimeout = 0;
        }

        /// <summary>The table, quoted as SQL names it.</summary>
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
            _ownConnection?.Dispose();
        }
    }
}
