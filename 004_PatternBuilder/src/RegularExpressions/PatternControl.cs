/*
 * Shows regular-expression patterns in a category list and a paged, sortable pattern grid, with
 * toolbar actions to create, edit, remove and mark patterns as system. Focusing a category, and
 * every paging action, goes through OnFocusedRowChanged: it records the current page's check
 * marks, reloads the grid through the base class's FillGrid overload, then reapplies the marks.
 * The FillGrid override queries the regexp service under a lock and binds the result on the UI
 * thread. Create, edit and remove work through dialogs and a newly created regexp service, then
 * reload categories (and, for create and edit, refocus the affected pattern) and raise
 * DataChanged. In SelectMode a check-mark column, created when first needed, keeps
 * SelectedPatternsId in step with the grid across pages, and with Multiselect off it allows one
 * checked pattern at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using VelviNex.Common.UI.Commands;
using VelviNex.Common.UI.Contracts;
using VelviNex.Common.UI.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using PatternBuilder.BusinessLayer.RegularExpression;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.BusinessLayer.Entities;
using PatternBuilder.Core.Utils.Attributes;
using PatternBuilder.RegExpEditor.Controls;
using PatternBuilder.Storage.MsSqlStorage;
using PatternBuilder.Utils;
using DevExpress.Data;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// Expression builder UI control
    /// </summary>
    public partial class PatternControl : PagingGrid
    {
        #region constructor

        //------------------------------------------------------------------------------------------------------------

        public PatternControl()
        {
            // Builds the split layout, both grids, the toolbar and the popup menu, and wires every
            // grid, mouse and toolbar event handled below.
            InitializeComponent();
        }

        #endregion

        #region standart methods

        //------------------------------------------------------------------------------------------------------------

        public override void Initialize(IMasterView masterView)
        {
        }

        //------------------------------------------------------------------------------------------------------------

        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            // Reports CommandFlag.None for every command name, so this control adds no command
            // state to its host.
            flag = CommandFlag.None;
        }

        //------------------------------------------------------------------------------------------------------------

        public override void FillGrid(ListAttributes listAttributes)
        {
            // With no focused category row, or an empty CategoryName cell, nothing is queried and
            // the grid keeps its current rows and page state.
            if (string.IsNullOrEmpty(GetCurrCategory()))
            {
                return;
            }

            // The literal "All" row maps to null, meaning no category filter; any other name is
            // passed through as the filter.
            var currCategory = GetCurrCategory() == "All" ? null : GetCurrCategory();

            // lockObj serializes the query and the rebinding, so overlapping loads cannot
            // interleave their data source and total-page updates.
            lock (lockObj)
            {
                using (var service = ServiceFactory.CreateRegexpService(true))
                {
                    // Passes the paging and sorting attributes, a flag from comparing the mapped
                    // category with RegexpHelper.AllCategories, and the mapped category; the
                    // result carries one page in List and the full match count in TotalCount.
                    var queryResult = service.GetPatternsByCategory(listAttributes, currCategory == RegexpHelper.AllCategories, currCategory);

                    // The load may run off the UI thread, so the binding and the total-page update
                    // are marshalled with Invoke; the else branch does the same work directly.
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            PatternsGrid.DataSource = queryResult.List;
                            SetTotalPages(queryResult.TotalCount);
                        }));
                    }
                    else
                    {
                        PatternsGrid.DataSource = queryResult.List;
                        SetTotalPages(queryResult.TotalCount);
                    }
                }
            }

            // After the lock the grid redraws, the paging buttons follow the new page count, and
            // check marks from SelectedPatternsId are reapplied to the newly bound rows.
            PatternsGrid.RefreshDataSource();

            RefreshPagingState();

            RefreshSelection();
        }

        //------------------------------------------------------------------------------------------------------------

        public override void SetViewCurrentPage(int value)
        {
            PagingEditor.EditValue = value;
        }

        //------------------------------------------------------------------------------------------------------------

        public override void SetViewTotalPages(int value)
        {
            // The button state is recomputed because the first-page and last-page tests can change
            // along with the total.
            TotalPages.EditValue = value;
            RefreshPagingState();
        }

        //------------------------------------------------------------------------------------------------------------

        private void RefreshPagingState()
        {
            // Next and Last are disabled on the last page, and Prev and First on the first page.
            NextButton.Enabled = !IsLastPage;
            LastButton.Enabled = !IsLastPage;

            PrevButton.Enabled = !IsFirstPage;
            FirstButton.Enabled = !IsFirstPage;
            // PagingEditor's EditValueChanged is wired to PagingEditor_EditValueChanged, which
            // changes the page and reloads, so writing a value that differs from the one shown
            // here starts another load.
            PagingEditor.EditValue = GetCurrentPage();

            RefreshPatternsRibbonState();
        }

        //------------------------------------------------------------------------------------------------------------

        private void RefreshPatternsRibbonState()
        {
            // Buttons that act on one pattern get it only when exactly one row is selected; zero
            // or several selections leave pattern null and disable them.
            var pattern = SelectedPatterns.Count == 1 ? SelectedPatterns[0] : null;

            // Removal also requires that the pattern is neither a child regexp nor associated with
            // definitions; the remove handler itself repeats only the single-selection test and
            // then checks IsPredefined on the stored record.
            RemovePatternButton.Enabled = pattern != null && (!pattern.IsChildRegexp
                                        && !pattern.AssociatedWithDefenitions 
                                        && SelectedPatterns.Count == 1);

            EditPatternButton.Enabled = pattern != null;
            // Create-from-existing stays disabled in every state, while the create submenu and
            // edit-with-relations stay enabled; EditPattern returns early unless exactly one
            // pattern is selected.
            CreateFromExistingButton.Enabled = false;
            MarkSystemButton.Enabled = pattern != null;
            PatternsSubMenu.Enabled = true;
            EditWithRelationsButton.Enabled = true;
        }

        //------------------------------------------------------------------------------------------------------------
        #endregion

        #region Properties

        /// <summary>
        ///  PatternsGrid Multiselect
        /// </summary>
        public List<PatternListItem> SelectedPatterns
        {
            get
            {
                // A new list is built from the grid's current state on every read, so adding to or
                // removing from the returned list has no effect on the grid.
                var items = new List<PatternListItem>();
                var selectedRows = PatternsGridView.GetSelectedRows();

                // Highlighted rows take precedence; the focused row is used only in SelectMode
                // when nothing is highlighted and the focused handle is 0 or greater.
                if (selectedRows.Length != 0)
                {
                    for (var i = 0; i < selectedRows.Length; i++)
                    {
                        items.Add((PatternListItem)PatternsGridView.GetRow(selectedRows[i]));
                    }
                }
                else if (SelectMode && PatternsGridView.FocusedRowHandle >= 0)
                {
                    items.Add((PatternListItem)PatternsGridView.GetRow(PatternsGridView.FocusedRowHandle));
                }

                return items;
            }
        }

        /// <summary>
        /// Guards FillGrid's query and rebinding; FillCategories does not take it.
        /// </summary>
        private readonly object lockObj = new object();

        /// <summary>
        /// Only ever cleared, in the designer branch of CreatePattern.
        /// </summary>
        private List<RegexpRelationItem> regexpRelationItems;

        /// <summary>
        /// Check-mark column manager over PatternsGridView, created on the first
        /// OnFocusedRowChanged while SelectMode is true; while it is null every selection-sync
        /// method does nothing.
        /// </summary>
        private GridCheckMarksSelection multiselectManager;

        /// <summary>
        /// Focused category row handle, captured before the categories are rebound and refocused
        /// afterwards.
        /// </summary>
        private int lastCategoryIndex;

        /// <summary>
        /// Ids of checked patterns across all pages and categories; it is the same list the caller
        /// assigned, changed in place by UpdateSelectedPatterns, CheckSelection and the remove
        /// handler.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private List<Guid> selectedPatternsId;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectMode { get; set; }

        public List<Guid> SelectedPatternsId
        {
            get
            {
                return selectedPatternsId;
            }
            set
            {
                selectedPatternsId = value;

                // Only rows currently in the grid are checked and existing marks are not cleared,
                // so assigning a shorter list does not uncheck rows; the list must be non-null
                // here because Contains is called on it.
                if (SelectMode && multiselectManager != null)
                {
                    for (var i = 0; i < PatternsGridView.RowCount; i++)
                    {
                        var row = (PatternListItem)PatternsGridView.GetRow(i);

                        if (selectedPatternsId.Contains(row.Id))
                        {
                            multiselectManager.SelectRow(i, true);
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Multiselect { get; set; }

        public string TopicId => "RegexpControl";

        //------------------------------------------------------------------------------------------------------------
        #endregion

        #region Public Events

        public event EventHandler DataChanged;

        //------------------------------------------------------------------------------------------------------------
        #endregion

        #region Methods

        private string GetCurrCategory()
        {
            // Null when no category row is focused or the cell does not hold a string; FillGrid
            // treats null and empty as nothing to load.
            return GridViewCategory.GetFocusedRowCellValue(GridColCategory) as string;
        }

        //------------------------------------------------------------------------------------------------------------

        private bool IsAllCategorySelected()
        {
            return GetCurrCategory() == RegexpHelper.AllCategories;
        }

        //------------------------------------------------------------------------------------------------------------

        private void NotifyDataChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // instance if a subscriber detaches in between.
            EventHandler handler = DataChanged;
            handler?.Invoke(this, e);
        }


        /// <summary>
        /// Save category index
        /// </summary>
        private void SaveLastCategoryIndex()
        {
            // Row handles are positions in the view, so the same number can point at a different
            // category if the reload adds or removes rows before it.
            lastCategoryIndex = GridViewCategory.FocusedRowHandle;
        }

        //------------------------------------------------------------------------------------------------------------

        private void RestoreLastCategoryIndex()
        {
            // Handle 0 and negative handles are not restored: a saved 3 refocuses the fourth row,
            // while a saved 0 leaves whatever row the grid focuses after rebinding.
            if (lastCategoryIndex > 0)
            {
                GridViewCategory.FocusedRowHandle = lastCategoryIndex;
            }
        }

        //------------------------------------------------------------------------------------------------------------

        public void FillCategories()
        {
            // Order matters: save focus, rebind the category list, then restore focus, which can
            // raise GridViewCategory's FocusedRowChanged and so reload the patterns.
            SaveLastCategoryIndex();

            using (var service = ServiceFactory.CreateRegexpService(true))
            {
                var categories = service.GetPatternCategories();

                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        CategoriesGrid.DataSource = categories;
                    }));
                }
                else
                {
                    CategoriesGrid.DataSource = categories;
                }
            }
            RestoreLastCategoryIndex();
        }

        //------------------------------------------------------------------------------------------------------------

        private void RefreshSelection()
        {
            if (SelectMode && multiselectManager != null)
            {
                // Detached so the SelectRow calls below do not run CheckSelection, which in
                // single-select mode would clear the marks being restored.
                multiselectManager.SelectionChanged -= multiselectManager_SelectionChanged;

                // Only marks rows whose id is in SelectedPatternsId, which must be non-null here;
                // rows already checked but absent from it keep their mark.
                for (var i = 0; i < PatternsGridView.RowCount; i++)
                {
                    var row = PatternsGridView.GetRow(i) as PatternListItem;

                    if (SelectedPatternsId.Contains(row.Id))
                    {
                        multiselectManager.SelectRow(i, true);
                    }
                }

                multiselectManager.SelectionChanged += multiselectManager_SelectionChanged;
            }
        }


        /// <summary>
        /// Synchronyze SelectedPatterns and Multiselect 
        /// </summary>
        private void UpdateSelectedPatterns()
        {
            if (SelectMode &&  multiselectManager != null)
            {
                // Reconciles only the rows loaded now: an id is dropped when its row is unchecked
                // and added when its row is checked, leaving ids from other pages or categories
                // intact. Example: ids {A, C} with visible A unchecked and B checked become {C,
                // B}.
                for (var i = 0; i < PatternsGridView.RowCount; i++)
                {
                    var row = PatternsGridView.GetRow(i) as PatternListItem;
                    if (row == null)
                    {
                        continue;
                    }

                    if (SelectedPatternsId.Contains(row.Id) && !multiselectManager.IsRowSelected(i))
                    {
                        SelectedPatternsId.Remove(row.Id);
                    }

                    if (multiselectManager.IsRowSelected(i) && !SelectedPatternsId.Contains(row.Id))
                    {
                        SelectedPatternsId.Add(row.Id);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void OnFocusedRowChanged()
        {
            // Load Patterns List By Focused Category
            UpdateSelectedPatterns();

            // Runs after UpdateSelectedPatterns so the outgoing page's checks are recorded before
            // its rows are replaced; the map marks the IsSystem field as Boolean, the same map
            // later passed to StartingSort.
            FillGrid(PatternsGridView, new Dictionary<FieldType, List<string>>
            {
                { FieldType.Boolean, new List<string> { PatternsGrid_colIsSystem.FieldName } }
            });

            // Created once, on the first reload in SelectMode; its Multiselect flag is copied only
            // at that moment, while CheckSelection reads this control's Multiselect on each
            // change.
            if (multiselectManager == null && SelectMode)
            {
                multiselectManager = new GridCheckMarksSelection(PatternsGridView);
                // Index 0 puts the check-mark column first among the visible columns.
                multiselectManager.CheckMarkColumn.VisibleIndex = 0;
                multiselectManager.SelectionChanged += multiselectManager_SelectionChanged;
                multiselectManager.Multiselect = Multiselect;
            }

            // Reapplies marks now that the manager exists, which on the first call in SelectMode
            // is only from the lines just above.
            RefreshSelection();
        }

        //------------------------------------------------------------------------------------------------------------

        private void SelectPatternByIdInCurrentCategory(IRegexpService service, List<PatternCategory> categories)
        {
            // Only the first id in SelectedPatternsId decides which category gets focus.
            Guid? patternId = SelectedPatternsId.FirstOrDefault();

            if (patternId.HasValue)
            {
                var pattern = service.GetById(patternId.Value);
                if (pattern != null)
                {
                    var index = -1;

                    // Linear search for the pattern's category by name; index stays -1 when no
                    // entry in categories matches.
                    for (var i = 0; i < categories.Count; i++)
                    {
                        if (categories[i].CategoryName == pattern.CategoryName)
                        {
                            index = i;
                            break;
                        }
                    }

                    // index is a position in the given list, converted with GetRowHandle because
                    // the view sorts categories by name and its row order can differ.
                    GridViewCategory.FocusedRowHandle = GridViewCategory.GetRowHandle(index);
                }
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void SelectPattern(string category, string pattern, string name)
        {
            FillCategories();
            // The middle argument carries the saved pattern's category name. The current category
            // is kept when it is the all-categories row or already matches; otherwise focus moves
            // to the pattern's category, e.g. current X with a pattern saved under Y moves focus
            // to Y.
            SelectPattern(category != RegexpHelper.AllCategories && pattern != category ? pattern : category, name);
        }

        //------------------------------------------------------------------------------------------------------------

        private void EditPattern(bool addRelations)
        {
            // Editing needs exactly one selected pattern, even though edit-with-relations is
            // enabled whatever the selection.
            if (SelectedPatterns.Count != 1)
            {
                return;
            }

            using (var service = ServiceFactory.CreateRegexpService(true))
            {
                // The full record is fetched by id rather than taken from the list row;
                // relationItems starts null and is passed by reference for EditRegexpWithRel to
                // fill.
                var regexp = service.GetById(SelectedPatterns[0].Id);
                List<RegexpRelationItem> relationItems = null;

                // A false return means the edit was not completed, so there is no reselection and
                // no DataChanged.
                if (!RegexpHelper.EditRegexpWithRel(addRelations, ref relationItems, ref regexp))
                {
                    return;
                }

                // Refocuses with the edited category and name, which may differ from the list
                // row's if they were changed in the editor.
                SelectPattern(GetCurrCategory(), regexp.CategoryName, regexp.Name);
            }
            
            NotifyDataChanged(new EventArgs());
        }

        //------------------------------------------------------------------------------------------------------------

        private void CreatePattern(bool showPatternDesinger)
        {
            using (var ps = ServiceFactory.CreateRegexpService(true))
            {
                if (showPatternDesinger)
                {
                    using (var designer = new PatternDesinger(false))
                    {
                        // Cancelling returns before DataChanged is raised; the using blocks still
                        // dispose the dialog and the service on that path.
                        if (designer.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        regexpRelationItems = null;
                        // Reselection reads CategoryName and Name from the designer's Regexp after
                        // it closed with OK.
                        SelectPattern(GetCurrCategory(), designer.Regexp.CategoryName, designer.Regexp.Name);
                    }
                }
                else
                {
                    using (var createDialog = new RegexpCreateDialog())
                    {
                        // The all-categories row is not a real category, so patterns created while
                        // it is focused go to RegexpHelper.EmptyCategory.
                        var category = GetCurrCategory() == RegexpHelper.AllCategories ? RegexpHelper.EmptyCategory : GetCurrCategory();

                        // Starts with an empty expression, shown in the UI, used for matching, and
                        // with Guid.Empty as ProjectId.
                        var regexp = new Regexp
                        {
                            Expression = string.Empty,
                            CategoryName = category,
                            ShowInUi = true,
                            UseForMatch = true,
                            ProjectId = Guid.Empty
                        };

                        createDialog.ManualUserExpression = true;
                        // The dialog receives this same instance, and this instance is what gets
                        // stored after OK, so any edits the dialog makes to it are what is added.
                        createDialog.Regexp = regexp;

                        if (createDialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        // A new id is generated only if the instance still holds Guid.Empty; an id
                        // already set is kept.
                        if (regexp.Id == Guid.Empty)
                        {
                            regexp.Id = Guid.NewGuid();
                        }
                        ps.Add(regexp);

                        // category is the pre-dialog value, with EmptyCategory in place of
                        // all-categories, so when the all-categories row was focused, focus moves
                        // to the new pattern's own category instead of staying there.
                        SelectPattern(category, regexp.CategoryName, regexp.Name);
                    }
                }
            }
            NotifyDataChanged(new EventArgs());
        }

        //------------------------------------------------------------------------------------------------------------
        ///<summary>
        /// Place cursor on selection category and pattern  
        ///</summary>
        private void SelectPattern(string category, string pattern)
        {
            // Both searches start at row 0 and match by value; changing the focused category can
            // reload the pattern grid through GridViewCategory_FocusedRowChanged, so the name is
            // looked up only in the page loaded at that point.
            GridViewCategory.FocusedRowHandle = GridViewCategory.LocateByValue(0, GridColCategory, category);
            PatternsGridView.FocusedRowHandle = PatternsGridView.LocateByValue(0, PatternsGrid_colName, pattern);
        }

        //------------------------------------------------------------------------------------------------------------
        #endregion

        #region Listeners

        private void innerAddButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreatePattern(true);
        }
        
        //------------------------------------------------------------------------------------------------------------

        private void innerBtnAddSimpleFinish_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreatePattern(false);
        }

        //------------------------------------------------------------------------------------------------------------

        private void innerBtnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditPattern(true);
        }

        //------------------------------------------------------------------------------------------------------------

        private void innerBtnEditSimple_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditPattern(false);
        }

        //------------------------------------------------------------------------------------------------------------

        private void innerBtnRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SelectedPatterns.Count != 1)
            {
                return;
            }

            // Only Yes proceeds; any other answer leaves everything unchanged.
            if (XtraMessageBox.Show(this, "Are you sure to delete \r\n "  + SelectedPatterns[0].Name +  " \r\npattern?", "Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (var service = ServiceFactory.CreateRegexpService(true))
                {
                    // The record is read again because the list row may be stale; a null result
                    // means it no longer exists.
                    var regexp = service.GetRegexpById(SelectedPatterns[0].Id);

                    if (regexp == null)
                    {
                        XtraMessageBox.Show(this, @"It is possible, that pattern already removed", "Operation failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Predefined patterns are refused here, although the Remove button's enabling
                    // rules do not test this flag.
                    if (regexp.IsPredefined)
                    {
                        XtraMessageBox.Show(this, @"VelviNex's patterns cannot be deleted. ", "Operation failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    service.RemoveRegexp(SelectedPatterns[0].Id);
                }

                // SelectedPatterns still returns the removed row at this point because the grid
                // has not been reloaded; the id is dropped so later syncing does not keep a
                // deleted pattern.
                if (SelectedPatternsId != null && SelectedPatternsId.Contains(SelectedPatterns[0].Id))
                {
                    SelectedPatternsId.Remove(SelectedPatterns[0].Id);
                }

                // Rebinds the category list, including its PatternsCount column, and restores
                // focus before DataChanged is raised.
                FillCategories();
                NotifyDataChanged(new EventArgs());
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_DoubleClick(object sender, System.EventArgs e)
        {
            EditPattern(false);
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == PatternsGrid_colIsSystem)
            {
                var dr = PatternsGridView.GetRow(e.RowHandle) as PatternListItem;

                // Rows that are neither child regexps nor associated with definitions get a bare
                // RepositoryItem in place of the IsSystem image editor, so that editor stays only
                // on child or associated rows.
                if (dr != null && !dr.IsChildRegexp && !dr.AssociatedWithDefenitions)
                {
                    e.RepositoryItem = new RepositoryItem();
                }
            }
            else if (e.Column == PatternsGrid_colOwnedAuthenticationProject)
            {
                var dr = PatternsGridView.GetRow(e.RowHandle) as PatternListItem;

                // Likewise, the project column's image editor stays only on rows whose ProjectId
                // is null; rows with a ProjectId get a bare RepositoryItem.
                if (dr != null && dr.ProjectId.HasValue)
                {
                    e.RepositoryItem = new RepositoryItem();
                }
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private PatternListItem GetHitInfoInfo(Point point)
        {
            var info = PatternsGridView.CalcHitInfo(point);
            // Null unless the point is over a row cell; headers and empty space give null.
            if (info.InRowCell)
            {
                return PatternsGridView.GetRow(info.RowHandle) as PatternListItem;
            }

            return null;
        }

        //------------------------------------------------------------------------------------------------------------

        private void ShowIsSystemToolTip(PatternListItem pattern)
        {
            // A null ProjectId gets the system description, and any ProjectId gets the project
            // description.
            if (!pattern.ProjectId.HasValue)
            {
                PatternsToolTipController.ShowHint(Constants.IS_SYSTEM_DESC);
            }
            else
            {
                PatternsToolTipController.ShowHint(Constants.IS_PROJECT_DESC);
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void ShowDescriptionAndMouseOver(PatternListItem pattern)
        {
            // Both MouseOver and Alias must be non-null; otherwise no hint is shown and a hint
            // already visible stays.
            if (pattern.MouseOver != null && pattern.Alias != null)
            {
                PatternsToolTipController.ShowHint(pattern.MouseOver, pattern.Alias, ToolTipLocation.RightBottom, Cursor.Position);
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_MouseMove(object sender, MouseEventArgs e)
        {

            var pattern = GetHitInfoInfo(e.Location);
            using (var patternService = ServiceFactory.CreateRegexpService(true))
            {
                // Moving off row cells hides the hint.
                if (pattern == null)
                {
                    PatternsToolTipController.HideHint();
                    return;
                }

                var info = PatternsGridView.CalcHitInfo(e.Location);
                // The project column shows the system or project text; the name, minimum size and
                // IsSystem columns show the pattern's hover text; the category and description
                // columns hide the hint.
                if (info.Column == PatternsGrid_colOwnedAuthenticationProject)
                {
                    ShowIsSystemToolTip(pattern);
                }
                else if (info.Column == PatternsGrid_colName ||
                         info.Column == PatternsGrid_colMinimumSize ||
                         info.Column == PatternsGrid_colIsSystem)
                {
                ShowDescriptionAndMouseOver(pattern);
                }
                else if (info.Column != PatternsGrid_colIsSystem)
                {
                    PatternsToolTipController.HideHint();
                }
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_MouseLeave(object sender, EventArgs e)
        {
            PatternsToolTipController.HideHint();
        }

        //------------------------------------------------------------------------------------------------------------

        private void BtnCreateFromExists_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        //------------------------------------------------------------------------------------------------------------

        private void BarButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Acts only when exactly one pattern is selected, matching the button's enabling rule.
            if (SelectedPatterns.Count == 1)
            {
                var pattern = SelectedPatterns[0];
                var newName = pattern.Name;

                using (var service = ServiceFactory.CreateRegexpService(true))
                {
                    //Check if exists
                    if (service.ExistsAnotherRegexpWithName(pattern.Name, pattern.Id))
                    {
                        // A name clash with another regexp asks for a new name; cancelling aborts
                        // before anything changes, and after OK the dialog's NewName replaces the
                        // current one.
                        using (var dialog = new PatternExistsDialog(pattern.Name, true))
                        {
                            if (dialog.ShowDialog(this) != DialogResult.OK)
                            {
                                return;
                            }

                            newName = dialog.NewName;
                        }
                    }

                    // newName is still the pattern's own name when no clash was found.
                    service.MakeSystemRegexp(pattern.Id, newName);
                }

                // Reloads categories so the lists and focus show the change.
                FillCategories();
            }
        }

        //------------------------------------------------------------------------------------------------------------

        private void GridViewCategory_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Focusing another category reloads its patterns and reapplies check marks.
            OnFocusedRowChanged();
        }

        //------------------------------------------------------------------------------------------------------------

        private void PrevButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each paging handler first moves the page and then reloads through
            // OnFocusedRowChanged, which also records the outgoing page's checks.
            SetPrevPage();
            OnFocusedRowChanged();
        }

        //------------------------------------------------------------------------------------------------------------

        private void NextButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetNextPage();
            OnFocusedRowChanged();
        }

        //------------------------------------------------------------------------------------------------------------

        private void LastButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetLastPage();
            OnFocusedRowChanged();
        }

        //------------------------------------------------------------------------------------------------------------

        private void FirstButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetFirstPage();
            OnFocusedRowChanged();
        }

        //------------------------------------------------------------------------------------------------------------

        private void PagingEditor_EditValueChanged(object sender, EventArgs e)
        {
            // The editor's text is handed to ChangeCurrPage before reloading; this handler also
            // runs when RefreshPagingState writes a different page number into the editor.
            ChangeCurrPage(PagingEditor.EditValue.ToString());
            OnFocusedRowChanged();
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes only re-enable toolbar buttons; no data is reloaded.
            RefreshPagingState();
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshPagingState();
        }

        //------------------------------------------------------------------------------------------------------------

        private void ColumnView_StartSorting(object sender, System.EventArgs e)
        {
            // Uses the same Boolean field map as loading, so sorting treats IsSystem as Boolean.
            StartingSort(PatternsGridView, new Dictionary<FieldType, List<string>> {
                { FieldType.Boolean, new List<string>{ PatternsGrid_colIsSystem.FieldName } }
            });
        }

        //------------------------------------------------------------------------------------------------------------

        private void PatternsGridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // Filter changes go through the same StartingSort call as sorting.
            StartingSort(PatternsGridView, new Dictionary<FieldType, List<string>> {
                { FieldType.Boolean, new List<string>{ PatternsGrid_colIsSystem.FieldName } }
            });
        }

        //------------------------------------------------------------------------------------------------------------

        private void multiselectManager_SelectionChanged(object sender, EventArgs e)
        {
            // CheckSelection runs first so that UpdateSelectedPatterns records the final
            // single-select state.
            CheckSelection();
            UpdateSelectedPatterns();
        }

        #region Control Single selection click

        //------------------------------------------------------------------------------------------------------------
        private void CheckSelection()
        {
            // Applies only to single-select SelectMode; in multiselect mode the marks stay as the
            // user set them.
            if (SelectMode && !Multiselect && multiselectManager != null)
            {
                // Detached so the ClearSelection and SelectRow calls below do not re-enter this
                // handler.
                multiselectManager.SelectionChanged -= multiselectManager_SelectionChanged;

                // The focused row is taken as the row whose mark was toggled.
                var rowIndex = PatternsGridView.FocusedRowHandle;
                var pattern = (PatternListItem)PatternsGridView.GetRow(rowIndex);

                // Example: with ids {A} and row B focused, all marks are cleared and B is checked,
                // so the later sync gives {B}; with A focused, all marks are cleared and nothing
                // is selected.
                var checkPattern = selectedPatternsId.Contains(pattern.Id);

                multiselectManager.ClearSelection();

                // Clearing the ids also drops selections from other pages and categories, so at
                // most one pattern is selected overall.
                selectedPatternsId.Clear();

                if (!checkPattern)
                {
                    multiselectManager.SelectRow(rowIndex, true);
                }

                // Reattached so user clicks are enforced again.
                multiselectManager.SelectionChanged += multiselectManager_SelectionChanged;
            }
        }

        #endregion

        //------------------------------------------------------------------------------------------------------------

        #region CustomDraw
        private void PatternsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        }

        #endregion

        #endregion
    }
}
