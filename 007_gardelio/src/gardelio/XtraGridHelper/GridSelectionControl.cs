/*
 * A toolbar user control for setting, clearing or inverting one boolean column on every visible
 * data row of a coupled XtraGridModified view. Assigning GridView links the view back to the
 * control and subscribes to its focused-column and column-changed events. Each column change
 * rebuilds the dropdown of visible boolean or check-edit columns, together with ColumnsMapper,
 * which ties each dropdown entry to a column index. Focusing a column, or picking one from the
 * dropdown, makes it the selected column and shows its caption. Each button first asks
 * OnUserTryingToChangeSourceData subscribers for permission, then rewrites the cells and raises
 * OnChangingColumnValuesFinished.
 */
using DevExpress.XtraGrid.Columns;
using System;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;
using gardelio.GridModified;
using gardelio.BarManagers;
using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.XtraGridHelper
{
    /// <summary>
    /// This user control is a helper for selecting rows on a grid 
    /// </summary>
    public partial class GridSelectionControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Enums

        /// <summary>
        /// The type of the boolean operation done on fields
        /// </summary>
        private enum SelectionType
        {
            /// <summary>
            /// Select writes true, Unselect writes false, and Invert writes the negation of each
            /// cell's current value.
            /// </summary>
            Select,
            Unselect,
            Invert
        }

        #endregion

        #region Public Enums

        /// <summary>
        /// The custom states of this selector control
        /// </summary>
        public enum SelectorState
        {
            Idle,
            Working
        }

        #endregion

        #region Delegates

        public delegate void ChangingColumnValuesFinishedDelegate();
        /// <summary>
        /// A subscriber returns false to veto a button's change. Because this is a multicast Func,
        /// only the last subscriber's return value is used when several are attached.
        /// </summary>
        public event Func<bool> OnUserTryingToChangeSourceData;

        #endregion

        #region Private Members

        /// <summary>
        /// Starts at Idle, the enum's default, and changeColumnsBooleanValue sets it back to Idle
        /// after each run.
        /// </summary>
        private SelectorState state;
        private XtraGridModified gridView;
        private GridColumn selectedGridColumn = null;
        /// <summary>
        /// Entry k holds the gridView.Columns index for the k-th string in fieldsBarListItem. For
        /// example, if only columns 1 and 4 are visible booleans, the mapper is [1, 4], and picking
        /// the second entry selects column 4.
        /// </summary>
        List<int> columnsMapper = new List<int>();

        #endregion

        #region Public Members

        /// <summary>
        /// Called with no arguments once every boolean cell of the selected column has been
        /// written.
        /// </summary>
        public ChangingColumnValuesFinishedDelegate OnChangingColumnValuesFinished;

        #endregion

        #region Public Constructor

        public GridSelectionControl()
        {            
            InitializeComponent();

            // Runs after InitializeComponent, because topBar is only created there.
            BarManagerHelper.AlterCommonProperties(topBar);

            fieldsBarListItem.ItemClick += fieldsBarListItem_ItemClick;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the current state of this control
        /// </summary>
        public SelectorState State
        {
            get
            {
                return state;
            }
        }

        /// <summary>
        /// Used in mapping all indexes to grid view columns       
        /// </summary>
        public List<int> ColumnsMapper
        {
            get
            {
                return columnsMapper;
            }
            set
            {
                columnsMapper = value;
            }
        }

        /// <summary>
        /// This the grid view to be coupled with the GridSelectionControl.
        /// </summary>
        public XtraGridModified GridView
        {
            get
            {
                return gridView;
            }
            set
            {
                // Assigning null only drops the reference. The dropdown stays empty until the view
                // raises ColumnChanged, which calls mapBooleanFields.
                gridView = value;
                if (gridView != null)
                {
                    gridView.GridSelectionControl = this;
                    gridView.FocusedColumnChanged += gridView_FocusedColumnChanged;
                    gridView.ColumnChanged += gridView_ColumnChanged;
                }
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// The currently selected grid column
        /// </summary>
        private GridColumn SelectedGridColumn
        {
            get
            {
                return selectedGridColumn;
            }
            set
            {
                selectedGridColumn = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Do the actual boolean field operations
        /// </summary>
        private void changeColumnsBooleanValue(SelectionType selectionType)
        {
            // Commits any in-place edit first, so the values read below include what the user was
            // typing.
            GridView.CloseEditor();
            GridView.UpdateCurrentRow();


            // Each visible index is turned into its row handle; group rows (negative handles) are
            // skipped.
            List<int> rowHandles = new List<int>();
            // All row handles are collected before any cell is written. This way, a re-sort or
            // refilter triggered by the writes cannot change which rows the loop visits.
            for (int i = 0; i < GridView.RowCount; i++)
            {
                int rowHandle = GridView.GetVisibleRowHandle(i);
                // Group rows have negative handles and are skipped. For example, a grouped view
                // with visible indexes 0..3 mapping to handles -1, 0, 1, -2 yields [0, 1].
                if (rowHandle >= 0)
                {
                    rowHandles.Add(rowHandle);
                }
            }

            foreach (int rowHandle in rowHandles)
            {
                object cellValue = GridView.GetRowCellValue(rowHandle, SelectedGridColumn);

                // Cells that are not a boxed bool, such as null in a check-edit column, are left
                // unchanged.
                if (cellValue is bool)
                {
                    bool currentValue = (bool)cellValue;
                    bool value = false;

                    switch (selectionType)
                    {
                        case SelectionType.Select:
                            value = true;
                            break;
                        case SelectionType.Unselect:
                            value = false;
                            break;
                        case SelectionType.Invert:
                            value = !currentValue;
                            break;
                        default:
                            break;
                    }

                    
                    // Every bool cell is written, even when the new value equals the old one.
                    GridView.SetRowCellValue(rowHandle, SelectedGridColumn, value);

                }
            }

            state = SelectorState.Idle;
            if (OnChangingColumnValuesFinished != null)
            {
                OnChangingColumnValuesFinished();
            }
        }

        /// <summary>
        /// Rebuilds the dropdown and ColumnsMapper in step: each qualifying column adds one caption
        /// and one index, so the two lists always have the same length.
        /// </summary>
        private void mapBooleanFields()
        {
            fieldsBarListItem.Strings.Clear();
            if (ColumnsMapper != null)
            {
                ColumnsMapper.Clear();
            }
            else
            {
                ColumnsMapper = new List<int>();
            }

            string captionValue = string.Empty;
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                // Hidden columns are skipped, but the stored index still counts every column, so
                // it can be used directly with gridView.Columns.
                if (gridView.Columns[i].Visible)
                {
                    if (gridView.Columns[i].ColumnType == typeof(bool) || (gridView.Columns[i].ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit))
                    {
                        // An empty Caption falls back to FieldName, so the dropdown never shows a
                        // blank entry for a named field.
                        if (!string.IsNullOrEmpty(gridView.Columns[i].Caption))
                        {
                            captionValue = gridView.Columns[i].Caption;
                        }
                        else
                        {
                            captionValue = gridView.Columns[i].FieldName;
                        }

                        fieldsBarListItem.Strings.Add(captionValue);
                        ColumnsMapper.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the availability of these controls
        /// </summary>
        private void setControlsEnableProperty(bool value)
        {
            // The dropdown itself is left out, so another column can still be picked while the
            // buttons are disabled.
            selectAllBarButtonItem.Enabled = value;
            unselectAllBarButtonItem.Enabled = value;
            invertSelectionBarButtonItem.Enabled = value;
            fieldNameBarStaticItem.Enabled = value;
        }

        private void showColumnInfo(GridColumn gridColumn)
        {
            // The column is stored before the type check, so a non-boolean focus still becomes the
            // selected column. The buttons are disabled in that case, so no write can target it.
            SelectedGridColumn = gridColumn;
            if (SelectedGridColumn != null)
            {
                // Uses the same test as mapBooleanFields, so a column listed in the dropdown
                // always enables the buttons when chosen.
                if (SelectedGridColumn.ColumnType == typeof(bool) || (SelectedGridColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit))
                {

                    if (!string.IsNullOrEmpty(SelectedGridColumn.Caption))
                    {
                        fieldNameBarStaticItem.Caption = SelectedGridColumn.Caption;
                    }
                    else
                    {
                        fieldNameBarStaticItem.Caption = SelectedGridColumn.FieldName;
                    }
                    setControlsEnableProperty(true);
                }
                else
                {
                    fieldNameBarStaticItem.Caption = "";
                    setControlsEnableProperty(false);
                }
            }
        }

        /// <summary>
        /// Here it somehow means the Gird Selection Control is about to change data in some columns.
        /// User should allow it in order to see changes in those columns.
        /// <remarks>
        /// 
        /// Returns true if there are not event subscribers.
        /// </remarks>
        /// </summary>
        private bool DoOnUserTryingToChangeSourceData()
        {
            bool isOkay = true;
            // Checks for subscribers first, because invoking an event with none attached would
            // throw.
            if (this.OnUserTryingToChangeSourceData != null)
            {
                isOkay = OnUserTryingToChangeSourceData();
            }
            return isOkay;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Empties the dropdown and mapper but keeps the view and its event subscriptions. A later
        /// ColumnChanged therefore rebuilds both.
        /// </summary>
        public void UnbindGridSelectionControl()
        {
            fieldsBarListItem.Strings.Clear();
            if (ColumnsMapper != null)
            {
                ColumnsMapper.Clear();
                return;
            }
            // Reached only when the mapper was null; it is replaced with an empty list so later
            // calls can index it.
            ColumnsMapper = new List<int>();
        }

        #endregion

        #region Event Handlers

        private void gridView_ColumnChanged(object sender, EventArgs e)
        {
            mapBooleanFields();
        }


        private void gridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            showColumnInfo(e.FocusedColumn);
        }

        private void fieldsBarListItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int selectedItemIndex = fieldsBarListItem.ItemIndex;

            // ItemIndex is negative when no entry is chosen. The range check also guards against a
            // mapper shorter than the dropdown.
            if (selectedItemIndex >= 0 && selectedItemIndex < ColumnsMapper.Count)
            {
                int myColumnIndex = ColumnsMapper[selectedItemIndex];
                showColumnInfo(GridView.Columns[myColumnIndex]);
            }

        }

        private void selectAllBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The write happens only when no subscriber vetoed the change. Otherwise the column is
            // left as it was.
            if(DoOnUserTryingToChangeSourceData())
            {
                changeColumnsBooleanValue(SelectionType.Select);
            }
        }

        private void unselectAllBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(DoOnUserTryingToChangeSourceData())
            {            
                changeColumnsBooleanValue(SelectionType.Unselect);
            }
        }

        private void invertSelectionBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(DoOnUserTryingToChangeSourceData())
            {
                changeColumnsBooleanValue(SelectionType.Invert);
            }

        }

        #endregion
    }
}
