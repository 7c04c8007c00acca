// Stand-in for the DevExpress WinForms suite (not served by any registry): a column view's filter.
// The filter comes from the texts typed in the filter row (a text column's value starts with its
// text, another column's value equals it) or is set as criteria or as text. While a filter is
// set the WinForms grid shows a list of the rows that pass it, in the data source's order; the
// data source itself is left as it is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        private readonly Dictionary<GridColumn, string> _autoFilterTexts = new Dictionary<GridColumn, string>();
        private CriteriaOperator _filter;
        private IBindingList _watchedList;

        /// <summary>Raised when the filter has changed.</summary>
        public event EventHandler ColumnFilterChanged;

        /// <summary>The filter the rows pass, or null.</summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            get => _filter;
            set
            {
                _autoFilterTexts.Clear();
                _filter = value;
                ApplyFilter(true);
            }
        }

        /// <summary>The filter as text ("" for none); setting it reads the text.</summary>
        public string ActiveFilterString
        {
            get => FilterCriteria.ToText(_filter);
            set => ActiveFilterCriteria = FilterCriteria.Parse(value);
        }

        /// <summary>The number of columns the filter tests.</summary>
        public int FilteredColumnsCount
        {
            get
            {
                var fields = new HashSet<string>(FilterCriteria.Fields(_filter));
                return Columns.Count(c => c.FieldName != null && fields.Contains(c.FieldName));
            }
        }

        /// <summary>The text typed in the filter row for a column.</summary>
        internal string GetAutoFilterText(GridColumn column) => _autoFilterTexts.TryGetValue(column, out var text) ? text : "";

        /// <summary>Filters by the texts typed in the filter row.</summary>
        internal void SetAutoFilterTexts(IEnumerable<KeyValuePair<GridColumn, string>> texts)
        {
            _autoFilterTexts.Clear();
            foreach (var pair in texts.Where(p => !string.IsNullOrEmpty(p.Value)))
                _autoFilterTexts[pair.Key] = pair.Value;
            var parts = _autoFilterTexts.Select(p => AutoFilterCondition(p.Key, p.Value)).ToList();
            _filter = parts.Count == 0 ? null : parts.Count == 1 ? parts[0] : new GroupOperator(GroupOperatorType.And, parts);
            ApplyFilter(true);
        }

        /// <summary>A text column's value starts with the text; a value of another type equals the text read as that type.</summary>
        private CriteriaOperator AutoFilterCondition(GridColumn column, string text)
        {
            var field = new OperandProperty(column.FieldName);
            var type = FieldType(column.FieldName);
            if (type != null && type != typeof(string) && type != typeof(object))
            {
                try
                {
                    var value = type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
                    return new BinaryOperator(field, new OperandValue(value), BinaryOperatorType.Equal);
                }
                catch (Exception)
                {
                    // not a value of the field's type: compared as text
                }
            }
            return new FunctionOperator(FunctionOperatorType.StartsWith, new CriteriaOperator[] { field, new OperandValue(text) });
        }

        /// <summary>The list the WinForms grid shows for a data source: the rows that pass the filter, or the data source itself.</summary>
        internal object ListToBind(object dataSource)
        {
            WatchList(null);
            // A list of plain texts is shown as one column of the texts (WinForms would show their Length).
            if (dataSource != null && ListBindingHelper.GetListItemType(dataSource) == typeof(string) && ListBindingHelper.GetList(dataSource) is IList texts)
                return texts.Cast<string>().Select(t => new TextRow(t)).ToList();
            if (_filter == null || dataSource == null || !(ListBindingHelper.GetList(dataSource) is IList list))
                return dataSource;
            WatchList(list as IBindingList);
            var fields = ListBindingHelper.GetListItemProperties(dataSource);
            var shown = new FilteredList(fields);
            foreach (var row in list)
                if (FilterCriteria.Fits(_filter, name => fields.Find(name, false)?.GetValue(row)))
                    shown.Add(row);
            return shown;
        }

        /// <summary>A row of a list of plain texts: the text, under the column "Column".</summary>
        internal sealed class TextRow
        {
            public TextRow(string text)
            {
                Column = text;
            }

            public string Column { get; }
        }

        /// <summary>Shows the rows that pass the filter now.</summary>
        private void ApplyFilter(bool changed)
        {
            var grid = GridControl?.Grid;
            if (grid != null && !IsInitializing)
            {
                if (grid.IsCurrentCellInEditMode)
                    grid.EndEdit();
                grid.DataSource = ListToBind(DataSource);
                ApplySortGlyphs();
                DataChanged();
                RaiseFocusChanges();
                GridControl.FilterRow.ShowTexts();
            }
            if (changed)
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A filtered list is taken again when rows are added to or taken from the data source.</summary>
        private void WatchList(IBindingList list)
        {
            if (_watchedList != null)
                _watchedList.ListChanged -= WatchedList_ListChanged;
            _watchedList = list;
            if (list != null)
                list.ListChanged += WatchedList_ListChanged;
        }

        private void WatchedList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
                ApplyFilter(false);
        }

        /// <summary>The rows that pass a filter, with the data source's fields.</summary>
        private class FilteredList : List<object>, ITypedList
        {
            private readonly PropertyDescriptorCollection _fields;

            public FilteredList(PropertyDescriptorCollection fields)
            {
                _fields = fields;
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => _fields;

            public string GetListName(PropertyDescriptor[] listAccessors) => "";
        }
    }
}
