using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace gardelio.XtraGridHelper
{
    /// <summary>
    /// A table (IContainer2CoordsMapper) as a list a grid binds to: one item per row, one
    /// property per column. The items are small Row objects made when asked for, so the rows stay
    /// where the table keeps them; a cell is read with GetData when the grid shows it and an edit
    /// is written back with SetData. Rows cannot be added, removed or sorted through the list. The
    /// list does not announce changes: a grid showing it is refreshed by binding it again. It is
    /// an IBindingList so that grids allow the edits (Mono's CurrencyManager allows editing only
    /// for an IBindingList).
    /// </summary>
    public class VirtualListDynamic : IBindingList, ITypedList
    {
        /// <summary>One row of the list: the list and the row's index in the table.</summary>
        public sealed class Row
        {
            internal Row(VirtualListDynamic list, int index)
            {
                List = list;
                Index = index;
            }

            internal VirtualListDynamic List { get; }

            public int Index { get; }
        }

        /// <summary>A column of the table as a property of the rows.</summary>
        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly int _colIndex;
            private readonly string _displayName;
            private readonly Type _type;

            public ColumnDescriptor(string name, string displayName, int colIndex, Type type)
                : base(name, null)
            {
                _displayName = displayName;
                _colIndex = colIndex;
                _type = type;
            }

            public override string DisplayName => _displayName;

            public override Type ComponentType => typeof(Row);

            public override Type PropertyType => _type;

            public override bool IsReadOnly => false;

            public override object GetValue(object component)
            {
                var row = (Row)component;
                return row.List.Values.GetData(row.Index, _colIndex);
            }

            public override void SetValue(object component, object value)
            {
                var row = (Row)component;
                row.List.Values.SetData(value, row.Index, _colIndex);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool CanResetValue(object component) => false;

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component) => false;
        }

        public VirtualListDynamic(IContainer2CoordsMapper values)
        {
            Values = values;
        }

        /// <summary>The table the list shows.</summary>
        public IContainer2CoordsMapper Values { get; }

        public int RecordCount => Values.RecordCount;

        public int ColumnCount => Values.ColumnCount;

        public string GetColumnName(int colIndex)
        {
            return Values.GetColumnName(colIndex);
        }

        /// <summary>The value of a cell of the table, by the table's row and column index.</summary>
        public object GetRowValue(int rowIndex, int colIndex)
        {
            return Values.GetData(rowIndex, colIndex);
        }

        #region ITypedList

        /// <summary>
        /// One property per column, in order, named by GetColumnName. A name that is empty is
        /// replaced by ColumnN (N from 1), and a name that repeats (ignoring case) gets _2, _3, …,
        /// so a grid can tell the columns apart; the display name stays the column's own.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var descriptors = new PropertyDescriptor[ColumnCount];
            for (var i = 0; i < descriptors.Length; i++)
            {
                var columnName = GetColumnName(i);
                var name = string.IsNullOrEmpty(columnName) ? "Column" + (i + 1) : columnName;
                var unique = name;
                for (var n = 2; !used.Add(unique); n++)
                    unique = name + "_" + n;
                // A column of yes/no values is typed bool, so grids show and edit it as a check box.
                var type = RecordCount > 0 && Values.GetData(0, i) is bool ? typeof(bool) : typeof(object);
                descriptors[i] = new ColumnDescriptor(unique, columnName ?? string.Empty, i, type);
            }
            return new PropertyDescriptorCollection(descriptors);
        }

        /// <summary>The table's name when it has one, otherwise empty.</summary>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return (Values as ITable2CoordsMapper)?.Name ?? string.Empty;
        }

        #endregion

        #region IBindingList

        public bool AllowEdit => true;

        public bool AllowNew => false;

        public bool AllowRemove => false;

        public bool SupportsChangeNotification => false;

        public bool SupportsSearching => false;

        public bool SupportsSorting => false;

        public bool IsSorted => false;

        public PropertyDescriptor SortProperty => null;

        public ListSortDirection SortDirection => ListSortDirection.Ascending;

        /// <summary>Never raised: the list announces no changes (SupportsChangeNotification is false).</summary>
        public event ListChangedEventHandler ListChanged
        {
            add { }
            remove { }
        }

        public object AddNew()
        {
            throw new NotSupportedException("Rows cannot be added to a VirtualListDynamic.");
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException("A VirtualListDynamic cannot be sorted.");
        }

        public void RemoveSort()
        {
            throw new NotSupportedException("A VirtualListDynamic cannot be sorted.");
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException("A VirtualListDynamic cannot be searched.");
        }

        #endregion

        #region IList

        /// <summary>The row at index; rows cannot be replaced.</summary>
        public object this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException(nameof(index));
                return new Row(this, index);
            }
            set => throw new NotSupportedException("Rows cannot be replaced in a VirtualListDynamic.");
        }

        public int Count => RecordCount;

        /// <summary>False: the cells can be edited; rows cannot be added or removed (IsFixedSize).</summary>
        public bool IsReadOnly => false;

        public bool IsFixedSize => true;

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        public int Add(object value)
        {
            throw new NotSupportedException("Rows cannot be added to a VirtualListDynamic.");
        }

        public void Clear()
        {
            throw new NotSupportedException("Rows cannot be removed from a VirtualListDynamic.");
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException("Rows cannot be added to a VirtualListDynamic.");
        }

        public void Remove(object value)
        {
            throw new NotSupportedException("Rows cannot be removed from a VirtualListDynamic.");
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException("Rows cannot be removed from a VirtualListDynamic.");
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        /// <summary>The index of a Row of this list; -1 for anything else.</summary>
        public int IndexOf(object value)
        {
            return value is Row row && row.List == this && row.Index < Count ? row.Index : -1;
        }

        public void CopyTo(Array array, int index)
        {
            for (var i = 0; i < Count; i++)
                array.SetValue(new Row(this, i), index + i);
        }

        public IEnumerator GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
                yield return new Row(this, i);
        }

        #endregion
    }
}
