using System;
using System.Data.Common;

namespace gardelio.Data.AdoNetClients.Services
{
    /// <summary>
    /// A cloud or office service (a CRM, an accounting or analytics service, a mailbox, a social
    /// source, HBase, Access) through its ADO.NET provider: the service's objects are its tables,
    /// listed from the provider's "Tables" schema, read with SELECT and written with CREATE TABLE
    /// and INSERT. The type identification and the provider's connection are given by the maker
    /// (ClientFactory, or a compatibility reader).
    /// </summary>
    public class ServiceClient : AdoNetClient
    {
        private readonly string _typeIdentification;
        private readonly Func<string, DbConnection> _createConnection;

        public ServiceClient(string typeIdentification, Func<string, DbConnection> createConnection)
        {
            _typeIdentification = typeIdentification;
            _createConnection = createConnection;
        }

        public ServiceClient(string typeIdentification, Func<string, DbConnection> createConnection, DbConnectionStringBuilder connectionStringBuilder)
            : base(connectionStringBuilder)
        {
            _typeIdentification = typeIdentification;
            _createConnection = createConnection;
        }

        public override string TypeIdentification => _typeIdentification;

        protected override DbConnection CreateConnection()
        {
            return _createConnection(ConnectionString);
        }

        /// <summary>Texts keep their length as VARCHAR(n); a text field of no known length is TEXT.</summary>
        protected override string ColumnType(Field field)
        {
            switch (KindOf(field.Type))
            {
                case ColumnKind.Integer: return "INTEGER";
                case ColumnKind.BigInteger: return "BIGINT";
                case ColumnKind.Decimal: return "DECIMAL";
                case ColumnKind.Float: return "DOUBLE";
                case ColumnKind.Boolean: return "BOOLEAN";
                case ColumnKind.DateTime: return "DATETIME";
                case ColumnKind.Binary: return "BINARY";
            }
            return field.MaxLength > 0 ? "VARCHAR(" + field.MaxLength + ")" : "TEXT";
        }
    }
}
