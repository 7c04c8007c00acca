// Stand-in for the DevExpress WinForms suite (not served by any registry): a grid column is a
// description (field, caption, width, visibility, editor, appearance, totals) that the view turns
// into a DataGridView column.
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// What may be done with a column's cells. With AllowEdit off no editor opens; with ReadOnly on
    /// (and AllowEdit on) the editor opens so text can be selected and copied, but not changed.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;

        /// <summary>With AllowFocus off the column's cells are never edited.</summary>
        public bool AllowFocus { get; set; } = true;
    }

    /// <summary>Whether the column takes part in filtering, kept; the filter row leaves out a column without AllowAutoFilter.</summary>
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>The column's place in an edit form, kept (the stand-in edits in the cells).</summary>
    public class OptionsColumnEditForm
    {
        public int VisibleIndex { get; set; }
    }

    public class GridColumn : Component
    {
        private int _visibleIndex = -1;
        private int _groupIndex = -1;
        private int _width = 75;
        private int _minWidth;
        private string _caption;
        private RepositoryItem _columnEdit;
        private ShowButtonModeEnum _showButtonMode;
        private ColumnSortOrder _sortOrder;
        private RepositoryItem _defaultEdit;

        public GridColumn()
        {
            Summary = new GridColumnSummaryItemCollection(this);
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public ColumnView View { get; internal set; }

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                View?.ColumnLayoutChanged(this);
            }
        }

        /// <summary>The width in pixels; never less than MinWidth.</summary>
        public int Width
        {
            get => _width;
            set
            {
                _width = System.Math.Max(value, _minWidth);
                View?.ColumnLayoutChanged(this);
            }
        }

        /// <summary>The width the user cannot make the column narrower than.</summary>
        public int MinWidth
        {
            get => _minWidth;
            set
            {
                _minWidth = System.Math.Max(0, value);
                if (_width < _minWidth)
                    _width = _minWidth;
                View?.ColumnLayoutChanged(this);
            }
        }

        /// <summary>How the column's cells are shown and edited; null shows text.</summary>
        public RepositoryItem ColumnEdit
        {
            get => _columnEdit;
            set
            {
                _columnEdit = value;
                View?.ColumnsChanged();
            }
        }

        /// <summary>When a button editor's buttons are shown: always, or in the focused cell only.</summary>
        public ShowButtonModeEnum ShowButtonMode
        {
            get => _showButtonMode;
            set
            {
                _showButtonMode = value;
                View?.ColumnLayoutChanged(this);
            }
        }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();

        /// <summary>Any object the program keeps with the column.</summary>
        public object Tag { get; set; }

        /// <summary>The kind of value of a column without a field in the data, kept.</summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>Whether the column's header menu offers the expression editor, kept.</summary>
        public bool ShowUnboundExpressionMenu { get; set; }

        /// <summary>The column's place in its view's Columns, or -1.</summary>
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;

        /// <summary>The column's number in its view (its place in Columns), or -1.</summary>
        public int ColumnHandle => AbsoluteIndex;

        /// <summary>The type of the column's field in the data source (object while it is not known).</summary>
        public System.Type ColumnType => View?.FieldType(FieldName) ?? typeof(object);

        /// <summary>The editor the cells use: ColumnEdit, else a check box for true/false fields, else plain text.</summary>
        public RepositoryItem RealColumnEdit
        {
            get
            {
                if (ColumnEdit != null)
                    return ColumnEdit;
                var wanted = ColumnType == typeof(bool) ? typeof(RepositoryItemCheckEdit) : typeof(RepositoryItem);
                if (_defaultEdit?.GetType() != wanted)
                    _defaultEdit = (RepositoryItem)System.Activator.CreateInstance(wanted);
                return _defaultEdit;
            }
        }

        /// <summary>How the rows are sorted by this column; setting it sorts the view's rows.</summary>
        public ColumnSortOrder SortOrder
        {
            get => _sortOrder;
            set
            {
                _sortOrder = value;
                View?.SortChanged(this);
            }
        }

        internal void SetSortOrder(ColumnSortOrder order)
        {
            _sortOrder = order;
        }

        /// <summary>Makes the column the innermost grouping column.</summary>
        public void Group()
        {
            if (GroupIndex >= 0)
                return;
            var groups = View?.Columns.Count(c => c.GroupIndex >= 0) ?? 0;
            GroupIndex = groups;
        }

        /// <summary>Stops grouping by the column.</summary>
        public void UnGroup()
        {
            GroupIndex = -1;
        }

        /// <summary>Sets the column's width.</summary>
        public void Resize(int newWidth)
        {
            Width = newWidth;
        }

        /// <summary>Colours and font of the column's cells.</summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        /// <summary>Colours and font of the column's header.</summary>
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        /// <summary>How values are turned into the cells' text.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>The totals shown under the column in the view's footer.</summary>
        public GridColumnSummaryItemCollection Summary { get; }

        /// <summary>The column's first total (created when there is none).</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (Summary.Count == 0)
                    Summary.Add(new GridColumnSummaryItem());
                return Summary[0];
            }
        }

        /// <summary>
        /// The place among the shown columns; -1 hides the column. Setting it inserts the column at
        /// that place and moves the columns from there on one place to the right.
        /// </summary>
        public int VisibleIndex
        {
            get => _visibleIndex;
            set
            {
                if (View == null)
                    _visibleIndex = value;
                else
                    View.MoveColumn(this, value);
            }
        }

        public bool Visible
        {
            get => _visibleIndex >= 0;
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        /// <summary>
        /// The column's level among the grouping columns; -1 does not group. Grouping columns are
        /// shown first, and a run of equal values down a grouping column is shown once.
        /// </summary>
        public int GroupIndex
        {
            get => _groupIndex;
            set
            {
                _groupIndex = value < 0 ? -1 : value;
                View?.ColumnsChanged();
            }
        }

        internal void SetVisibleIndex(int index)
        {
            _visibleIndex = index;
        }

        /// <summary>Takes the width the user gave the shown column.</summary>
        internal void SetShownWidth(int width)
        {
            _width = System.Math.Max(width, _minWidth);
        }

        /// <summary>The caption shown: the set one, else the field name.</summary>
        public string GetCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;

        public GridColumnCollection(ColumnView view)
        {
            _view = view;
        }

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        /// <summary>The first column showing the field, or null.</summary>
        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (var column in this)
                if (column.FieldName == fieldName)
                    return column;
            return null;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _view;
            base.InsertItem(index, item);
            _view.ColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.View = null;
            base.ClearItems();
            _view.ColumnsChanged();
        }
    }
}
