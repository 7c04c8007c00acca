/*
 * Hosts two tabbed grids, each editing the ordered rule list of a ResultsOverwritter: one drives
 * master-record determination, the other overwrites field values across matched records. Combo
 * editors store neutral operation and condition names while showing localized text, converting in
 * both directions through Localizer. The action buttons run the matching ResultsOverwritter
 * against the MatchEngine's final results, wrapped in progress events and followed by the
 * AfterDetermineMaster or AfterOverwrite callback. The enabled state of every button depends on
 * which tab is selected, on whether the engine holds non-empty final tables, and on whether the
 * two ResultsOverwritter properties are set. The move buttons act on whichever ResultsOverwritter
 * and grid belong to the selected tab.
 */
using System;
using gardelio.Data;
using gardelio.GlobalizationGUI;
using gardelio.Matching.Project;
using gardelio.XtraComponents;
using log4net;
using DevExpress.Utils;
using gardelio.Globalization;
using gardelio.XtraGridHelper;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace gardelio.Matching.Controls
{
    public partial class SurvivorshipControl : DevExpress.XtraEditors.XtraUserControl, IActivatable
    {
        /// <summary>
        /// Read by ResultsAreAvailable, and both run methods open a new log on its undoable final
        /// scores table.
        /// </summary>
        private MatchEngine _matchEngine;
        private ResultsOverwritter _resultsOverwritter;
        /// <summary>
        /// Same type as _resultsOverwritter, but its grid offers fewer operations and no condition
        /// columns.
        /// </summary>
        private ResultsOverwritter _masterRecordDeterminant;
        
        private enum DirectionOfMovement
        {
            Up,
            Down
        }
        /// <summary>
        /// ActiveTab's setter casts this to a tab index, so Master (0) and Overwrite (1) must stay
        /// in the order the tab control adds its pages.
        /// </summary>
        public enum ActiveTabPage { Master, Overwrite }

        private static readonly ILog Log =
            LogManager.GetLogger(typeof(SurvivorshipControl));

        /// <summary>
        /// Only a cache: the ActiveTab getter recomputes it from the selected page on every read.
        /// </summary>
        private ActiveTabPage _activeTab;

        /// <summary>
        /// Raised after an overwrite finishes or is cancelled, but not when it throws.
        /// </summary>
        public delegate void AfterOverwriteDelegate();
        public AfterOverwriteDelegate AfterOverwrite;

        public delegate void AfterDetermineMasterDelegate();
        public AfterDetermineMasterDelegate AfterDetermineMaster;

        /// <summary>
        /// Raised around each run; ProgressFinished is raised from a finally block, so it fires
        /// even when the run rethrows.
        /// </summary>
        public Action ProgressStarting;
        public Action ProgressFinished;

        public SurvivorshipControl()
        {
            InitializeComponent();
        }

        public ProjectInfo ProjectInfo { get; set; }

        public MatchEngine MatchEngine
        {
            get { return _matchEngine; }
            // Changing the engine returns the view to the master tab; if the page actually
            // changes, SelectedPageChanged refreshes the button states.
            set
            {
                _matchEngine = value;
                if (mainXtraTabControl != null)
                {
                    mainXtraTabControl.SelectedTabPage = masterRecordTabPage;
                }
            }
        }

        public ResultsOverwritter ResultsOverwritter
        {
            get { return _resultsOverwritter; }
            // Columns are rebuilt from the new data first, because the combo editors are attached
            // to columns by name and would find none otherwise. Assigning null leaves the grid
            // bound to its previous data.
            set 
            {
                _resultsOverwritter = value;

                if (_resultsOverwritter != null)
                {
                    FitResultsOverwritterGrid(resultsOverwritterGridView, resultsOverwritterGridControl, _resultsOverwritter);
                    PopulateRulesCombos(resultsOverwritterGridView, resultsOverwritterGridControl);
                    PopulateOverwriteConditionsCombos("Overwrite If");
                    PopulateOverwriteConditionsCombos("Do Not Overwrite If");
                    LocalizeResultsOverwritterGridView();
                    MiscRoutines.BestFitColumns(resultsOverwritterGridView, 50);
                }
            }
        }

        public ResultsOverwritter MasterRecordDeterminant
        {
            get { return _masterRecordDeterminant; }
            // Unlike the overwrite grid, this one gets only the five basic operations, no
            // condition combos, and hides the condition columns.
            set
            {
                _masterRecordDeterminant = value;

                if (_masterRecordDeterminant != null)
                {
                    FitResultsOverwritterGrid(masterRecordGridView, masterRecordGridControl, _masterRecordDeterminant);
                    PopulateRulesCombos(masterRecordGridView, masterRecordGridControl, false);
                    HideUnnecessaryColumns();
                    LocalizeMasterRecordGridView();
                }
            }
        }

        public ActiveTabPage ActiveTab
        {
            get
            {
                _activeTab = 
                    (mainXtraTabControl.SelectedTabPage == masterRecordTabPage 
                        ? ActiveTabPage.Master 
                        : ActiveTabPage.Overwrite);
                return _activeTab;
            }
            // Button states are refreshed explicitly here as well, because SelectedPageChanged
            // does not fire when the index is already the selected one.
            set
            {
                _activeTab = value;
                mainXtraTabControl.SelectedTabPageIndex = (int)_activeTab;
                this.SetButtonsEnabledState();
            }
        }

        private void LocalizeResultsOverwritterGridView()
        {
            LocalizerGui.LocalizeGridViewCaptions(resultsOverwritterGridView, Localizer.ResultsOverwritter.Columns);
        }

        private void LocalizeMasterRecordGridView()
        {
            LocalizerGui.LocalizeGridViewCaptions(masterRecordGridView, Localizer.ResultsOverwritter.Columns);
        }
        
        /// <summary>
        /// Each call registers a fresh combo item on the grid control and binds it to the Operation
        /// column. When isOverwriteControl is false, the three operations that draw on a master
        /// record, the best record or merging are left out.
        /// </summary>
        private void PopulateRulesCombos(GridViewFilteredExport gridView, DevExpress.XtraGrid.GridControl gridControl, bool isOverwriteControl = true)
        {
            RepositoryItemComboBox riComboBox = new RepositoryItemComboBox();
            gridControl.RepositoryItems.Add(riComboBox);

            gridView.Columns["Operation"].ColumnEdit = riComboBox;
            riComboBox.Items.Add(Localizer.GetLocalValue("Longest", Localizer.ResultsOverwritter.Operations));
            riComboBox.Items.Add(Localizer.GetLocalValue("Shortest", Localizer.ResultsOverwritter.Operations));
            riComboBox.Items.Add(Localizer.GetLocalValue("Max", Localizer.ResultsOverwritter.Operations));
            riComboBox.Items.Add(Localizer.GetLocalValue("Min", Localizer.ResultsOverwritter.Operations));
            riComboBox.Items.Add(Localizer.GetLocalValue("Most Popular", Localizer.ResultsOverwritter.Operations));
            if (isOverwriteControl)
            {
                riComboBox.Items.Add(Localizer.GetLocalValue("From Master", Localizer.ResultsOverwritter.Operations));
                riComboBox.Items.Add(Localizer.GetLocalValue("From The Best Record", Localizer.ResultsOverwritter.Operations));
                riComboBox.Items.Add(Localizer.GetLocalValue("Merge All Values In One", Localizer.ResultsOverwritter.Operations));
            }
            // With the text editor hidden the user can only pick a listed entry, so ParseEditValue
            // only receives localized strings that Localizer produced.
            riComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            
            riComboBox.ParseEditValue += RulesRepositoryItemComboBox_ParseEditValue;
            riComboBox.CustomDisplayText += RulesRepositoryItemComboBox_CustomDisplayText;
        }
        
        private void RulesRepositoryItemComboBox_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Converts the picked localized text back to its neutral name, so the
            // ResultsOverwritter only ever stores neutral values.
            e.Value = Localizer.GetNeutralValue(e.Value.ToString(), Localizer.ResultsOverwritter.Operations);
        }

        private void RulesRepositoryItemComboBox_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Shows the stored neutral value in the current language; for example, a stored "Max"
            // is shown as Localizer's local value for "Max".
            e.DisplayText = Localizer.GetLocalValue(e.Value.ToString(), Localizer.ResultsOverwritter.Operations);
        }

        /// <summary>
        /// Used only for the overwrite grid. fieldName must match a column name, and the same
        /// local/neutral round trip applies, using the Rules table.
        /// </summary>
        private void PopulateOverwriteConditionsCombos(string fieldName)
        {
            RepositoryItemComboBox riComboBox = new RepositoryItemComboBox();
            resultsOverwritterGridControl.RepositoryItems.Add(riComboBox);

            resultsOverwritterGridView.Columns[fieldName].ColumnEdit = riComboBox;
            riComboBox.Items.Add(Localizer.GetLocalValue("No Condition", 
                Localizer.ResultsOverwritter.Rules));
            riComboBox.Items.Add(Localizer.GetLocalValue("Field Contains Empty Value",
                Localizer.ResultsOverwritter.Rules));
            riComboBox.Items.Add(Localizer.GetLocalValue("Field to Overwrite FROM IS Empty",
                Localizer.ResultsOverwritter.Rules));
            riComboBox.Items.Add(Localizer.GetLocalValue("Record is Selected",
                Localizer.ResultsOverwritter.Rules));
            riComboBox.Items.Add(Localizer.GetLocalValue("Record is Flagged as Not Duplicate",
                Localizer.ResultsOverwritter.Rules));
            riComboBox.Items.Add(Localizer.GetLocalValue("Record is Flagged as Master",
                Localizer.ResultsOverwritter.Rules));
            riComboBox.CustomDisplayText += OverwriteIfRepositoryItemComboBox_CustomDisplayText;
            riComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
            riComboBox.ParseEditValue += OverwriteIfRepositoryItemComboBox_ParseEditValue;
        }

        private void FitResultsOverwritterGrid(GridViewFilteredExport gridView, DevExpress.XtraGrid.GridControl gridControl, ResultsOverwritter resultsOverwritter)
        {
            // Clearing first makes the grid regenerate its columns from the new
            // VirtualListDynamic. The data source must expose every column named below, since each
            // one is looked up by name.
            gridView.Columns.Clear();
            gridControl.DataSource = new VirtualListDynamic(resultsOverwritter);
            MiscRoutines.BestFitColumns(gridView, 50);

            gridView.Columns["Operation"].Width = 130;
            gridView.Columns["Overwrite If"].Width = 200;
            gridView.Columns["Do Not Overwrite If"].Width = 200;
            gridView.Columns["Overwrite Only Empty Values"].Visible = false;
            gridView.Columns["Overwrite With Empty Values"].Visible = false;
        }

        /// <summary>
        /// The master grid has no combo editors for the two condition columns, so they are hidden.
        /// </summary>
        private void HideUnnecessaryColumns()
        {
            masterRecordGridView.Columns["Overwrite If"].Visible = false;
            masterRecordGridView.Columns["Do Not Overwrite If"].Visible = false;
        }

        /// <summary>
        /// True only when both the final pairs view and the final scores groups table exist and
        /// each has at least one column and one record. For example, a groups table with columns
        /// but zero records gives false.
        /// </summary>
        private bool ResultsAreAvailable()
        {
            if (MatchEngine?.FinalScoresGroupsTable != null)
            {
                if (MatchEngine?.FinalPairsView != null && MatchEngine.FinalPairsView.ColumnCount > 0 &&
                    MatchEngine.FinalScoresGroupsTable.ColumnCount > 0 && MatchEngine.FinalPairsView.RecordCount > 0 &&
                    MatchEngine.FinalScoresGroupsTable.RecordCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The two action buttons also require their tab to be selected. The selection controls
        /// only need results and parameters. The move buttons are enabled when either
        /// ResultsOverwritter is usable, whichever tab is shown.
        /// </summary>
        public void SetButtonsEnabledState()
        {
            bool masterRecordTabIsActive = mainXtraTabControl.SelectedTabPage == masterRecordTabPage;
            bool resultsAreAvailable = ResultsAreAvailable();
            bool masterRecordDeterminesParametersAreSet = resultsAreAvailable && this.MasterRecordDeterminant != null;
            bool resultsOverwrittingParametersAreSet = resultsAreAvailable && this.ResultsOverwritter != null;

            masterSimpleButton.Enabled = masterRecordTabIsActive && masterRecordDeterminesParametersAreSet;
            masterRecordGridSelectionControl.Enabled = masterRecordDeterminesParametersAreSet;
            overwriteSimpleButton.Enabled = !masterRecordTabIsActive && resultsOverwrittingParametersAreSet;
            overwriteGridSelectionControl.Enabled = resultsOverwrittingParametersAreSet;
            
            moveRowUpSimpleButton.Enabled =
                moveRowDownSimpleButton.Enabled =
                    masterRecordDeterminesParametersAreSet || resultsOverwrittingParametersAreSet;
        }

        /// <summary>
        /// Sets Enabled from the selected tab alone, without checking results or parameters.
        /// </summary>
        public void SetButtonsVisibleState()
        {
            bool masterRecordTabIsActive = mainXtraTabControl.SelectedTabPage == masterRecordTabPage;
            masterSimpleButton.Enabled = masterRecordTabIsActive;
            overwriteSimpleButton.Enabled = !masterRecordTabIsActive;
        }

        /// <summary>
        /// Clearing the columns as well as the data source makes the next Fit call rebuild them
        /// from scratch. The GridSelectionControl is null-checked before it is unbound.
        /// </summary>
        public void UnbindGridDataSources()
        {
            resultsOverwritterGridView.Columns.Clear();
            resultsOverwritterGridControl.DataSource = null;
            resultsOverwritterGridView.GridSelectionControl?.UnbindGridSelectionControl();

            masterRecordGridView.Columns.Clear();
            masterRecordGridControl.DataSource = null;
            masterRecordGridView.GridSelectionControl?.UnbindGridSelectionControl();
        }

        /// <summary>
        /// The order is: open a new undo log, signal that progress is starting, attach the progress
        /// handler only if none is set (so a caller's handler is kept), then run. Cancellation is
        /// logged and treated as completion, so AfterDetermineMaster still fires. Any other
        /// exception is logged and rethrown without that callback.
        /// </summary>
        public void DetermineMasterRecords()
        {
            try
            {
                this.MatchEngine.UndoableFinalScoresGroupsTable.StartNewLog();
                OnProgressStarting();
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Normal, 1);

                if (MasterRecordDeterminant.OnProgress == null)
                {
                    MasterRecordDeterminant.OnProgress = DataEvents.OnProgress;
                }
                MasterRecordDeterminant.DetermineMasterRecord();
                OnMasterDetermined();
            }
            catch (OperationCanceledException)
            {
                Log.Info("Determining master record cancelled.");
                OnMasterDetermined();
            }
            catch (Exception ex)
            {
                Log.Error("Exception while determine master record: " + ex.Message + " " + ex.StackTrace);
                throw;
            }
            finally
            {
                DataEvents.AfterProgress?.Invoke();
                OnProgressFinished();
            }
        }

        /// <summary>
        /// Follows the same sequence and exception handling as DetermineMasterRecords, but for
        /// ResultsOverwritter and the AfterOverwrite callback.
        /// </summary>
        public void OverwriteData()
        {
            try
            {
                this.MatchEngine.UndoableFinalScoresGroupsTable.StartNewLog();
                OnProgressStarting();
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Normal, 1);

                if (ResultsOverwritter.OnProgress == null)
                {
                    ResultsOverwritter.OnProgress = DataEvents.OnProgress;
                }
                ResultsOverwritter.OverwriteData();
                OnOverwritingCompleted();
            }
            catch (OperationCanceledException)
            {
                Log.Info("Overwriting cancelled.");
                OnOverwritingCompleted();
            }
            catch (Exception ex)
            {
                Log.Error("Exception while overwriting: " + ex.Message + " " + ex.StackTrace);
                throw;
            }
            finally
            {
                DataEvents.AfterProgress?.Invoke();
                OnProgressFinished();
            }
        }

        /// <summary>
        /// The focused row handle is used directly as the list index. This works because the grids
        /// disable sorting, grouping and filtering, so handles follow list order.
        /// </summary>
        private static void MoveRow(GridViewFilteredExport gridView, ResultsOverwritter resultsOverwritter, DirectionOfMovement direction)
        {
            int currRow = gridView.FocusedRowHandle;
            // Skips the move when no data row is focused, such as when the handle is negative.
            if (MiscRoutines.IsDataRowHandle(currRow))
            {
                if (direction == DirectionOfMovement.Up)
                    resultsOverwritter.MoveUp(ref currRow);
                else if (direction == DirectionOfMovement.Down)
                    resultsOverwritter.MoveDown(ref currRow);

                // The ref argument holds the row's new position after the move; refreshing before
                // refocusing keeps the focus on the moved rule.
                gridView.RefreshData();
                gridView.FocusedRowHandle = currRow;
            }
        }

        protected void OnProgressStarting()
        {
            ProgressStarting?.Invoke();
        }

        protected void OnProgressFinished()
        {
            ProgressFinished?.Invoke();
        }

        private void masterSimpleButton_Click(object sender, EventArgs e)
        {
            Log.Info("Click: masterSimpleButton.");
            DetermineMasterRecords();
        }

        private void overwriteSimpleButton_Click(object sender, EventArgs e)
        {
            Log.Info("Click: overwriteSimpleButton.");
            OverwriteData();
        }

        /// <summary>
        /// ActiveTab reads the tab control live, so these two helpers always agree on the same tab.
        /// </summary>
        private ResultsOverwritter GetActiveOverwritter()
        {
            return ActiveTab == ActiveTabPage.Master ? MasterRecordDeterminant : ResultsOverwritter;
        }
        private GridViewFilteredExport GetActiveGridView()
        {
            return ActiveTab == ActiveTabPage.Master ? masterRecordGridView : resultsOverwritterGridView;
        }

        private void moveRowUpSimpleButton_Click(object sender, EventArgs e)
        {
            ResultsOverwritter overwritter = GetActiveOverwritter();
            MoveRow(GetActiveGridView(), overwritter, DirectionOfMovement.Up);
        }

        private void moveRowDownSimpleButton_Click(object sender, EventArgs e)
        {
            ResultsOverwritter overwritter = GetActiveOverwritter();
            MoveRow(GetActiveGridView(), overwritter, DirectionOfMovement.Down);
        }

        private void mainXtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            SetButtonsEnabledState();
        }



        /// <summary>
        /// Shared by both the "Overwrite If" and "Do Not Overwrite If" columns.
        /// </summary>
        private void OverwriteIfRepositoryItemComboBox_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            e.Value = Localizer.GetNeutralValue(e.Value.ToString(), Localizer.ResultsOverwritter.Rules);
        }

        private void OverwriteIfRepositoryItemComboBox_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = Localizer.GetLocalValue(e.Value.ToString(), Localizer.ResultsOverwritter.Rules);
        }

        /// <summary>
        /// Recomputes the button states from the engine's current results whenever the control is
        /// activated.
        /// </summary>
        public void Activate()
        {
            SetButtonsEnabledState();
        }

        /// <summary>
        /// Called both after a successful overwrite and after a cancellation.
        /// </summary>
        protected void OnOverwritingCompleted()
        {
            AfterOverwrite?.Invoke();
        }

        protected void OnMasterDetermined()
        {
            AfterDetermineMaster?.Invoke();
        }
    }
}
