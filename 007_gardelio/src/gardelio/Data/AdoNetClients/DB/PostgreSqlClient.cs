using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace gardelio.Data.AdoNetClients.DB
{
    /// <summary>
    /// A PostgreSQL database, through Npgsql. Tables are listed with their schema, leaving out
    /// the system schemas; an unqualified table is looked for on the search path (public).
    /// </summary>
    public class PostgreSqlClient : AdoNetClient
    {
        public PostgreSqlClient()
        {
        }

        public PostgreSqlClient(NpgsqlConnectionStringBuilder connectionStringBuilder)
            : base(connectionStringBuilder)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.POSTGRESQL);

        /// <summary>The longest VARCHAR; longer texts are TEXT.</summary>
        public override int NcharLimit => 10485760;

        protected override DbConnection CreateConnection()
        {
            return new NpgsqlConnection(ConnectionString);
        }

        /// <summary>Dates go to TIMESTAMP columns, which take no time zone.</summary>
        protected override DbType ParameterType(Type type)
        {
            return type == typeof(DateTime) ? DbType.DateTime2 : base.ParameterType(type);
        }

        protected override string TablesSql =>
            "SELECT table_schema, table_name FROM information_schema.tables " +
            "WHERE table_schema NOT IN ('pg_catalog', 'information_schema') ORDER BY table_schema, table_name";

        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INTEGER";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "NUMERIC(38, 10)";
                case ColumnKind.Float: return "DOUBLE PRECISION";
                case ColumnKind.Boolean: return "BOOLEAN";
                case ColumnKind.DateTime: return "TIMESTAMP";
                case ColumnKind.Binary: return "BYTEA";
            }
            return field.MaxLength <= NcharLimit ? "VARCHAR(" + System.Math.Max(1, field.MaxLength) + ")" : "TEXT";
        }
    }
}
