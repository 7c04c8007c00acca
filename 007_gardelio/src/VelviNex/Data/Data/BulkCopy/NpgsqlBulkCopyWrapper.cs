using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using gardelio.Data.BulkCopy;
using Npgsql;

namespace VelviNex.Data.Data.BulkCopy
{
    /// <summary>
    /// Bulk copy to PostgreSQL with COPY … FROM STDIN in text form, on a connection of its own or
    /// in the caller's transaction. Values go as text, so the server converts them to whatever
    /// type the table's columns have.
    /// </summary>
    public class NpgsqlBulkCopyWrapper : IBulkCopy
    {
        private readonly NpgsqlConnection _connection;
        private readonly bool _ownConnection;

        public NpgsqlBulkCopyWrapper(string connectionString, NpgsqlTransaction transaction)
        {
            _ownConnection = transaction == null;
            _connection = _ownConnection ? new NpgsqlConnection(connectionString) : transaction.Connection;
            if (_ownConnection)
                _connection.Open();
        }

        /// <summary>The table, quoted as SQL names it.</summary>
        public string DestinationTableName { get; set; }

        public int BulkInsertPackageRows => 16384;

        /// <summary>Copies the rows into the columns named as the table's columns.</summary>
        public void WriteToServer(DataTable table)
        {
            var columns = string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => "\"" + c.ColumnName.Replace("\"", "\"\"") + "\""));
            using (var writer = _connection.BeginTextImport("COPY " + DestinationTableName + " (" + columns + ") FROM STDIN"))
            {
                var line = new StringBuilder();
                foreach (DataRow row in table.Rows)
                {
                    line.Clear();
                    for (var i = 0; i < table.Columns.Count; i++)
                    {
                        if (i > 0)
                            line.Append('\t');
                        line.Append(CopyText(row[i]));
                    }
                    writer.Write(line.Append('\n').ToString());
                }
            }
        }

        /// <summary>A value as COPY's text form writes it: \N for null, backslash escapes for the characters that separate.</summary>
        private static string CopyText(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return "\\N";
                case bool b:
                    return b ? "t" : "f";
                case DateTime d:
                    return d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
                case byte[] bytes:
                    return "\\\\x" + BitConverter.ToString(bytes).Replace("-", string.Empty);
                case double f:
                    return f.ToString("R", CultureInfo.InvariantCulture);
                case float f:
                    return f.ToString("R", CultureInfo.InvariantCulture);
            }
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        public void Close()
        {
            if (_ownConnection)
                _connection.Dispose();
        }
    }
}
