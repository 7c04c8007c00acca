using System.Data.Common;
using MySqlConnector;

namespace gardelio.Data
{
    /// <summary>
    /// A MySQL or MariaDB database, through MySqlConnector. Its tables are those of the database
    /// the connection string names (the schema is that database, so configurations leave it
    /// empty); names are quoted with backticks.
    /// </summary>
    public class MysqlDbHelper : DbHelper
    {
        public MysqlDbHelper()
        {
        }

        public MysqlDbHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.MYSQL);

        /// <summary>LONGTEXT holds 4 GB, four bytes a character at most.</summary>
        public override int NcharLimit => int.MaxValue / 4;

        protected override string OpenQuote => "`";

        protected override string CloseQuote => "`";

        protected override DbConnection CreateConnection()
        {
            return new MySqlConnection(ConnectionString);
        }

        protected override string TablesSql =>
            "SELECT TABLE_SCHEMA, TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = DATABASE() ORDER BY TABLE_NAME";

        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INT";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "DECIMAL(38, 10)";
                case ColumnKind.Float: return "DOUBLE";
                case ColumnKind.Boolean: return "TINYINT(1)";
                case ColumnKind.DateTime: return "DATETIME(6)";
                case ColumnKind.Binary: return "LONGBLOB";
            }
            // A row holds 64 KB at most, so only short texts are VARCHAR.
            if (field.MaxLength <= 255)
                return "VARCHAR(" + System.Math.Max(1, field.MaxLength) + ")";
            return field.MaxLength <= 16383 ? "TEXT" : "LONGTEXT";
        }
    }
}
