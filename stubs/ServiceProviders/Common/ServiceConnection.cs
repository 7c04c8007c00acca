// Stand-in for the ADO.NET providers of the remote services (not served by any registry): a connection to a
// service, which here is the local folder its address names (see ObjectFolder).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ServiceProviders.Common
{
    /// <summary>
    /// Opens when the service's folder exists and admits the user; its objects are read from the
    /// folder as they are first needed, and what the commands changed is written back when the
    /// connection closes. The "Tables" schema lists the objects.
    /// </summary>
    public abstract class ServiceConnection : DbConnection
    {
        private ServiceConnectionStringBuilder _builder;
        private ConnectionState _state = ConnectionState.Closed;

        protected ServiceConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The builder of this service, over the connection string given.</summary>
        protected abstract ServiceConnectionStringBuilder CreateBuilder(string connectionString);

        /// <summary>The service's name, as its messages give it.</summary>
        protected abstract string ServiceName { get; }

        public override string ConnectionString
        {
            get => _builder.ConnectionString;
            set => _builder = CreateBuilder(value ?? string.Empty);
        }

        /// <summary>The service's address.</summary>
        public override string Database => _builder.Address;

        public override string DataSource => _builder.Address;

        public override string ServerVersion => "1.0";

        public override ConnectionState State => _state;

        internal ObjectCache Objects { get; private set; }

        /// <summary>Fails when the address names no folder that exists, or the folder does not admit the user.</summary>
        public override void Open()
        {
            if (_state == ConnectionState.Open)
                return;
            var folder = ObjectFolder.FromAddress(_builder.Address);
            if (!folder.Exists)
                throw new ServiceException("The " + ServiceName + " service at '" + _builder.Address + "' cannot be reached.");
            if (!folder.Admits(_builder.User, _builder.Password))
                throw new ServiceException("The " + ServiceName + " service refused the user '" + _builder.User + "': the user name or password is not valid.");
            Objects = new ObjectCache(folder);
            _state = ConnectionState.Open;
        }

        /// <summary>Writes back the objects the commands changed, and closes.</summary>
        public override void Close()
        {
            if (_state != ConnectionState.Open)
                return;
            try
            {
                Objects.Flush();
            }
            finally
            {
                Objects = null;
                _state = ConnectionState.Closed;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("A service has no other databases.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("The " + ServiceName + " service has no transactions.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new ServiceCommand { Connection = this };
        }

        /// <summary>"Tables": the objects, as rows of TABLE_SCHEMA (empty), TABLE_NAME and TABLE_TYPE (TABLE).</summary>
        public override DataTable GetSchema(string collectionName)
        {
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The schema collection '" + collectionName + "' is not supported.");
            if (_state != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            var tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_SCHEMA", typeof(string));
            tables.Columns.Add("TABLE_NAME", typeof(string));
            tables.Columns.Add("TABLE_TYPE", typeof(string));
            foreach (var name in Objects.Names())
                tables.Rows.Add(string.Empty, name, "TABLE");
            return tables;
        }
    }

    /// <summary>The objects one open connection has read, and which of them it changed, dropped or made.</summary>
    internal sealed class ObjectCache
    {
        private readonly Dictionary<string, DataTable> _tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _changed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _dropped = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ObjectCache(ObjectFolder folder)
        {
            Folder = folder;
        }

        public ObjectFolder Folder { get; }

        public IEnumerable<string> Names()
        {
            var names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var name in Folder.ObjectNames())
            {
                if (!_dropped.Contains(name))
                    names.Add(name);
            }
            foreach (var name in _tables.Keys)
                names.Add(name);
            return names;
        }

        public DataTable Get(string name)
        {
            if (_tables.TryGetValue(name, out var table))
                return table;
            if (_dropped.Contains(name))
                throw new ServiceException("The object '" + name + "' does not exist.");
            table = Folder.Load(name);
            _tables[name] = table;
            return table;
        }

        public bool Exists(string name)
        {
            return _tables.ContainsKey(name) || !_dropped.Contains(name) && Folder.Find(name) != null;
        }

        public void Changed(DataTable table)
        {
            _changed.Add(table.TableName);
        }

        public void Add(DataTable table)
        {
            if (Exists(table.TableName))
                throw new ServiceException("The object '" + table.TableName + "' exists already.");
            _tables[table.TableName] = table;
            _changed.Add(table.TableName);
        }

        public void Drop(string name)
        {
            Get(name);
            _tables.Remove(name);
            _changed.Remove(name);
            _dropped.Add(name);
        }

        /// <summary>Removes the dropped objects from the folder and writes the changed ones.</summary>
        public void Flush()
        {
            foreach (var name in _dropped)
            {
                if (Folder.Find(name) != null && !_tables.ContainsKey(name))
                    Folder.Delete(name);
            }
            foreach (var name in _changed)
            {
                if (Folder.Find(name) != null && _dropped.Contains(name))
                    Folder.Delete(name);
                Folder.Save(_tables[name]);
            }
            _dropped.Clear();
            _changed.Clear();
        }
    }
}
