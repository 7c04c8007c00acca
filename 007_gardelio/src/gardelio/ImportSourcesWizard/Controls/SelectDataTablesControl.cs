/*
 * Lists the tables an import can bring in, grouped by source, and lets the user tick tables and
 * give them aliases, while three tabs below show the focused table's fields, data preview and
 * import issues. AssignData must run before most other members, since they read the view model it
 * stores. A focus change in the tables grid goes through BindTableDetails and
 * BindTableDetailsInternal, which refills the descriptor, and then to AssignTableDetails, which
 * fills the tabs. Cell edits are validated in the CellValueChanging and CellValueChanged handlers,
 * which set TableValid and AnyTableSelected; their setters raise TableValidChaned and
 * TableSelectedChaned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VelviNex.Data.Import.Descriptors;
using VelviNex.Data.Import.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using SystemException = System.SystemException;
using System.Data;
using System.Threading;
using gardelio.Data;
using Localizer = gardelio.Globalization.Localizer;

namespace gardelio.ImportSourcesWizard.Controls
{
    public partial class SelectDataTablesControl : XtraUserControl
    {
        /// <summary>
        /// These are int flag values because Interlocked.CompareExchange works on int fields, not
        /// on bool.
        /// </summary>
        private const int False = 0;
        private const int True = 1;

        /// <summary>
        /// Set only by AssignData. Until then, any member that reads it throws a
        /// NullReferenceException.
        /// </summary>
        private ImportViewModel _viewModel;

        private bool _tableValid;
        private bool _anyTableSelected;

        /////// G E T  /  S E T ///////////////
        private volatile int _isBindingInProgress;
        /// <summary>
        /// Reentrancy guard read and written by BindTableDetails, so a nested bind returns at once
        /// instead of rebinding halfway through.
        /// </summary>
        public bool IsBindingInProgress
        {
            get
            {
                // Comparing with True and swapping in True never changes the field, so this is an
                // atomic read that returns the previous value.
                return Interlocked.CompareExchange(ref _isBindingInProgress, True, True) == True;
            }
            private set
            {
                // Setting true moves the field from 0 to 1 only if it is 0, and setting false
                // moves it from 1 to 0 only if it is 1; setting an equal value changes nothing.
                if (value)
                    Interlocked.CompareExchange(ref _isBindingInProgress, True, False);
                else
                    Interlocked.CompareExchange(ref _isBindingInProgress, False, True);
            }
        }

        public bool TableValid
        {
            get
            {
                return _tableValid;
            }
            set
            {
                // The event fires on every set, even when the value is unchanged.
                // UpdateTableValidState writes the field directly and fires nothing.
                _tableValid = value;
                OnTableValidChanged();
            }
        }

        public bool AnyTableSelected
        {
            get
            {
                return _anyTableSelected;
            }
            set
            {
                // Like TableValid, this raises its event on every assignment, whether or not the
                // value changed.
                _anyTableSelected = value;
                OnTableSelectedChanged();
            }
        }

        /// <summary>
        /// Invoked just before the slow RefillTableDescriptor call; it may be null.
        /// </summary>
        public Action OnBeforeProgress;

        /// <summary>
        /// Invoked in a finally block after the refill, so it runs even if the refill throws.
        /// </summary>
        public Action OnAfterProgress;

        // events
        public event EventHandler<EventArgs> FieldsValidChanged
        {
            // The subscription is passed through to the inner fields control, so handlers attach
            // to that control's event directly.
            add { FieldsSelectionControl.FieldsValidChanged += value; }
            remove { FieldsSelectionControl.FieldsValidChanged -= value; }
        }

        public event EventHandler<EventArgs> TableValidChaned;
        public event EventHandler<EventArgs> TableSelectedChaned;

        /// <summary>
        /// Public constructor
        /// </summary>
        public SelectDataTablesControl()
        {
            // InitializeComponent must come first, because InitializeSelectionControl uses
            // TablesGridView, which it creates.
            InitializeComponent();
            InitializeSelectionControl();
        }

        /// <summary>
        /// Assigns data sources to the grid view control.
        /// </summary>
        public void AssignData(ImportViewModel viewModel)
        {
            _viewModel = viewModel;
            // Binds the view model's table list. AdjustTableGridViewAppearance then hides, groups
            // and labels the columns that this binding produces.
            TablesGridControl.DataSource = _viewModel.Tables;
            AdjustTableGridViewAppearance();
        }

        public void RefreshDataSource()
        {
            TablesGridControl.DataSource = _viewModel.Tables;
            // After the rebind, focus goes to the first row and groups are expanded. The details
            // are then bound explicitly, so the tabs match the focused row even if focus did not
            // move.
            TablesGridControl.RefreshDataSource();
            TablesGridView.RefreshData();
            TablesGridView.MoveFirst();
            TablesGridView.ExpandAllGroups();
            BindTableDetails(TablesGridView.FocusedRowHandle);
        }

        /// <summary>
        /// We set first table as selected when we have only one table in data sources list.
        /// </summary>
        public void ActionsWhenHaveOnlyOneSource()
        {
            // With exactly one table, the table is ticked and refilled. If the grid shows it as
            // its only data row, its details are shown at once.
            if (_viewModel.Tables.Count == 1)
            {
                _viewModel.Tables[0].Selected = true;
                DescriptorHelper.RefillTableDescriptor(_viewModel.Tables[0], true);
                if (TablesGridView.DataRowCount == 1)
                {
                    var tableDescriptor = _viewModel.Tables[0];
                    if (tableDescriptor != null)
                    {
                        AssignTableDetails(tableDescriptor);
                    }

                    // A synthetic edit of row handle 0 (the first data row) setting Selected to
                    // true is passed to the CellValueChanging handler. This recomputes TableValid
                    // and AnyTableSelected and raises both events as if the user had ticked the
                    // box.
                    var selectedColumn = TablesGridView.Columns["Selected"];
                    var dataRowHandle = 0;
                    var args = new CellValueChangedEventArgs(dataRowHandle, selectedColumn, true);
                    TablesGridView_CellValueChanging(this, args);
                }
            }
        }

        private void InitializeSelectionControl()
        {
            GridSelectionControl.GridView = TablesGridView;
        }

        public bool ImportIsPossible()
        {
            // Only name uniqueness decides whether import is possible. Selection and alias symbols
            // are not checked here.
            string _;
            return ColumnNamesAreUnique(null, out _);
        }

        /// <summary>
        /// Adjusts tables grid view layout. Makes columns invisible, sorts, groups and so on.
        /// </summary>
        private void AdjustTableGridViewAppearance()
        {
            TablesGridView.OptionsView.ShowGroupPanel = false;
            // Grouping by Source makes group rows, which have negative row handles. That is why
            // BindTableDetailsInternal treats negative handles as "no table".
            Helpers.DataGridViewHelper.GroupByGridColumn(TablesGridView, "Source");
            TablesGridView.ExpandAllGroups();

            Helpers.DataGridViewHelper.HideGridColumn(TablesGridView, "Preview");
            Helpers.DataGridViewHelper.HideGridColumn(TablesGridView, "Fields");
            Helpers.DataGridViewHelper.HideGridColumn(TablesGridView, "ImportIssues");
            Helpers.DataGridViewHelper.HideGridColumn(TablesGridView, "Configuration");
            Helpers.DataGridViewHelper.HideGridColumn(TablesGridView, "ImportedSuccessfully");

            Helpers.DataGridViewHelper.MoveAndResizeColumn(TablesGridView, "Selected", 0, 5);

            Helpers.DataGridViewHelper.ConfigureColumn(
                TablesGridView,
                "Selected", false, default(int?),
                Localizer.ImportDataSourcesWizard.SelectColumnName);

            Helpers.DataGridViewHelper.ConfigureColumn(
                TablesGridView,
                "Type", true, 75,
                Localizer.ImportDataSourcesWizard.TypeColumnName);

            Helpers.DataGridViewHelper.ConfigureColumn(
                TablesGridView,
                "Name", true, 75,
                Localizer.ImportDataSourcesWizard.NameColumnName);

            Helpers.DataGridViewHelper.ConfigureColumn(
                TablesGridView,
                "Schema", true, 75,
                Localizer.ImportDataSourcesWizard.SchemaColumnName);

            Helpers.DataGridViewHelper.ConfigureColumn(
                TablesGridView,
                "Source", true, 75,
                Localizer.ImportDataSourcesWizard.SourceColumnName);

            Helpers.DataGridViewHelper.ConfigureColumn(
                TablesGridView,
                "Alias", false, 75,
                Localizer.ImportDataSourcesWizard.AliasColumnName);

            Helpers.DataGridViewHelper.SetGridColumnAsCheckEdit(TablesGridView, "Selected");
        }


        /// <summary>
        /// Raises the <see cref="TableValidChaned"/> event.
        /// </summary>
        protected void OnTableValidChanged()
        {
            if (TableValidChaned != null)
            {
                TableValidChaned(this, EventArgs.Empty);
            }
        }

        protected void OnTableSelectedChanged()
        {
            if (TableSelectedChaned != null)
                TableSelectedChaned(this, EventArgs.Empty);
        }

        /// <summary>
        /// Seeds a set with the project source names plus the upper-cased custom SQL item names. It
        /// then walks the data rows in grid order, using each row's alias or, if that is empty, its
        /// Name, upper-cased. The first collision returns false and leaves the colliding name, in
        /// its original case, in cellValue. For example, rows named "Orders" and aliased "orders"
        /// give ORDERS twice, so the result is false with cellValue "orders".
        /// </summary>
        private bool ColumnNamesAreUnique(GridColumn newNameColumn, out string cellValue)
        {
            var uniqueNames = new HashSet<string>(_viewModel.ProjectSources);
            cellValue = string.Empty;

            _viewModel.SourceDescriptors
                .Where(d => d?.CustomSqlItem?.Name != null)
                .Select(d => d.CustomSqlItem.Name)
                .Where(n => !string.IsNullOrEmpty(n))
                .ToList()
                .ForEach(n => { uniqueNames.Add(n.ToUpper()); });

            // Posts any pending cell edit first, so the values read below include what the user
            // just typed.
            TablesGridView.CloseEditor();

            for (var i = 0; i < TablesGridView.DataRowCount; i++)
            {
                var defName = TablesGridView.GetRowCellValue(i, "Name").ToString();
                var alias = TablesGridView.GetRowCellValue(i, "Alias")?.ToString() ?? string.Empty;
                cellValue = string.IsNullOrEmpty(alias) ? defName : alias;

                var value = cellValue.ToUpper();

                if (uniqueNames.Contains(value))
                    return false;

                if (!string.IsNullOrEmpty(value))
                    uniqueNames.Add(value);
            }

            return true;
        }

        /// <summary>
        /// Recomputes validity without raising TableValidChaned.
        /// </summary>
        public void UpdateTableValidState()
        {
            string _;
            _tableValid = ColumnNamesAreUnique(null, out _);
        }


        /// <summary>
        /// Does the same uniqueness walk as ColumnNamesAreUnique, but for the row being edited it
        /// uses the pending e.Value as the name. During CellValueChanging that value is not yet
        /// stored in the row.
        /// </summary>
        private bool EditingValueIsValid(CellValueChangedEventArgs e)
        {
            GridColumn nameColumn = TablesGridView.Columns["Name"];
            GridColumn aliasColumn = TablesGridView.Columns["Alias"];

            HashSet<string> rowNamesUpper = new HashSet<string>(_viewModel.ProjectSources);

            _viewModel.SourceDescriptors
                .Where(d => d?.CustomSqlItem?.Name != null)
                .Select(d => d.CustomSqlItem.Name)
                .Where(n => !string.IsNullOrEmpty(n))
                .ToList()
                .ForEach(n => { rowNamesUpper.Add(n.ToUpper()); });

            char invalidSymbol;

            // An alias containing a symbol that IsInvalidWinName rejects fails the edit outright,
            // before any uniqueness check.
            if (e.Column == aliasColumn &&
                DescriptorHelper.IsInvalidWinName(e.Value.ToString(), out invalidSymbol))
            {
                return false;
            }

            for (int rowIndex = 0; rowIndex < TablesGridView.DataRowCount; rowIndex++)
            {
                string value;

                if (rowIndex == e.RowHandle && e.Column == aliasColumn)
                {
                    value = e.Value.ToString();
                }
                else
                {
                    string defaultValue = TablesGridView.GetRowCellValue(rowIndex, nameColumn).ToString();
                    string aliasValue = TablesGridView.GetRowCellValue(rowIndex, aliasColumn)?.ToString() ?? string.Empty;
                    value = string.IsNullOrEmpty(aliasValue) ? defaultValue : aliasValue;
                }

                // An empty pending alias is taken as the name itself, not replaced by Name. So
                // clearing an alias makes the edit invalid.
                if (string.IsNullOrEmpty(value))
                    return false;

                value = value.ToUpper();

                if (rowNamesUpper.Contains(value))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(value))
                    rowNamesUpper.Add(value);
            }

            return true;
        }

        /// <summary>
        /// Ticking Selected returns true at once. Otherwise the rows are scanned for a ticked
        /// table, skipping the edited row's stored Selected value, which is stale during the edit.
        /// For example, unticking the only ticked row gives false.
        /// </summary>
        private bool AtLeastOneTableIsSelected(CellValueChangedEventArgs e)
        {
            GridColumn selectedColumn = TablesGridView.Columns["Selected"];

            if (e.Column == selectedColumn)
            {
                if (e.Value as bool? ?? false)
                    return true;
            }

            for (int rowIndex = 0; rowIndex < TablesGridView.DataRowCount; rowIndex++)
            {
                if (e.RowHandle == rowIndex &&
                    e.Column == selectedColumn)
                    continue;

                var dataSource = TablesGridView.GetRow(rowIndex) as TableDescriptor;
                if (dataSource != null && dataSource.Selected)
                    return true;
            }

            return false;
        }

        private void UnselectErroneousTable(CellValueChangedEventArgs e)
        {
            // Acts only on Selected edits of real data rows, not group rows, and reverts the tick
            // when the table cannot be imported.
            if (string.Equals("Selected", e.Column?.FieldName, StringComparison.OrdinalIgnoreCase)
                && XtraGridHelper.MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                var tableDescriptor = TablesGridView.GetRow(e.RowHandle) as TableDescriptor;
                if (tableDescriptor != null && !TableCanBeImported(tableDescriptor))
                    tableDescriptor.Selected = false;
            }
        }

        private void BindTableDetails(int rowHandle)
        {
            // A bind started while another bind is running is dropped. The finally block clears
            // the flag even if the refill throws.
            if (IsBindingInProgress)
                return;

            try
            {
                IsBindingInProgress = true;

                BindTableDetailsInternal(rowHandle);
            }
            finally
            {
                IsBindingInProgress = false;
            }
        }

        private void BindTableDetailsInternal(int rowHandle)
        {
            // int.MinValue is the grid's invalid handle, and negative handles are group rows.
            // These, and a data source that is not a TableDescriptor list, all leave the detail
            // tabs empty.
            if (rowHandle == int.MinValue
                || rowHandle < 0
                || !(TablesGridControl.DataSource is List<TableDescriptor>))
            {
                CleanupTableDetails();
                return;
            }

            var tableDescriptor = TablesGridView.GetRow(rowHandle) as TableDescriptor;
            try
            {
                OnBeforeProgress?.Invoke();

                // The refill runs before the null check, so the progress callbacks fire even for a
                // row that is not a TableDescriptor.
                DescriptorHelper.RefillTableDescriptor(tableDescriptor, true);
            }
            finally
            {
                OnAfterProgress?.Invoke();
            }

            if (tableDescriptor == null)
            {
                CleanupTableDetails();
                return;
            }

            AssignTableDetails(tableDescriptor);
        }

        private void AssignTableDetails(TableDescriptor tableDescriptor)
        {
            FieldsSelectionControl.Fields = tableDescriptor.Fields;

            // Clearing the data source and the columns before rebinding makes the preview grid
            // rebuild its columns for the new table's schema instead of keeping the previous
            // table's columns.
            PreviewGridControl.DataSource = null;
            PreviewGridView.Columns.Clear();
            PreviewGridControl.DataSource = tableDescriptor.Preview;
            // Column widths are fitted to at most the first 20 preview rows, which limits the cost
            // on large previews.
            PreviewGridView.OptionsView.BestFitMaxRowCount = 20;
            PreviewGridView.BestFitColumns();

            IssuesMemoEdit.Text = tableDescriptor.ImportIssues;
            IssuesTabPage.Image = tableDescriptor.ImportedSuccessfully ?
                Properties.Resources.apply_16 :
                Properties.Resources.alert_yellow;

            var canBeImported = TableCanBeImported(tableDescriptor);
            // The check editor is one repository item shared by the whole Selected column. Making
            // it read-only locks the ticks of every row until another table is bound.
            DisableSelectionForErroneousTable(canBeImported);

            TableDetailsTabControl.SelectedTabPage = tableDescriptor.ImportedSuccessfully ?
                PreviewTabPage : IssuesTabPage;

            // A table that cannot be imported is unticked whenever its details are shown.
            if (!canBeImported)
                tableDescriptor.Selected = false;
        }

        private bool TableCanBeImported(TableDescriptor tableDescriptor)
        {
            // A table is importable only if its import succeeded and its preview has at least one
            // row. A table that imported with zero preview rows cannot be selected.
            return tableDescriptor.ImportedSuccessfully &&
                   tableDescriptor.Preview != null &&
                   tableDescriptor.Preview.Rows.Count > 0;
        }

        private void DisableSelectionForErroneousTable(bool canBeImported)
        {
            var selectionColumnEdit = TablesGridView.Columns.FirstOrDefault(c =>
                string.Equals("Selected", c.FieldName, StringComparison.OrdinalIgnoreCase))
                ?.ColumnEdit as RepositoryItemCheckEdit;

            if (selectionColumnEdit != null)
                selectionColumnEdit.ReadOnly = !canBeImported;
        }

        private void CleanupTableDetails()
        {
            // This placeholder reports success, so the Issues icon shows success and the Preview
            // tab opens. Its Preview is null, though, so TableCanBeImported returns false and the
            // Selected column becomes read-only.
            AssignTableDetails(new TableDescriptor
            {
                Fields = new Fields(),
                Preview = null,
                ImportedSuccessfully = true,
                ImportIssues = string.Empty
            });
        }

        public void SaveGrids()
        {
            this.FieldsSelectionControl.SaveChanges();
        }

        #region VALIDATION
        /// <summary>
        /// Runs while the editor is still open, before the value is posted to the row. That is why
        /// the validation methods take the new value from the event args.
        /// </summary>
        private void TablesGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            TableValid = EditingValueIsValid(e);
            AnyTableSelected = AtLeastOneTableIsSelected(e);
        }

        private void TablesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            BindTableDetails(e.FocusedRowHandle);
        }

        private void TablesGridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // The checks run in this order: invalid symbols, then duplicates, then empty alias.
            // Each SetColumnError on the alias column replaces the previous message, so the last
            // failing check's message is the one shown.
            GridColumn aliasColumn = TablesGridView.Columns["Alias"];

            string cellValue;

            bool uniqueNames = ColumnNamesAreUnique(aliasColumn, out cellValue);

            string aliasValue = TablesGridView.GetRowCellValue(e.RowHandle, "Alias")?.ToString() ?? string.Empty;

            char invalidSymbol;
            bool noInvalidSymbols = !DescriptorHelper.IsInvalidWinName(aliasValue, out invalidSymbol);

            // An empty alias fails row validation here, even though the uniqueness checks fall
            // back to Name when the alias is empty.
            bool isEmpty = string.IsNullOrWhiteSpace(aliasValue);

            if (!(uniqueNames && noInvalidSymbols && !isEmpty))
            {
                e.Valid = false;

                if (!noInvalidSymbols)
                {
                    TablesGridView.SetColumnError(aliasColumn,
                        string.Format(Localizer.DefineSourceNameForm.ValidationInfo.InvalidSymbols, invalidSymbol));
                }

                if (!uniqueNames)
                {
                    TablesGridView.SetColumnError(aliasColumn, "The columns with the name " + cellValue + " already exists.");
                }
                if (isEmpty)
                {
                    TablesGridView.SetColumnError(aliasColumn, "Column name is not defined."); 
                }
                TableValid = false;
            }
            else
            {
                TablesGridView.ClearColumnErrors();
            }
        }

        private void TablesGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's default error dialog. The row stays invalid and shows
            // only the column error text set in ValidateRow.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void TablesGridView_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            // Focus, and with it the detail tabs, cannot leave the current table while its field
            // settings are invalid.
            e.Allow = this.FieldsSelectionControl.FieldsValid;
        }

        private void TablesGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Runs after the value is posted. A tick on a non-importable table is reverted before
            // the row is committed.
            UnselectErroneousTable(e);

            // Posts the row to the data source, which raises ValidateRow. The validity flags are
            // then recomputed from the stored values, which now include e.Value.
            TablesGridView.UpdateCurrentRow();
            TableValid = EditingValueIsValid(e);
            AnyTableSelected = AtLeastOneTableIsSelected(e);
        }
        #endregion //VALIDATION
    }
}
