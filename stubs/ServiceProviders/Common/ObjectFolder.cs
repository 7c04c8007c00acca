// Stand-in for the remote cloud and office services (CRMs, accounting, analytics, mail, social sources, HBase,
// Salesforce), which cannot be reached from here: the objects of one service, kept as tables in a local folder,
// one file an object (a DataTable written as XML with its schema), and the users allowed in.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ServiceProviders.Common
{
    /// <summary>
    /// The folder that stands for one service: each object is a file "NAME.xml" holding the object's
    /// columns (type, length, required, read-only) and rows; an optional file "users" lists who may
    /// connect, one "user:password" (or "user:password:token") a line. Object names are matched
    /// without regard to case.
    /// </summary>
    public sealed class ObjectFolder
    {
        private const string Extension = ".xml";
        private const string UsersFile = "users";

        public ObjectFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public bool Exists => Directory.Exists(Path);

        /// <summary>
        /// Whether the user may connect: anyone when the folder has no users file, else a line with
        /// that user and password (and token, when one is asked for).
        /// </summary>
        public bool Admits(string user, string password, string token = null)
        {
            var file = System.IO.Path.Combine(Path, UsersFile);
            if (!File.Exists(file))
                return true;
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split(':');
                if (parts.Length < 2 || parts[0] != (user ?? string.Empty))
                    continue;
                if (token == null && string.Join(":", parts.Skip(1)) == (password ?? string.Empty))
                    return true;
                if (token != null && parts.Length >= 3 && string.Join(":", parts.Skip(1).Take(parts.Length - 2)) == (password ?? string.Empty)
                    && parts[parts.Length - 1] == token)
                    return true;
            }
            return false;
        }

        /// <summary>The names of the objects, sorted.</summary>
        public List<string> ObjectNames()
        {
            return Directory.GetFiles(Path, "*" + Extension).Select(System.IO.Path.GetFileNameWithoutExtension)
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>The object's name as stored, or null when there is no such object.</summary>
        public string Find(string name)
        {
            return ObjectNames().FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The object's columns and rows. Throws when there is no such object.</summary>
        public DataTable Load(string name)
        {
            var stored = Find(name);
            if (stored == null)
                throw new ServiceException("The object '" + name + "' does not exist.");
            var table = new DataTable();
            table.ReadXml(FileOf(stored));
            table.TableName = stored;
            return table;
        }

        /// <summary>Writes the object's columns and rows, replacing what was kept.</summary>
        public void Save(DataTable table)
        {
            Directory.CreateDirectory(Path);
            table.WriteXml(FileOf(table.TableName), XmlWriteMode.WriteSchema);
        }

        public void Delete(string name)
        {
            var stored = Find(name);
            if (stored == null)
                throw new ServiceException("The object '" + name + "' does not exist.");
            File.Delete(FileOf(stored));
        }

        private string FileOf(string name)
        {
            if (name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                throw new ServiceException("'" + name + "' is not a valid object name.");
            return System.IO.Path.Combine(Path, name + Extension);
        }

        /// <summary>
        /// The folder a service address names: a local path, or a file: URI ("file:///tmp/crm").
        /// </summary>
        public static ObjectFolder FromAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                throw new ServiceException("No service address is set.");
            if (Uri.TryCreate(address, UriKind.Absolute, out var uri) && uri.IsFile)
                return new ObjectFolder(uri.LocalPath);
            if (address.Contains("://"))
                throw new ServiceException("The service at '" + address + "' cannot be reached: only local folders stand for services here.");
            return new ObjectFolder(System.IO.Path.GetFullPath(address));
        }

        /// <summary>
        /// Adds a row to the table: each value converted to its column's type, after the checks the
        /// service makes (a known, writable column; a required value; a text within its length).
        /// Columns not given get their default (DBNull, or the next number of an auto-increment);
        /// prepare, when given, sets what the service sets itself (an Id) before the checks.
        /// </summary>
        public static DataRow AddRow(DataTable table, IList<string> columns, IList<object> values, Action<DataRow> prepare = null)
        {
            var row = table.NewRow();
            prepare?.Invoke(row);
            for (var i = 0; i < columns.Count; i++)
            {
                var column = table.Columns[columns[i]];
                if (column == null)
                    throw new ServiceException("The object '" + table.TableName + "' has no field '" + columns[i] + "'.");
                if (column.ReadOnly)
                    throw new ServiceException("The field '" + column.ColumnName + "' cannot be written.");
                row[column] = ToColumnType(column, values[i]);
            }
            foreach (DataColumn column in table.Columns)
            {
                if (!column.AllowDBNull && row.IsNull(column))
                    throw new ServiceException("The field '" + column.ColumnName + "' is required.");
            }
            table.Rows.Add(row);
            return row;
        }

        /// <summary>The value as the column's type (DBNull for null), checked against the column's length.</summary>
        public static object ToColumnType(DataColumn column, object value)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            object converted;
            try
            {
                converted = column.DataType == typeof(string)
                    ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                    : Convert.ChangeType(value, column.DataType, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                throw new ServiceException("The value '" + value + "' does not fit the field '" + column.ColumnName + "' (" + column.DataType.Name + ").");
            }
            if (converted is string text && column.MaxLength > 0 && text.Length > column.MaxLength)
                throw new ServiceException("The value of '" + column.ColumnName + "' is longer than " + column.MaxLength + " characters.");
            return converted;
        }
    }
}
