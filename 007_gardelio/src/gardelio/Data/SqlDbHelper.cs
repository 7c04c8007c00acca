using System.Data.Common;
using System.Data.SqlClient;

namespace gardelio.Data
{
    /// <summary>
    /// A Microsoft SQL Server database, through the framework's SqlClient. Tables are listed with
    /// their schema (dbo by default); names are quoted with brackets.
    /// </summary>
    public class SqlDbHelper : DbHelper
    {
        public SqlDbHelper()
        {
        }

        public SqlDbHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.MSSQL);

        /// <summary>NVARCHAR(MAX) holds 2 GB, two bytes a character.</summary>
        public override int NcharLimit => int.MaxValue / 2;

        protected override string OpenQuote => "[";

        protected override string CloseQuote => "]";

        protected override DbConnection CreateConnection()
        {
            return new SqlConnection(ConnectionString);
        }

        protected override string TablesSql =>
            "SELECT TABLE_SCHEMA, TABLE_NAME FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_SCHEMA, TABLE_NAME";

        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INT";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "DECIMAL(38, 10)";
                case ColumnKind.Float: return "FLOAT";
                case ColumnKind.Boolean: return "BIT";
                case ColumnKind.DateTime: return "DATETIME2";
                case ColumnKind.Binary: return "VARBINARY(MAX)";
            }
            return field.MaxLength <= 4000 ? "NVARCHAR(" + System.Math.Max(1, field.MaxLength) + ")" : "NVARCHAR(MAX)";
        }
    }
}
