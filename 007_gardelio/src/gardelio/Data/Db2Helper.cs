using System.Data.Common;
using IBM.Data.DB2;

namespace gardelio.Data
{
    /// <summary>
    /// An IBM DB2 database (also DB2 for i), through IBM's client. Tables are listed with their
    /// schema from the catalog; TRUNCATE takes effect at once (IMMEDIATE), as DB2 requires.
    /// </summary>
    public class Db2Helper : DbHelper
    {
        public Db2Helper()
        {
        }

        public Db2Helper(string connectionString)
            : base(connectionString)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.IBMDB2);

        /// <summary>The longest VARCHAR; longer texts are CLOB.</summary>
        public override int NcharLimit => 32672;

        protected override DbConnection CreateConnection()
        {
            return new DB2Connection(ConnectionString);
        }

        protected override string TablesSql =>
            "SELECT TABSCHEMA, TABNAME FROM SYSCAT.TABLES WHERE TYPE IN ('T', 'V') ORDER BY TABSCHEMA, TABNAME";

        public override void TruncateTable(string schemaName, string tableName)
        {
            Execute("TRUNCATE TABLE " + FullObjectName(schemaName, tableName) + " IMMEDIATE");
        }

        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INTEGER";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "DECIMAL(31, 10)";
                case ColumnKind.Float: return "DOUBLE";
                case ColumnKind.Boolean: return "SMALLINT";
                case ColumnKind.DateTime: return "TIMESTAMP";
                case ColumnKind.Binary: return "BLOB";
            }
            return field.MaxLength <= NcharLimit ? "VARCHAR(" + System.Math.Max(1, field.MaxLength) + ")" : "CLOB";
        }
    }
}
