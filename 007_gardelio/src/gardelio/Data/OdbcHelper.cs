using System.Data.Common;
using System.Data.Odbc;

namespace gardelio.Data
{
    /// <summary>
    /// Any database an ODBC driver reaches, through the framework's ODBC provider and the
    /// driver (or data source name) the connection string names. Tables come from the driver's
    /// table list; parameters are positional (?), and the SQL written is plain ANSI SQL.
    /// </summary>
    public class OdbcHelper : DbHelper
    {
        public OdbcHelper()
        {
        }

        public OdbcHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.ODBC);

        protected override DbConnection CreateConnection()
        {
            return new OdbcConnection(ConnectionString);
        }

        protected override string ParameterPlaceholder(int index)
        {
            return "?";
        }

        protected override string ColumnType(Field field)
        {
            return AnsiColumnType(field);
        }

        /// <summary>The ANSI SQL type of a field, for drivers whose own types are not known.</summary>
        internal static string AnsiColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INTEGER";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "DECIMAL(28, 10)";
                case ColumnKind.Float: return "DOUBLE PRECISION";
                case ColumnKind.Boolean: return "SMALLINT";
                case ColumnKind.DateTime: return "TIMESTAMP";
                case ColumnKind.Binary: return "VARBINARY(" + System.Math.Max(1, field.MaxLength) + ")";
            }
            return "VARCHAR(" + System.Math.Max(1, field.MaxLength) + ")";
        }
    }
}
