// Stand-in for the ADO.NET providers of the remote services (not served by any registry): a statement sent
// to the service, carried out on the objects its folder keeps.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ServiceProviders.Common
{
    public sealed class ServiceCommand : DbCommand
    {
        private readonly ServiceParameterCollection _parameters = new ServiceParameterCollection();
        private ServiceConnection _connection;

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get => _connection;
            set => _connection = (ServiceConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => _parameters;

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new ServiceParameter();
        }

        /// <summary>Runs an INSERT, CREATE, DROP or TRUNCATE/DELETE; returns the rows written or removed (0 for the others).</summary>
        public override int ExecuteNonQuery()
        {
            var statement = Statement.Parse(CommandText);
            var objects = OpenConnection().Objects;
            switch (statement.Kind)
            {
                case Statement.Kinds.Insert:
                    var table = objects.Get(statement.ObjectName);
                    ObjectFolder.AddRow(table, statement.Columns, statement.Values.Select(Evaluate).ToList());
                    objects.Changed(table);
                    return 1;
                case Statement.Kinds.Create:
                    var created = new DataTable(statement.ObjectName);
                    for (var i = 0; i < statement.Columns.Count; i++)
                        created.Columns.Add(NewColumn(statement.Columns[i], statement.ColumnTypes[i]));
                    objects.Add(created);
                    return 0;
                case Statement.Kinds.Drop:
                    objects.Drop(statement.ObjectName);
                    return 0;
                case Statement.Kinds.Truncate:
                    var emptied = objects.Get(statement.ObjectName);
                    var count = emptied.Rows.Count;
                    emptied.Rows.Clear();
                    objects.Changed(emptied);
                    return count;
                default:
                    using (var reader = ExecuteDbDataReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                        }
                    }
                    return -1;
            }
        }

        public override object ExecuteScalar()
        {
            using (var reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
        }

        /// <summary>Runs a SELECT: the object's rows that meet its conditions, with the columns it names (all for *).</summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var statement = Statement.Parse(CommandText);
            if (statement.Kind != Statement.Kinds.Select)
                throw new ServiceException("Only a SELECT returns rows.");
            return Select(statement, OpenConnection().Objects.Get(statement.ObjectName), _parameters.ValueOf).CreateDataReader();
        }

        /// <summary>The rows of source that meet the statement's conditions, with the columns it names (all for *).</summary>
        internal static DataTable Select(Statement statement, DataTable source, Func<Statement.Parameter, object> parameterValue)
        {
            var result = source.Clone();
            foreach (DataRow row in source.Rows)
            {
                if (statement.Conditions.All(c => Equal(Evaluate(c.Item1, row, parameterValue), Evaluate(c.Item2, row, parameterValue))))
                    result.ImportRow(row);
            }
            if (statement.Columns.Count > 0)
            {
                var missing = statement.Columns.FirstOrDefault(c => !result.Columns.Contains(c));
                if (missing != null)
                    throw new ServiceException("The object '" + source.TableName + "' has no field '" + missing + "'.");
                result = result.DefaultView.ToTable(source.TableName, false, statement.Columns.Select(c => result.Columns[c].ColumnName).ToArray());
            }
            return result;
        }

        private ServiceConnection OpenConnection()
        {
            if (_connection == null || _connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            return _connection;
        }

        private object Evaluate(object operand)
        {
            return Evaluate(operand, null, _parameters.ValueOf);
        }

        private static object Evaluate(object operand, DataRow row, Func<Statement.Parameter, object> parameterValue)
        {
            switch (operand)
            {
                case Statement.Parameter parameter:
                    return parameterValue(parameter);
                case Statement.ColumnReference column:
                    if (row == null || !row.Table.Columns.Contains(column.Name))
                        throw new ServiceException("There is no field '" + column.Name + "'.");
                    return row[column.Name];
                default:
                    return operand;
            }
        }

        /// <summary>SQL's equality: NULL equals nothing; numbers by value, other values by their invariant text.</summary>
        private static bool Equal(object left, object right)
        {
            if (left == DBNull.Value || right == DBNull.Value)
                return false;
            if (IsNumber(left) && IsNumber(right))
                return Convert.ToDecimal(left, CultureInfo.InvariantCulture) == Convert.ToDecimal(right, CultureInfo.InvariantCulture);
            return string.Equals(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        /// <summary>A column of the type a CREATE TABLE names: texts keep their length ("VARCHAR(40)").</summary>
        private static DataColumn NewColumn(string name, string type)
        {
            var match = Regex.Match(type, @"^([A-Z ]+?)\s*(?:\((\d+)(?:,\s*\d+)?\))?$");
            var baseType = match.Success ? match.Groups[1].Value.Trim() : type;
            var column = new DataColumn(name, ClrType(baseType));
            if (column.DataType == typeof(string) && match.Success && match.Groups[2].Success)
                column.MaxLength = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            return column;
        }

        private static Type ClrType(string type)
        {
            switch (type)
            {
                case "INT": case "INTEGER": case "SMALLINT": case "TINYINT": return typeof(int);
                case "BIGINT": case "LONG": return typeof(long);
                case "DECIMAL": case "NUMERIC": case "MONEY": case "CURRENCY": return typeof(decimal);
                case "FLOAT": case "DOUBLE": case "DOUBLE PRECISION": case "REAL": return typeof(double);
                case "BIT": case "BOOL": case "BOOLEAN": return typeof(bool);
                case "DATE": case "DATETIME": case "TIMESTAMP": return typeof(DateTime);
                case "BINARY": case "VARBINARY": case "BLOB": case "IMAGE": return typeof(byte[]);
                case "CHAR": case "VARCHAR": case "NVARCHAR": case "NCHAR": case "TEXT": case "STRING": case "MEMO": return typeof(string);
            }
            throw new ServiceException("The column type '" + type + "' is not supported by this service.");
        }
    }
}
