using System.Data.Common;
using Teradata.Client.Provider;

namespace gardelio.Data.AdoNetClients.DB
{
    /// <summary>
    /// A Teradata database, through Teradata's .NET provider. Its tables are those of the
    /// connection's default database; parameters are positional (?). Teradata has no TRUNCATE,
    /// so TruncateTable deletes every row.
    /// </summary>
    public class TeradataClient : AdoNetClient
    {
        public TeradataClient()
        {
        }

        public TeradataClient(TdConnectionStringBuilder connectionStringBuilder)
            : base(connectionStringBuilder)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.TERADATA);

        /// <summary>The longest VARCHAR of a Unicode column.</summary>
        public override int NcharLimit => 32000;

        protected override DbConnection CreateConnection()
        {
            return new TdConnection(ConnectionString);
        }

        protected override string ParameterPlaceholder(int index)
        {
            return "?";
        }

        protected override string TablesSql =>
            "SELECT DatabaseName, TableName FROM DBC.TablesV WHERE TableKind IN ('T', 'V') AND DatabaseName = DATABASE ORDER BY TableName";

        public override void TruncateTable(string schemaName, string tableName)
        {
            Execute("DELETE FROM " + FullObjectName(schemaName, tableName) + " ALL");
        }

        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INTEGER";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "DECIMAL(38, 10)";
                case ColumnKind.Float: return "FLOAT";
                case ColumnKind.Boolean: return "BYTEINT";
                case ColumnKind.DateTime: return "TIMESTAMP(6)";
                case ColumnKind.Binary: return "BLOB";
            }
            return field.MaxLength <= NcharLimit ? "VARCHAR(" + System.Math.Max(1, field.MaxLength) + ") CHARACTER SET UNICODE" : "CLOB CHARACTER SET UNICODE";
        }
    }
}
