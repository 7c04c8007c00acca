using System.Data.Common;
using System.Data.OleDb;

namespace gardelio.Data
{
    /// <summary>
    /// Any database an OLE DB provider reaches, through the framework's OLE DB provider (a
    /// Windows component: elsewhere the connection does not open). Tables come from the
    /// provider's table list; parameters are positional (?), and the SQL written is plain ANSI SQL.
    /// </summary>
    public class OleDbHelper : DbHelper
    {
        public OleDbHelper()
        {
        }

        public OleDbHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override string TypeIdentification => nameof(SourceDb.OleUniversal);

        protected override DbConnection CreateConnection()
        {
            return new OleDbConnection(ConnectionString);
        }

        protected override string ParameterPlaceholder(int index)
        {
            return "?";
        }

        protected override string ColumnType(Field field)
        {
            return OdbcHelper.AnsiColumnType(field);
        }
    }
}
