using System.Collections.Generic;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

namespace gardelio.Data
{
    /// <summary>
    /// An Oracle database, through Oracle's client. Tables are listed with their owner (the
    /// schema); an export goes to the schema of the connecting user. Parameters are :p0, :p1, …;
    /// column names are cut to Oracle's 30 characters.
    /// </summary>
    public class OracleDbHelper : DbHelper
    {
        /// <summary>The longest column name Oracle takes.</summary>
        internal const int MaxNameLength = 30;

        public OracleDbHelper()
        {
        }

        public OracleDbHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.ORACLE);

        /// <summary>The longest NVARCHAR2; longer texts are NCLOB.</summary>
        public override int NcharLimit => 2000;

        protected override DbConnection CreateConnection()
        {
            return new OracleConnection(ConnectionString);
        }

        protected override string ParameterPlaceholder(int index)
        {
            return ":p" + index;
        }

        protected override string TablesSql =>
            "SELECT OWNER, TABLE_NAME FROM ALL_TABLES UNION ALL SELECT OWNER, VIEW_NAME FROM ALL_VIEWS ORDER BY 1, 2";

        protected override List<string> ColumnNames(List<Field> fields)
        {
            return GetShortNames(fields, MaxNameLength);
        }

        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "NUMBER(10)";
                case ColumnKind.BigInteger: return "NUMBER(19)";
                case ColumnKind.Decimal: return "NUMBER(38, 10)";
                case ColumnKind.Float: return "BINARY_DOUBLE";
                case ColumnKind.Boolean: return "NUMBER(1)";
                case ColumnKind.DateTime: return "TIMESTAMP";
                case ColumnKind.Binary: return "BLOB";
            }
            return field.MaxLength <= NcharLimit ? "NVARCHAR2(" + System.Math.Max(1, field.MaxLength) + ")" : "NCLOB";
        }
    }
}
