// Stand-in for the DevExpress WinForms suite (not served by any registry): the table view's option
// bags. The view applies what the WinForms grid can do (moving, resizing and sorting columns by
// the user, selecting several rows or cells); the rest is kept.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>What the user may do with the columns.</summary>
    public class GridOptionsCustomization
    {
        private bool _allowColumnResizing = true;

        /// <summary>Called when an option that shows at once changes.</summary>
        internal Action Changed;

        /// <summary>Dragging a header moves its column.</summary>
        public bool AllowColumnMoving { get; set; } = true;

        /// <summary>Dropping a dragged header outside the header row hides its column.</summary>
        public bool AllowQuickHideColumns { get; set; } = true;

        /// <summary>Clicking a header sorts the rows by its column.</summary>
        public bool AllowSort { get; set; } = true;

        /// <summary>Whether the columns can be filtered, kept.</summary>
        public bool AllowFilter { get; set; } = true;

        /// <summary>Whether the rows can be grouped by the user, kept.</summary>
        public bool AllowGroup { get; set; } = true;

        /// <summary>Dragging a header's edge resizes its column.</summary>
        public bool AllowColumnResizing
        {
            get => _allowColumnResizing;
            set
            {
                _allowColumnResizing = value;
                Changed?.Invoke();
            }
        }
    }

    /// <summary>How rows and cells are selected.</summary>
    public class GridOptionsSelection
    {
        private bool _multiSelect;
        private GridMultiSelectMode _multiSelectMode;

        /// <summary>Called when an option that shows at once changes.</summary>
        internal Action Changed;

        /// <summary>Several rows (or cells, in CellSelect mode) can be selected.</summary>
        public bool MultiSelect
        {
            get => _multiSelect;
            set
            {
                _multiSelect = value;
                Changed?.Invoke();
            }
        }

        /// <summary>Whether whole rows or single cells are selected.</summary>
        public GridMultiSelectMode MultiSelectMode
        {
            get => _multiSelectMode;
            set
            {
                _multiSelectMode = value;
                Changed?.Invoke();
            }
        }

        /// <summary>Whether the focused cell is drawn apart from its row, kept.</summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        /// <summary>The width of the check box column for selecting rows, kept.</summary>
        public int CheckBoxSelectorColumnWidth { get; set; }

        /// <summary>Whether the check box column's header has a check box, kept.</summary>
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }

        /// <summary>Whether group rows have a check box, kept.</summary>
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
    }

    /// <summary>Whether rows open detail views, kept (the stand-in shows one level).</summary>
    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    /// <summary>Whether restoring a layout adds or removes columns, kept (a restored layout applies to the view's columns of the same field).</summary>
    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public class OptionsLayoutGrid
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }
}
