// Stand-in for the ADO.NET providers of the remote services (not served by any registry): a command's
// parameter and the list of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace ServiceProviders.Common
{
    public sealed class ServiceParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; } = true;

        public override string ParameterName { get; set; } = string.Empty;

        public override string SourceColumn { get; set; } = string.Empty;

        public override bool SourceColumnNullMapping { get; set; }

        public override object Value { get; set; }

        public override int Size { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    public sealed class ServiceParameterCollection : DbParameterCollection
    {
        private readonly List<ServiceParameter> _items = new List<ServiceParameter>();

        public override int Count => _items.Count;

        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public override int Add(object value)
        {
            _items.Add((ServiceParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
                Add(value);
        }

        public override void Clear()
        {
            _items.Clear();
        }

        public override bool Contains(object value)
        {
            return _items.Contains(value as ServiceParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return _items.IndexOf(value as ServiceParameter);
        }

        /// <summary>The parameter's place, its name given with or without its prefix; -1 when there is none.</summary>
        public override int IndexOf(string parameterName)
        {
            var name = parameterName.TrimStart('@', ':');
            return _items.FindIndex(p => p.ParameterName.TrimStart('@', ':').Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            _items.Insert(index, (ServiceParameter)value);
        }

        public override void Remove(object value)
        {
            _items.Remove(value as ServiceParameter);
        }

        public override void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            _items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return _items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            var index = IndexOf(parameterName);
            if (index < 0)
                throw new IndexOutOfRangeException("There is no parameter '" + parameterName + "'.");
            return _items[index];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index] = (ServiceParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            _items[IndexOf(parameterName)] = (ServiceParameter)value;
        }

        /// <summary>The value of a parameter of the text: by its name, or else by its place.</summary>
        internal object ValueOf(Statement.Parameter parameter)
        {
            var index = parameter.Name != null ? IndexOf(parameter.Name) : -1;
            if (index < 0)
                index = parameter.Position;
            if (index >= _items.Count)
                throw new ServiceException("No value is given for the parameter " + (parameter.Name ?? "?") + ".");
            return _items[index].Value ?? DBNull.Value;
        }

        internal IEnumerable<ServiceParameter> Items => _items.AsEnumerable();
    }
}
