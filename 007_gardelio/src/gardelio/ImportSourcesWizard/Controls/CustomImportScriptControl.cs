/*
 * Lets a user edit, run, load and save the SQL script behind each custom import element of an
 * ImportViewModel, and shows the result of each run. AssignData binds the view model's
 * CustomSqlElements to the upper grid, and focusing a row goes through BindTableDetails into
 * AssignTableDetails. That fills the script editor, the preview grid, the field chooser and the
 * issues memo from the focused element, and picks the Preview or Issues tab. Editor text is
 * written back to the focused element through _currentElement, and RunScript refreshes the same
 * views from DescriptorHelper.RunCustomScript. Grid edits recompute TableValid and
 * AnyTableSelected, whose setters raise events for the host, while ValidateRow marks bad names
 * with column errors.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelviNex.Data.Import.Descriptors;
using VelviNex.Data.Import.Entities;
using VelviNex.Data.Import.Helpers;
using gardelio.XtraGridHelper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using gardelio.ImportSourcesWizard.Helpers;
using ICSharpCode.TextEditor.Document;
using log4net;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace gardelio.ImportSourcesWizard.Controls
{
    using gardelio.Globalization;
    using System;

    /// <summary>
    /// Represents a control used to setup custom SQL elements for project sources.
    /// </summary>
    public class CustomImportScriptControl : XtraUserControl
    {
        #region Constants

        /// <summary>
        /// Shared by the save and open dialogs as description|pattern pairs for SQL, text and all
        /// files.
        /// </summary>
        private const string SqlFileFilter = "SQL files (*.sql)|*.sql; | Text files (*.txt)|*.txt; | All Files (*.*)|*.*";
        #endregion Constants

        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(typeof(CustomImportScriptControl));
        /// <summary>
        /// Set only by AssignData; RefreshDataSource and both name checks dereference it, so
        /// AssignData has to run before any of them.
        /// </summary>
        private ImportViewModel _viewModel;
        /// <summary>
        /// Element whose script is currently in the editor; BindTableDetails sets it and may set it
        /// to null, and UpdateCurrentSql and RunScript do nothing while it is null.
        /// </summary>
        private CustomSqlElement _currentElement;
        /// <summary>
        /// Backing field for TableValid; UpdateTableValidState writes it directly, which raises no
        /// TableValidChaned event.
        /// </summary>
        private bool _tableValid;
        private bool _anyTableSelected;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl MainSplitContainerControl;
        private DevExpress.XtraGrid.GridControl ConnectionsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ConnectionsGridView;
        private ICSharpCode.TextEditor.TextEditorControl ScriptTextEditorControl;
        private DevExpress.XtraEditors.SplitterControl HorizontalSplitterControl;
        private gardelio.DataGUI.FieldsChooserRenamer.FieldsChooseRenameControl FieldsSelectionControl;
        private DevExpress.XtraEditors.PanelControl TopPanelControl;
        private DevExpress.XtraEditors.SimpleButton RunScriptSimpleButton;
        private DevExpress.XtraEditors.SimpleButton SaveScriptSimpleButton;
        private DevExpress.XtraEditors.SimpleButton OpenScriptSimpleButton;
        private DevExpress.XtraTab.XtraTabControl SqlDetailsTabControl;
        private DevExpress.XtraTab.XtraTabPage FieldListTabPage;
        private DevExpress.XtraTab.XtraTabPage PreviewTabPage;
        private DevExpress.XtraGrid.GridControl PreviewGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView PreviewGridView;
        private DevExpress.XtraTab.XtraTabPage IssuesTabPage;
        private DevExpress.XtraEditors.MemoEdit IssuesMemoEdit;
        #endregion Fields

        #region Events

        /// <summary>
        /// Event is raised when fields of the currently selected custom sql element changed validity.
        /// </summary>
        public event EventHandler<EventArgs> FieldsValidChanged
        {
            // Handlers are attached to the inner field chooser itself, so its own validity changes
            // reach subscribers without this class storing them.
            add { FieldsSelectionControl.FieldsValidChanged += value; }
            remove { FieldsSelectionControl.FieldsValidChanged -= value; }
        }

        /// <summary>
        /// Event is raised when custom sql elements change validity.
        /// </summary>
        public event EventHandler<EventArgs> TableValidChaned;

        /// <summary>
        /// Event is raised when selection occured in the selected elements grid
        /// </summary>
        public event EventHandler<EventArgs> TableSelectedChaned;
        #endregion Events

        #region Ctor

        public CustomImportScriptControl()
        {
            // The designer code must create ScriptTextEditorControl before InitHighlighting can
            // set its highlighting mode.
            InitializeComponent();

            InitHighlighting();
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether all defined tables are correct.
        /// </summary>
        public bool TableValid
        {
            get { return _tableValid; }
            set
            {
                // The setter raises TableValidChaned on every assignment, even when the value does
                // not change.
                _tableValid = value;
                OnTableValidChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is at least one table selected.
        /// </summary>
        public bool AnyTableSelected
        {
            get { return _anyTableSelected; }
            set
            {
                // The setter raises TableSelectedChaned on every assignment, so each grid edit
                // notifies the host once per handler call.
                _anyTableSelected = value;
                OnTableSelectedChanged();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Binds the upper grid to the view model's elements and then applies column layout; it
        /// must be called before any grid edit reaches the validation methods.
        /// </summary>
        public void AssignData(ImportViewModel viewModel)
        {
            _viewModel = viewModel;

            ConnectionsGridControl.DataSource = _viewModel.CustomSqlElements;

            // Set the right grid view styles.
            AdjustTableGridViewAppearance();
        }

        /// <summary>
        /// Rebinds after the element list may have been replaced, focuses the first row and then
        /// binds its details explicitly, so the lower panes match even when focus did not move and
        /// FocusedRowChanged did not fire.
        /// </summary>
        public void RefreshDataSource()
        {
            // Refresh the data grid control and the selected element details.
            ConnectionsGridControl.DataSource = _viewModel.CustomSqlElements;
            ConnectionsGridControl.RefreshDataSource();

            ConnectionsGridView.RefreshData();
            ConnectionsGridView.MoveFirst();
            ConnectionsGridView.ExpandAllGroups();

            BindTableDetails(ConnectionsGridView.FocusedRowHandle);
        }

        /// <summary>
        /// PostEditor pushes the value of a cell editor that is still open into the grid's data, so
        /// the host sees, for example, a just-clicked Include box.
        /// </summary>
        public void RefreshGridViews()
        {
            ConnectionsGridView.PostEditor();
        }

        /// <summary>
        /// Hides the raw SQL, configuration and table columns, shows SecureConfigurationString in
        /// place of the plain configuration string, and renders Include as a check box.
        /// </summary>
        private void AdjustTableGridViewAppearance()
        {
            ConnectionsGridView.OptionsView.ShowGroupPanel = false;

            // Hide non-visual columns.
            DataGridViewHelper.HideGridColumn(ConnectionsGridView, "CustomSql");
            DataGridViewHelper.HideGridColumn(ConnectionsGridView, "Configuration");
            DataGridViewHelper.HideGridColumn(ConnectionsGridView, "ConfigurationString");
            DataGridViewHelper.HideGridColumn(ConnectionsGridView, "CustomSqlTable");
            DataGridViewHelper.HideGridColumn(ConnectionsGridView, "PreviewTable");

            DataGridViewHelper.MoveAndResizeColumn(ConnectionsGridView, "Include", 0, 5);
            DataGridViewHelper.ConfigureColumn(
                ConnectionsGridView, "Include", false, null, Localizer.ImportDataSourcesWizard.IncludeColumnName);

            DataGridViewHelper.ConfigureColumn(
                ConnectionsGridView, "Name", false, 75, Localizer.ImportDataSourcesWizard.NameColumnName);

            DataGridViewHelper.ConfigureColumn(
                ConnectionsGridView,
                "SecureConfigurationString",
                true,
                200,
                Localizer.ImportDataSourcesWizard.ConfigurationStringColumnName);

            // DisableSelectionForErroneousTable later looks for this RepositoryItemCheckEdit on
            // the Include column; if another editor were used there, the read-only toggle would do
            // nothing.
            DataGridViewHelper.SetGridColumnAsCheckEdit(ConnectionsGridView, "Include");
        }

        protected void OnTableValidChanged()
        {
            TableValidChaned?.Invoke(this, EventArgs.Empty);
        }

        protected void OnTableSelectedChanged()
        {
            TableSelectedChaned?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Group rows and invalid handles are negative in the DevExpress grid, so those cases and a
        /// data source that is not a List&lt;CustomSqlElement&gt; clear the details panes instead
        /// of binding.
        /// </summary>
        private void BindTableDetails(int rowHandle)
        {
            // Clean table data if there is no more table definitions left.
            if (rowHandle == GridControl.InvalidRowHandle
                || rowHandle < 0
                || !(ConnectionsGridControl.DataSource is System.Collections.Generic.List<CustomSqlElement>))
            {
                CleanupTableDetails();
                return;
            }

            // Find the currently selected table definition.
            var element = ConnectionsGridView.GetRow(rowHandle) as CustomSqlElement;
            _currentElement = element;
            if (element == null)
            {
                CleanupTableDetails();
                return;
            }

            // Show the table details.
            AssignTableDetails(
                element, 
                _currentElement.PreviewTable, 
                _currentElement.CustomSqlTable.ImportedSuccessfully,
                _currentElement.CustomSqlTable.ImportIssues);

            // An element with no CustomSqlTable, or one whose last import failed, is unchecked as
            // soon as it is shown, so it cannot stay included.
            if (!CustomSqlCanBeImported(element))
            {
                element.Include = false;
            }
        }

        /// <summary>
        /// Copies one element's state into all detail views; CleanupTableDetails calls it with a
        /// null element and table to blank them.
        /// </summary>
        private void AssignTableDetails(
            CustomSqlElement customSqlElement, DataTable previewTable, bool importedSuccessfully, string importIssues)
        {
            // Update script.
            ScriptTextEditorControl.TextChanged -= ScriptTextEditorControl_TextChanged;
            ScriptTextEditorControl.Text = customSqlElement == null ? string.Empty : customSqlElement.CustomSql;
            ScriptTextEditorControl.Refresh();
            ScriptTextEditorControl.TextChanged += ScriptTextEditorControl_TextChanged;

            // Update preview table.
            PreviewGridControl.DataSource = null;
            PreviewGridView.Columns.Clear();
            PreviewGridControl.DataSource = previewTable;
            // Best-fit measures at most 20 rows, so wide values further down the preview may be
            // cut off.
            PreviewGridView.OptionsView.BestFitMaxRowCount = 20;

            PreviewGridView.BestFitColumns();

            // Update fields selection control.
            FieldsSelectionControl.Fields = customSqlElement?.CustomSqlTable?.Fields ?? new gardelio.Data.Fields();

            // Update issues.
            IssuesTabPage.Image = (importedSuccessfully ? Properties.Resources.apply_16 : Properties.Resources.alert_yellow);
            IssuesMemoEdit.Text = importIssues;

            // The check-box editor is shared by the whole Include column, so its read-only state
            // follows the focused row: it is locked for every row while a failed table is focused.
            DisableSelectionForErroneousTable(importedSuccessfully);

            // On cleanup importedSuccessfully is true, so the Preview tab is chosen and the issues
            // icon shows success.
            SqlDetailsTabControl.SelectedTabPage = importedSuccessfully ? PreviewTabPage : IssuesTabPage;
        }

        private void DisableSelectionForErroneousTable(bool importedSuccessfully)
        {
            // Matches the Include field name case-insensitively; if the column is absent nothing
            // changes.
            var includeColumn = ConnectionsGridView.Columns.FirstOrDefault(
                c => string.Equals("Include", c.FieldName, StringComparison.OrdinalIgnoreCase));

            if (includeColumn != null)
            {
                var editor = includeColumn.ColumnEdit as RepositoryItemCheckEdit;
                if (editor != null)
                {
                    editor.ReadOnly = !importedSuccessfully;
                }
            }
        }

        /// <summary>
        /// True only when a result table exists and its import succeeded; a null CustomSqlTable
        /// gives false without being dereferenced.
        /// </summary>
        private bool CustomSqlCanBeImported(CustomSqlElement customSqlElement)
        {
            return customSqlElement.CustomSqlTable != null && customSqlElement.CustomSqlTable.ImportedSuccessfully;
        }

        private void CleanupTableDetails()
        {
            AssignTableDetails(null, null, true, string.Empty);
        }

        private void InitHighlighting()
        {
            // Highlighting is registered only when the syntax folder exists; without it the editor
            // shows the script as plain text.
            var syntaxModelDirPath = gardelio.App.Paths.Syntax;
            if (System.IO.Directory.Exists(syntaxModelDirPath))
            {
                var provider = new FileSyntaxModeProvider(syntaxModelDirPath);
                HighlightingManager.Manager.AddSyntaxModeFileProvider(provider);
                ScriptTextEditorControl.SetHighlighting("SQL");
            }
        }

        /// <summary>
        /// Updates currently selected element SQL statement.
        /// </summary>
        private void UpdateCurrentSql()
        {
            if (_currentElement == null)
            {
                return;
            }

            // Every keystroke is stored on the element at once, so saving, running or switching
            // rows always sees the current editor text.
            _currentElement.CustomSql = ScriptTextEditorControl.Text;
        }

        /// <summary>
        /// Tries to execute the table SQL and get the resultset as the currently
        /// selected table definition.
        /// </summary>
        private void RunScript()
        {
            if (_currentElement == null)
            {
                return;
            }

            // RunCustomScript returns whether the run succeeded; issues, fields and preview are
            // then read back from the element it updated.
            var importedSuccessfully = 
                DescriptorHelper.RunCustomScript(_currentElement);

            var issues = _currentElement.CustomSqlTable.ImportIssues;

            FieldsSelectionControl.Fields = _currentElement.CustomSqlTable.Fields;
            // Passing the element again reloads the editor with the same text and shows the newly
            // produced preview table.
            AssignTableDetails(_currentElement, _currentElement.PreviewTable, importedSuccessfully, issues);

            SqlDetailsTabControl.SelectedTabPage = importedSuccessfully ? PreviewTabPage : IssuesTabPage;
        }

        private void SaveScript()
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = SqlFileFilter;
                dlg.DefaultExt = ".sql";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Saves the editor text, which matches the focused element's CustomSql because of
                // the TextChanged sync; an existing file is overwritten.
                System.IO.File.WriteAllText(dlg.FileName, ScriptTextEditorControl.Text);
            }
        }

        private void LoadScript()
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = SqlFileFilter;
                dlg.DefaultExt = ".sql";

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The dialog normally returns existing paths; this check reports a vanished file
                // instead of letting ReadAllText throw.
                if (!System.IO.File.Exists(dlg.FileName))
                {
                    XtraMessageBox.Show("Unable to load file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Setting Text raises TextChanged, so a loaded script replaces the focused
                // element's CustomSql at once.
                ScriptTextEditorControl.Text = System.IO.File.ReadAllText(dlg.FileName);
            }
        }
        #endregion Methods

        /// <summary>
        /// Recomputes name uniqueness over all rows without firing TableValidChaned; the out value
        /// is discarded here.
        /// </summary>
        public void UpdateTableValidState()
        {
            string cellValue;
            _tableValid = ColumnNamesAreUnique(null, out cellValue);
        }

        #region Validation

        /// <summary>
        /// Checks names with a pending edit applied: the edited row's Name comes from e.Value, the
        /// others from the grid. Example: with a view model table aliased "Orders", a row named
        /// "orders" becomes "ORDERS", is found in the set and gives false.
        /// </summary>
        private bool EditingValueIsValid(CellValueChangedEventArgs e)
        {
            var nameColumn = ConnectionsGridView.Columns["Name"];

            // Seeded with project sources as given and with table alias or name upper-cased; each
            // row name is added after its check, so a later duplicate row also fails.
            var rowNamesUpper = new System.Collections.Generic.HashSet<string>(_viewModel.ProjectSources);
            _viewModel.Tables.Select(t => string.IsNullOrEmpty(t.Alias) ? t.Name : t.Alias)
                .Where(n => !string.IsNullOrEmpty(n))
                .ToList()
                .ForEach(n => rowNamesUpper.Add(n.ToUpper()));

            char tempChar;
            // A name with a character rejected by IsInvalidWinName fails before any row is
            // scanned.
            if (e.Column == nameColumn &&
                DescriptorHelper.IsInvalidWinName(e.Value.ToString(), out tempChar))
            {
                return false;
            }

            // Check all rows
            for (int i = 0; i < ConnectionsGridView.DataRowCount; ++i)
            {
                string cellValue = string.Empty;
                if (i == e.RowHandle && e.Column == nameColumn)
                {
                    cellValue = e.Value.ToString();
                }
                else
                {
                    cellValue = ConnectionsGridView.GetRowCellValue(i, nameColumn)?.ToString() ?? string.Empty;
                }

                // An empty name in any row makes the whole grid invalid, not only the edited row.
                if (string.IsNullOrEmpty(cellValue))
                {
                    return false;
                }

                var valueUpper = cellValue.ToUpper();

                if (rowNamesUpper.Contains(valueUpper))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(valueUpper))
                {
                    rowNamesUpper.Add(valueUpper);
                }
            }

            return true;
        }

        /// <summary>
        /// Answers whether any row will be included once the pending edit is applied.
        /// </summary>
        private bool AtLeastOneTableIsSelected(CellValueChangedEventArgs e)
        {
            var includeColumn = ConnectionsGridView.Columns["Include"];
            // Checking an Include box is enough by itself, so the scan is skipped.
            if (e.Column == includeColumn && (e.Value as bool?).GetValueOrDefault())
            {
                return true;
            }

            // Check other rows
            for (int i = 0; i < ConnectionsGridView.DataRowCount; ++i)
            {
                // The edited row's stored Include is stale during the edit, so it is skipped.
                // Example: unchecking the only checked row skips that row, finds no other and
                // returns false.
                if (e.RowHandle != i || e.Column != includeColumn)
                {
                    var element = ConnectionsGridView.GetRow(i) as CustomSqlElement;
                    if (element != null && element.Include)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Acts only on Include edits of real data rows, and clears Include again for an element
        /// whose table cannot be imported.
        /// </summary>
        private void UnselectErroneousTable(CellValueChangedEventArgs e)
        {
            if (string.Equals("Include", e.Column?.FieldName, StringComparison.OrdinalIgnoreCase) && 
                MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                var element = ConnectionsGridView.GetRow(e.RowHandle) as CustomSqlElement;
                if (element != null && !CustomSqlCanBeImported(element))
                {
                    element.Include = false;
                }
            }
        }

        /// <summary>
        /// Uses each row's Alias when non-empty, else its Name, upper-cased, against project
        /// sources and view model table names. On failure cellValue holds the duplicate, which
        /// ValidateRow puts in its message; on success it holds the last row's name.
        /// </summary>
        private bool ColumnNamesAreUnique(GridColumn newNameColumn, out string cellValue)
        {
            var uniqueNames = new System.Collections.Generic.HashSet<string>(_viewModel.ProjectSources);
            cellValue = string.Empty;
            _viewModel.Tables
                .Select(t => string.IsNullOrEmpty(t.Alias) ? t.Name : t.Alias)
                .Where(n => !string.IsNullOrEmpty(n))
                .ToList()
                .ForEach(n => uniqueNames.Add(n.ToUpper()));

            for (int i = 0; i < ConnectionsGridView.DataRowCount; ++i)
            {
                string currName = ConnectionsGridView.GetRowCellValue(i, "Name")?.ToString() ?? string.Empty;
                var currAlias = ConnectionsGridView.GetRowCellValue(i, "Alias")?.ToString() ?? string.Empty;
                cellValue = string.IsNullOrEmpty(currAlias) ? currName : currAlias;

                var currNameUpper = cellValue.ToUpper();

                if (uniqueNames.Contains(currNameUpper))
                {
                    return false;
                }

                // Empty names are not added, so two blank rows do not clash here; ValidateRow
                // rejects blank names separately.
                if (!string.IsNullOrEmpty(currNameUpper))
                {
                    uniqueNames.Add(currNameUpper);
                }
            }

            return true;
        }

        #endregion Validation

        #region Event Handling

        private void ConnectionsGridView_FocusedRowChanged(
            object sender, FocusedRowChangedEventArgs e)
        {
            // Each focus change rebinds the lower panes and resets _currentElement to the newly
            // focused element.
            BindTableDetails(e.FocusedRowHandle);
        }

        private void ScriptTextEditorControl_TextChanged(object sender, EventArgs e)
        {
            UpdateCurrentSql();
        }

        private void RunScriptSimpleButton_Click(object sender, EventArgs e)
        {
            RunScript();
        }

        private void SaveScriptSimpleButton_Click(object sender, EventArgs e)
        {
            SaveScript();
        }

        private void OpenScriptSimpleButton_Click(object sender, EventArgs e)
        {
            LoadScript();
        }

        /// <summary>
        /// Ensures that grid data is valid.
        /// </summary>
        private void ConnectionsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            TableValid = EditingValueIsValid(e);
            AnyTableSelected = AtLeastOneTableIsSelected(e);
        }

        private void ConnectionsGridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Get the name column
            var nameColumn = ConnectionsGridView.Columns["Name"];

            string tempString;
            // Uniqueness is checked across every row, so a duplicate anywhere marks the row being
            // validated invalid too.
            bool uniqueNameValid = ColumnNamesAreUnique(nameColumn, out tempString);

            var currentValue = ConnectionsGridView.GetRowCellValue(e.RowHandle, "Name")?.ToString() ?? string.Empty;

            char symbol;
            bool symbolsValid = !DescriptorHelper.IsInvalidWinName(currentValue, out symbol);

            bool nameIsNull = string.IsNullOrWhiteSpace(currentValue);

            // When several checks fail, each SetColumnError overwrites the previous one on the
            // Name column, so the blank-name message wins over duplicate, and duplicate over
            // invalid symbols.
            if (!(uniqueNameValid && symbolsValid && !nameIsNull))
            {
                e.Valid = false;
                if (!symbolsValid)
                {
                    ConnectionsGridView.SetColumnError(
                        nameColumn,
                        string.Format(Localizer.DefineSourceNameForm.ValidationInfo.InvalidSymbols, symbol));
                }

                if (!uniqueNameValid)
                {
                    ConnectionsGridView.SetColumnError(
                        nameColumn,
                        $"The columns with the name {tempString} already exists");
                }

                if (nameIsNull)
                {
                    ConnectionsGridView.SetColumnError(nameColumn, "Column name is not defined.");
                }

                // A failed row forces TableValid false; the success branch only clears errors and
                // leaves TableValid as the last edit set it.
                TableValid = false;
            }
            else
            {
                ConnectionsGridView.ClearColumnErrors();
            }
        }

        private void ConnectionsGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Suppresses the grid's own error dialog, so the Name column error set in ValidateRow
            // is the only feedback shown.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Runs after the value is committed, repeating the validity checks with the final value.
        /// </summary>
        private void ConnectionsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Unselect an erroneous table if it is trying to get selected.
            UnselectErroneousTable(e);

            // Save data to data source
            ConnectionsGridView.UpdateCurrentRow();

            // Updates the table valid state
            TableValid = EditingValueIsValid(e);
            AnyTableSelected = AtLeastOneTableIsSelected(e);
        }

        #endregion Event Handling

        #region Component Designer generated code

        /// <summary>
        /// Disposes designer components; child controls go away with the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and SuspendLayout calls are paired with EndInit and ResumeLayout at the
        /// end, so layout runs once after all properties are applied. All grid, editor and button
        /// handlers are wired here, including the TextChanged handler that AssignTableDetails
        /// detaches and reattaches.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomImportScriptControl));
            MainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            ConnectionsGridControl = new DevExpress.XtraGrid.GridControl();
            ConnectionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ScriptTextEditorControl = new ICSharpCode.TextEditor.TextEditorControl();
            TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            OpenScriptSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            SaveScriptSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            RunScriptSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            HorizontalSplitterControl = new DevExpress.XtraEditors.SplitterControl();
            FieldsSelectionControl = new gardelio.DataGUI.FieldsChooserRenamer.FieldsChooseRenameControl();
            SqlDetailsTabControl = new DevExpress.XtraTab.XtraTabControl();
            FieldListTabPage = new DevExpress.XtraTab.XtraTabPage();
            PreviewTabPage = new DevExpress.XtraTab.XtraTabPage();
            PreviewGridControl = new DevExpress.XtraGrid.GridControl();
            PreviewGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            IssuesTabPage = new DevExpress.XtraTab.XtraTabPage();
            IssuesMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)MainSplitContainerControl).BeginInit();
            MainSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ConnectionsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ConnectionsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TopPanelControl).BeginInit();
            TopPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SqlDetailsTabControl).BeginInit();
            SqlDetailsTabControl.SuspendLayout();
            FieldListTabPage.SuspendLayout();
            PreviewTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PreviewGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PreviewGridView).BeginInit();
            IssuesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)IssuesMemoEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // MainSplitContainerControl
            // 
            resources.ApplyResources(MainSplitContainerControl, "MainSplitContainerControl");
            MainSplitContainerControl.Horizontal = false;
            MainSplitContainerControl.Name = "MainSplitContainerControl";
            resources.ApplyResources(MainSplitContainerControl.Panel1, "MainSplitContainerControl.Panel1");
            MainSplitContainerControl.Panel1.Controls.Add(ConnectionsGridControl);
            resources.ApplyResources(MainSplitContainerControl.Panel2, "MainSplitContainerControl.Panel2");
            MainSplitContainerControl.Panel2.Controls.Add(ScriptTextEditorControl);
            MainSplitContainerControl.Panel2.Controls.Add(TopPanelControl);
            MainSplitContainerControl.SplitterPosition = 83;
            // 
            // ConnectionsGridControl
            // 
            resources.ApplyResources(ConnectionsGridControl, "ConnectionsGridControl");
            ConnectionsGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("ConnectionsGridControl.EmbeddedNavigator.AccessibleDescription");
            ConnectionsGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("ConnectionsGridControl.EmbeddedNavigator.AccessibleName");
            ConnectionsGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip");
            ConnectionsGridControl.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.Anchor");
            ConnectionsGridControl.EmbeddedNavigator.BackgroundImage = (System.Drawing.Image)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.BackgroundImage");
            ConnectionsGridControl.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.BackgroundImageLayout");
            ConnectionsGridControl.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.ImeMode");
            ConnectionsGridControl.EmbeddedNavigator.MaximumSize = (System.Drawing.Size)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.MaximumSize");
            ConnectionsGridControl.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.TextLocation");
            ConnectionsGridControl.EmbeddedNavigator.ToolTip = resources.GetString("ConnectionsGridControl.EmbeddedNavigator.ToolTip");
            ConnectionsGridControl.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)resources.GetObject("ConnectionsGridControl.EmbeddedNavigator.ToolTipIconType");
            ConnectionsGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("ConnectionsGridControl.EmbeddedNavigator.ToolTipTitle");
            ConnectionsGridControl.MainView = ConnectionsGridView;
            ConnectionsGridControl.Name = "ConnectionsGridControl";
            ConnectionsGridControl.ViewCollection.AddRange(new BaseView[] { ConnectionsGridView });
            // 
            // ConnectionsGridView
            // 
            resources.ApplyResources(ConnectionsGridView, "ConnectionsGridView");
            ConnectionsGridView.GridControl = ConnectionsGridControl;
            ConnectionsGridView.Name = "ConnectionsGridView";
            ConnectionsGridView.OptionsView.ShowGroupPanel = false;
            ConnectionsGridView.FocusedRowChanged += ConnectionsGridView_FocusedRowChanged;
            ConnectionsGridView.CellValueChanged += ConnectionsGridView_CellValueChanged;
            ConnectionsGridView.CellValueChanging += ConnectionsGridView_CellValueChanging;
            ConnectionsGridView.InvalidRowException += ConnectionsGridView_InvalidRowException;
            ConnectionsGridView.ValidateRow += ConnectionsGridView_ValidateRow;
            // 
            // ScriptTextEditorControl
            // 
            resources.ApplyResources(ScriptTextEditorControl, "ScriptTextEditorControl");
            ScriptTextEditorControl.IsReadOnly = false;
            ScriptTextEditorControl.Name = "ScriptTextEditorControl";
            ScriptTextEditorControl.TextChanged += ScriptTextEditorControl_TextChanged;
            // 
            // TopPanelControl
            // 
            resources.ApplyResources(TopPanelControl, "TopPanelControl");
            TopPanelControl.Controls.Add(OpenScriptSimpleButton);
            TopPanelControl.Controls.Add(SaveScriptSimpleButton);
            TopPanelControl.Controls.Add(RunScriptSimpleButton);
            TopPanelControl.Name = "TopPanelControl";
            // 
            // OpenScriptSimpleButton
            // 
            resources.ApplyResources(OpenScriptSimpleButton, "OpenScriptSimpleButton");
            OpenScriptSimpleButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("OpenScriptSimpleButton.ImageOptions.Image");
            OpenScriptSimpleButton.Name = "OpenScriptSimpleButton";
            OpenScriptSimpleButton.Click += OpenScriptSimpleButton_Click;
            // 
            // SaveScriptSimpleButton
            // 
            resources.ApplyResources(SaveScriptSimpleButton, "SaveScriptSimpleButton");
            SaveScriptSimpleButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("SaveScriptSimpleButton.ImageOptions.Image");
            SaveScriptSimpleButton.Name = "SaveScriptSimpleButton";
            SaveScriptSimpleButton.Click += SaveScriptSimpleButton_Click;
            // 
            // RunScriptSimpleButton
            // 
            resources.ApplyResources(RunScriptSimpleButton, "RunScriptSimpleButton");
            RunScriptSimpleButton.ImageOptions.Image = Properties.Resources.execute;
            RunScriptSimpleButton.Name = "RunScriptSimpleButton";
            RunScriptSimpleButton.Click += RunScriptSimpleButton_Click;
            // 
            // HorizontalSplitterControl
            // 
            resources.ApplyResources(HorizontalSplitterControl, "HorizontalSplitterControl");
            HorizontalSplitterControl.Name = "HorizontalSplitterControl";
            HorizontalSplitterControl.TabStop = false;
            // 
            // FieldsSelectionControl
            // 
            resources.ApplyResources(FieldsSelectionControl, "FieldsSelectionControl");
            FieldsSelectionControl.Fields = null;
            FieldsSelectionControl.FieldsValid = true;
            FieldsSelectionControl.Name = "FieldsSelectionControl";
            // 
            // SqlDetailsTabControl
            // 
            resources.ApplyResources(SqlDetailsTabControl, "SqlDetailsTabControl");
            SqlDetailsTabControl.Name = "SqlDetailsTabControl";
            SqlDetailsTabControl.SelectedTabPage = FieldListTabPage;
            SqlDetailsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { FieldListTabPage, PreviewTabPage, IssuesTabPage });
            // 
            // FieldListTabPage
            // 
            resources.ApplyResources(FieldListTabPage, "FieldListTabPage");
            FieldListTabPage.Controls.Add(FieldsSelectionControl);
            FieldListTabPage.Image = (System.Drawing.Image)resources.GetObject("FieldListTabPage.Image");
            FieldListTabPage.Name = "FieldListTabPage";
            // 
            // PreviewTabPage
            // 
            resources.ApplyResources(PreviewTabPage, "PreviewTabPage");
            PreviewTabPage.Controls.Add(PreviewGridControl);
            PreviewTabPage.Image = (System.Drawing.Image)resources.GetObject("PreviewTabPage.Image");
            PreviewTabPage.Name = "PreviewTabPage";
            // 
            // PreviewGridControl
            // 
            resources.ApplyResources(PreviewGridControl, "PreviewGridControl");
            PreviewGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("PreviewGridControl.EmbeddedNavigator.AccessibleDescription");
            PreviewGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("PreviewGridControl.EmbeddedNavigator.AccessibleName");
            PreviewGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean)resources.GetObject("PreviewGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip");
            PreviewGridControl.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("PreviewGridControl.EmbeddedNavigator.Anchor");
            PreviewGridControl.EmbeddedNavigator.BackgroundImage = (System.Drawing.Image)resources.GetObject("PreviewGridControl.EmbeddedNavigator.BackgroundImage");
            PreviewGridControl.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("PreviewGridControl.EmbeddedNavigator.BackgroundImageLayout");
            PreviewGridControl.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("PreviewGridControl.EmbeddedNavigator.ImeMode");
            PreviewGridControl.EmbeddedNavigator.MaximumSize = (System.Drawing.Size)resources.GetObject("PreviewGridControl.EmbeddedNavigator.MaximumSize");
            PreviewGridControl.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("PreviewGridControl.EmbeddedNavigator.TextLocation");
            PreviewGridControl.EmbeddedNavigator.ToolTip = resources.GetString("PreviewGridControl.EmbeddedNavigator.ToolTip");
            PreviewGridControl.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)resources.GetObject("PreviewGridControl.EmbeddedNavigator.ToolTipIconType");
            PreviewGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("PreviewGridControl.EmbeddedNavigator.ToolTipTitle");
            PreviewGridControl.MainView = PreviewGridView;
            PreviewGridControl.Name = "PreviewGridControl";
            PreviewGridControl.ViewCollection.AddRange(new BaseView[] { PreviewGridView });
            // 
            // PreviewGridView
            // 
            resources.ApplyResources(PreviewGridView, "PreviewGridView");
            PreviewGridView.GridControl = PreviewGridControl;
            PreviewGridView.HorzScrollVisibility = ScrollVisibility.Always;
            PreviewGridView.Name = "PreviewGridView";
            PreviewGridView.OptionsView.ColumnAutoWidth = false;
            PreviewGridView.OptionsView.ShowGroupPanel = false;
            // 
            // IssuesTabPage
            // 
            resources.ApplyResources(IssuesTabPage, "IssuesTabPage");
            IssuesTabPage.Controls.Add(IssuesMemoEdit);
            IssuesTabPage.Image = Properties.Resources.alert_yellow;
            IssuesTabPage.Name = "IssuesTabPage";
            // 
            // IssuesMemoEdit
            // 
            resources.ApplyResources(IssuesMemoEdit, "IssuesMemoEdit");
            IssuesMemoEdit.Name = "IssuesMemoEdit";
            IssuesMemoEdit.Properties.AccessibleDescription = resources.GetString("IssuesMemoEdit.Properties.AccessibleDescription");
            IssuesMemoEdit.Properties.AccessibleName = resources.GetString("IssuesMemoEdit.Properties.AccessibleName");
            IssuesMemoEdit.Properties.NullValuePrompt = resources.GetString("IssuesMemoEdit.Properties.NullValuePrompt");
            IssuesMemoEdit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("IssuesMemoEdit.Properties.NullValuePromptShowForEmptyValue");
            IssuesMemoEdit.Properties.ReadOnly = true;
            // 
            // CustomImportScriptControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(SqlDetailsTabControl);
            Controls.Add(HorizontalSplitterControl);
            Controls.Add(MainSplitContainerControl);
            Name = "CustomImportScriptControl";
            ((System.ComponentModel.ISupportInitialize)MainSplitContainerControl).EndInit();
            MainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ConnectionsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)ConnectionsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)TopPanelControl).EndInit();
            TopPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SqlDetailsTabControl).EndInit();
            SqlDetailsTabControl.ResumeLayout(false);
            FieldListTabPage.ResumeLayout(false);
            PreviewTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PreviewGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)PreviewGridView).EndInit();
            IssuesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)IssuesMemoEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
