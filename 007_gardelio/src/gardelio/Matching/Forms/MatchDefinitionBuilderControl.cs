/*
 * Hosts the editor where fields from several data sources are mapped side by side and grouped into
 * one or more match definitions, and it drives a matching run from those definitions.
 * AssignProject binds a project and subscribes to its events. Activate runs the host's transform
 * and then calls RefreshGrids, which rebuilds the available-fields grid and one tab per
 * definition. Each tab keeps its grid view in Tag, and that view keeps its
 * MatchDefinitionVisualizator in Tag; later handlers rely on that chain to find both. Edits, drags
 * and button clicks first ask the host through OnUserTryingToChangeSourceData and then report
 * through OnSourceDataChanged. The match button validates the definitions and raises OnDoMatch,
 * and DoMatch runs indexing, matching, an optional save and an optional report on a worker task
 * behind the _matchProtector flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using gardelio.Classes.UIAdaptation;
using gardelio.Colors;
using gardelio.Data;
using gardelio.Engine.DefinitionBuilderValidation;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.Globalization;
using gardelio.GlobalizationGUI;
using gardelio.IO;
using gardelio.Matching.Project;
using gardelio.ProgressControl;
using gardelio.Properties;
using gardelio.XtraGridHelper;
using VelviNex.Common.UI.Forms;
using VelviNex.Core.Helpers;
using VelviNex.Matching.EventArguments;

namespace gardelio.Matching.Forms
{
    internal partial class MatchDefinitionBuilderControl : UserControlWithProgressEvents, IActivatable
    {
        #region members

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MatchDefinitionBuilderControl));

        /// <summary>
        /// Running count of record pairs reported by the engine while matching; OnTableProgress
        /// divides it by the total to get the percentage it reports.
        /// </summary>
        long _currentNumberOfRecordPairsToMatch;
        /// <summary>
        /// Expected pair count, read from the engine before matching starts; OnTableProgress can
        /// raise it when the running count reaches it.
        /// </summary>
        long _totalNumberOfRecordPairsToMatch;
        /// <summary>
        /// Row count to index, seeded from the engine and then increased by every indexing progress
        /// report.
        /// </summary>
        long _totalNumberOfRowsToIndex;
        private SimpleButton estimateMatchTimeSimpleButton;
        /// <summary>
        /// Grid control and view of the currently selected definition tab;
        /// AddMatchDefinitionControls and definitionsXtraTabControl_SelectedPageChanged reassign
        /// them, and most definition handlers act on them.
        /// </summary>
        private GridControl activeMatchDefinitionGridControl;
        private GridView activeMatchDefinitionGridView;

        /// <summary>
        /// Engine of the last run; the worker DoMatch disposes it and replaces it with a fresh one
        /// from the project on every run.
        /// </summary>
        MatchEngine _matchEngine;

        /// <summary>
        /// Re-entry guard for matching: matchSimpleButton_Click returns at once while it is false.
        /// DisableMatchButton clears it and EnableMatchingButton sets it; the button itself stays
        /// clickable.
        /// </summary>
        bool _matchProtector = true;

        gardelio.Matching.Project.ProjectInfo _projectInfo;

        /// <summary>
        /// Palette used to tint definition rows by GroupId, indexed modulo its length in
        /// matchDefinitionGridView_CustomDrawCell.
        /// </summary>
        Color[] _groupColors = Colors.Colors.GetEquidistantColors(10, 1d, 1d);
        /// <summary>
        /// Hit info of the available-fields grid. It is set by a left press on a data row to start
        /// a drag, and it is overwritten during DragOver to record the drop target that DragDrop
        /// reads.
        /// </summary>
        GridHitInfo _availableFieldsGridDownHitInfo;
        /// <summary>
        /// Drop target in the active definition grid, recorded on every DragOver and read by
        /// matchDefinitionGridControl_DragDrop to choose between Merge and Append.
        /// </summary>
        GridHitInfo _matchDefinitionGridDownHitInfo;

        /// <summary>
        /// Called by DoMatch with the start time and the elapsed time, only after a run that was
        /// not cancelled.
        /// </summary>
        public MatchEngine.OnMatchDelegate OnMatch; // to refresh results from outside
        /// <summary>
        /// Veto hook asked before any edit; if it has no subscriber,
        /// DoOnUserTryingToChangeSourceData treats the edit as allowed.
        /// </summary>
        public event Func<bool> OnUserTryingToChangeSourceData;

        public event Action OnSourceDataChanged;

        public event Action OnDoMatch;

        /// <summary>
        /// Awaited by Activate before the grids are rebuilt; a Cancelled result resets the
        /// project's transformed table instead.
        /// </summary>
        public event Func<Task<ProcessExecutionResult>> OnTransform;

        public Action ProgressStarting;

        public Action ProgressFinished;
        #endregion

        #region Public methods

        public MatchDefinitionBuilderControl()
        {
            // The editor hook is attached after InitializeComponent because the grid view is
            // created there.
            InitializeComponent();
            // With the hook, a cell editor in the available-fields grid opens only when the host
            // allows changes.
            availableFieldsGridView.ShowingEditor += ColumnsGridView_ShowingEditor;
            SetSettingsControlsVisibility();
        }

        public void AssignProject(ProjectInfo projectInfo)
        {
            // Clear runs first, while _projectInfo still holds the old project, so its handlers
            // are detached from the right objects.
            Clear();
            _projectInfo = projectInfo;
            // The engine is taken before the null check, so a null project also leaves
            // _matchEngine null.
            _matchEngine = _projectInfo?.MatchEngine;
            if (_projectInfo == null || _projectInfo.MatchDefinitionBuilder == null)
            {
                Log.Debug("Null project assigned.");
                return;
            }

            // Only alias changes are tracked per data source; DataSourceAdded and
            // DataSourceRemoved keep this set current afterwards.
            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                AttachDataSource(_projectInfo[i]);
            }
            // Assigning these editors fires their change handlers, which write the values back
            // into the builder. The handlers raise OnProjectChanged only when the editor has
            // focus, so loading does not mark the project changed.
            allrecordsInGroupMustBeSimilarCheckEdit.Checked = _projectInfo.MatchDefinitionBuilder.AllRecordsInGoupMustBeSimilar;           
            reportCheckEdit.Checked = _projectInfo.MatchDefinitionBuilder.AutogenerateReport;            
            maxMatchesForOneRowSpinEdit.Value = _projectInfo.MatchDefinitionBuilder.MaxMatchesForOneRow;
            // The group handler never keeps 1: a stored value of 1 with a previous value of 1 or
            // more is rewritten to 0.
            maxMatchesPerGroupSpinEdit.Value = _projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup;          
            SubscribeToProjectEvents();
        }

        private void AttachDataSource(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null)
            {
                return;
            }
            SubscribeToDataSourceEvents(dataSourceInfo);
        }

        private void DetachDataSource(DataSourceInfo dataSourceInfo, int dataSourceIndex)
        {
            if (dataSourceInfo == null)
            {
                return;
            }
            UnsubscribeFromDataSourceEvents(dataSourceInfo);
        }

        private void SubscribeToDataSourceEvents(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null)
            {
                return;
            }
            // Alias changes are forwarded to the builder so definitions that refer to the data
            // source by its old alias get renamed.
            dataSourceInfo.AliasChanged += DataSourceInfo_AliasChanged;
        }
        private void UnsubscribeFromDataSourceEvents(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null)
            {
                return;
            }
            dataSourceInfo.AliasChanged -= DataSourceInfo_AliasChanged;
        }

        private void SubscribeToProjectEvents()
        {
            if (_projectInfo == null || _projectInfo.MatchDefinitionBuilder == null)
            {
                return;
            }
            _projectInfo.DataSourceAdded += ProjectInfo_DataSourceAdded;
            _projectInfo.DataSourceRemoved += ProjectInfo_DataSourceRemoved;
            // The builder can ask this control, through the same veto used by the UI, whether a
            // change to the project may go ahead.
            _projectInfo.MatchDefinitionBuilder.OnCancelBeforeProjectIsChanged += DoOnUserTryingToChangeSourceData;
        }

        private void UnsubscribeFromProjectEvents()
        {
            if (_projectInfo == null || _projectInfo.MatchDefinitionBuilder == null)
            {
                return;
            }
            _projectInfo.DataSourceAdded -= ProjectInfo_DataSourceAdded;
            _projectInfo.DataSourceRemoved -= ProjectInfo_DataSourceRemoved;
            _projectInfo.MatchDefinitionBuilder.OnCancelBeforeProjectIsChanged -= DoOnUserTryingToChangeSourceData;
        }
        #endregion

        #region Event handling

        private void ProjectInfo_DataSourceAdded(object sender, DataSourceAddedEventArgs e)
        {
            AttachDataSource(e.DataSourceInfo);
        }

        private void ProjectInfo_DataSourceRemoved(object sender, DataSourceRemovedEventArgs e)
        {
            // The index is carried along but only the event unsubscription uses the info object.
            DetachDataSource(e.DataSourceInfo, e.DataSourceIndex);
        }
        private void Clear()
        {
            // With no project bound, nothing is detached and the existing tabs stay.
            if (_projectInfo == null)
            {
                return;
            }
            // Tabs are dropped so RefreshGrids rebuilds them for the next project, since it
            // creates tabs only when there are none.
            definitionsTabControl.TabPages.Clear();
            foreach (DataSourceInfo dataSourceInfo in _projectInfo)
            {
                UnsubscribeFromDataSourceEvents(dataSourceInfo);
            }
            UnsubscribeFromProjectEvents();
        }

        private void DataSourceInfo_AliasChanged(object sender, AliasChangedEventArgs e)
        {
            // Null-conditional calls make this a no-op when no project or builder is bound.
            _projectInfo?.MatchDefinitionBuilder?.RenameDataSource(e.OldValue, e.NewValue);
        }

        private void SetSettingsControlsVisibility()
        {
            maxMatchesForOneRowLabelControl.Visible = true;
            MaxMatchesPerGroupLabel.Visible = true;
            maxMatchesPerGroupSpinEdit.Visible = true;
            maxMatchesForOneRowSpinEdit.Visible = true;
        }

        public void RefreshGrids()
        {
            if (_projectInfo != null)
            {
                // Removing a definition is allowed only while more than one exists.
                removeDefinitionSimpleButton.Enabled = _projectInfo.MatchDefinitionBuilder.MultipleMatchDefinitionsManager.Count > 1;

                // Tabs are created only on the first refresh. Each definition is made active in
                // turn so AddMatchDefinitionControls receives it, which leaves the last definition
                // active afterwards.
                if (definitionsTabControl.TabPages.Count == 0)
                {
                    for (int i = 0; i < _projectInfo.MatchDefinitionBuilder.MultipleMatchDefinitionsManager.Count; i++)
                    {
                        _projectInfo.MatchDefinitionBuilder.SetActiveVisualizator(i);
                        AddMatchDefinitionControls(_projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator);
                    }
                }

                for (int ithDataSource = 0; ithDataSource < _projectInfo.DataSourceCount; ithDataSource++)
                {
                    DataSourceInfo dataSourceInfo = _projectInfo[ithDataSource];
                    // Indexes are rewritten on every refresh so they match the current order of
                    // data sources.
                    dataSourceInfo.DataSourceIndex = ithDataSource;
                    ITable2CoordsMapper table = dataSourceInfo.TransformedValuesTable;
                    if (table != null)
                    {
                        string tableName = table.Name;
                        AvailableFieldsFromOneTable fieldsFromTable =
                            _projectInfo.MatchDefinitionBuilder.AvailableFields[tableName];
                        // A data source whose transformed table has no entry in AvailableFields
                        // yet is added to the builder, then looked up again.
                        if (fieldsFromTable == null)
                        {
                            _projectInfo.MatchDefinitionBuilder.Add(dataSourceInfo);
                            fieldsFromTable = _projectInfo.MatchDefinitionBuilder.AvailableFields[tableName];
                        }

                        ITable2CoordsMapper fieldsFromTableTable = fieldsFromTable.Table;
                        // Reference comparison: when the transformed table object was replaced,
                        // for example by a new transform, the builder's fields are rebuilt from
                        // the data source.
                        if (table != fieldsFromTableTable)
                        {
                            _projectInfo.MatchDefinitionBuilder.ReplaceAvailableFields(dataSourceInfo);
                        }
                    }
                }
            }
            _projectInfo.MatchDefinitionBuilder.InitOrRefresh();
            // Mappings that point at fields no longer present are dropped before the grids are
            // rebound.
            _projectInfo.MatchDefinitionBuilder.UnmapRemovedFields();
            availableFieldsGridView.BeginDataUpdate();
            activeMatchDefinitionGridView.BeginDataUpdate();
            // Columns are cleared before rebinding so the grid regenerates them from the new
            // VirtualListDynamic source.
            availableFieldsGridView.Columns.Clear();
            availableFieldsGridControl.DataSource = new VirtualListDynamic(_projectInfo.MatchDefinitionBuilder.AvailableFields);
            LocalizeAvailableFieldsGridView();
            // Aliases override the localized captions of the first DataSourceCount columns, so
            // this loop has to run after localization.
            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                availableFieldsGridView.Columns[i].Caption = _projectInfo[i].Alias;
            }
            for (int i = 0; i < definitionsTabControl.TabPages.Count; i++)
            {
                // Tab i is paired with definition i by position, so tab order and definition order
                // have to stay aligned; the remove handler keeps them that way.
                GridModified.XtraGridModified activeMatchDefinitionGridViewInLoop = definitionsTabControl.TabPages[i].Tag as GridModified.XtraGridModified;
                MatchDefinitionVisualizator visualizator = _projectInfo.MatchDefinitionBuilder.GetDefinitionVisualizator(i);
                activeMatchDefinitionGridViewInLoop.Columns.Clear();
                activeMatchDefinitionGridViewInLoop.GridControl.DataSource = new VirtualListDynamic(visualizator);
                LocalizeMatchDefinitionGridView(activeMatchDefinitionGridViewInLoop);
                for (int j = 0; j < _projectInfo.DataSourceCount; j++)
                {
                    activeMatchDefinitionGridViewInLoop.Columns[j].Caption = _projectInfo[j].Alias;
                }
                // Editors are set after binding because the boolean and combo conversions need the
                // generated columns.
                SetGridEditors(activeMatchDefinitionGridViewInLoop);
                activeMatchDefinitionGridViewInLoop.BestFitColumns();
            }
            availableFieldsGridView.EndDataUpdate();
            activeMatchDefinitionGridView.EndDataUpdate();

            populateAvailableFieldsGridViewCombos();

            MiscRoutines.BestFitColumns(availableFieldsGridView, 50);
            MiscRoutines.BestFitColumns(activeMatchDefinitionGridView, 50);
            // Keeps the builder's active criterion in step with the focused row of the active
            // definition grid.
            setActiveMatchDefinitionSingle(activeMatchDefinitionGridView.FocusedRowHandle);
        }

        private void LocalizeMatchDefinitionGridView(GridView gridView)
        {
            LocalizerGui.LocalizeGridViewCaptions(gridView, gardelio.Globalization.Localizer.MatchDefinitionBuilderControl.MatchDefinitionGridColumns);
        }
        private void LocalizeAvailableFieldsGridView()
        {
            LocalizerGui.LocalizeGridViewCaptions(availableFieldsGridView,
                gardelio.Globalization.Localizer.MatchDefinitionBuilderControl.AvailableFieldsMappingColumns);
        }

        private void populateAvailableFieldsGridViewCombos()
        {
            if (availableFieldsGridView.Columns.Count > 0)
            {
                // Column 0 cannot be edited; columns 1 to TableCount-1 each get a combo of field
                // names from their own table.
                availableFieldsGridView.Columns[0].OptionsColumn.AllowEdit = false;
            }
            for (int i = 1; i < _projectInfo.MatchDefinitionBuilder.AvailableFields.TableCount; i++)
            {
                RepositoryItemComboBox MasterFields = new RepositoryItemComboBox();
                activeMatchDefinitionGridControl.RepositoryItems.Add(MasterFields);
                availableFieldsGridView.Columns[i].ColumnEdit = MasterFields;
                availableFieldsGridView.Columns[i].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                // Entering the combo opens its drop-down at once; see
                // masterFieldsRepositoryItemComboBox_Enter.
                MasterFields.Enter += masterFieldsRepositoryItemComboBox_Enter;

                string tableName = _projectInfo.MatchDefinitionBuilder.AvailableFields.GetTableName(0);
                AvailableFieldsFromOneTable _availableFields = _projectInfo.MatchDefinitionBuilder.AvailableFields[i];
                // The first item lets the user clear a mapping; the remaining items are the field
                // names of table i in list order.
                MasterFields.Items.Add(AvailableFields.NotMappedFieldText);
                for (int j = 0; j < _availableFields.Count; j++)
                {
                    string fieldName = _availableFields[j].FieldName;
                    MasterFields.Items.Add(fieldName);
                }
            }
        }

        private void RefreshAvailableGrid()
        {
            // Rebinding resets focus and scroll, so row, column and top row are saved first and
            // restored afterwards. FocusedColumn must not be null when this runs.
            int focusedMatchDefRowHandle = availableFieldsGridView.FocusedRowHandle;
            int focusedMatchDefColIndex = availableFieldsGridView.FocusedColumn.AbsoluteIndex;
            int topRowIndex = availableFieldsGridView.TopRowIndex;

            availableFieldsGridControl.DataSource = new VirtualListDynamic(_projectInfo.MatchDefinitionBuilder.AvailableFields);

            availableFieldsGridView.TopRowIndex = topRowIndex;
            availableFieldsGridView.FocusedColumn = availableFieldsGridView.Columns[focusedMatchDefColIndex];
            availableFieldsGridView.FocusedRowHandle = focusedMatchDefRowHandle;

        }

        /// <summary>
        /// Turns engine progress reports into a single indicator value, chosen by the engine's
        /// current stage, and forwards it to DataEvents.OnProgress.
        /// </summary>
        void OnTableProgress(double partialProgressCount, string message, string unit, string unitsPerSec, long totalCount = 0)
        {
            double indicatorValue = 0;
            switch (_matchEngine.Status)
            {
                case MatchEngine.EngineStatuses.Indexing:
                    // Indexing reports are added to the running row total, which is seeded with
                    // the expected count, and that sum is passed on as the value.
                    _totalNumberOfRowsToIndex += Convert.ToInt64(partialProgressCount);
                    indicatorValue = _totalNumberOfRowsToIndex;
                    break;
                case MatchEngine.EngineStatuses.Sorting:
                    indicatorValue = partialProgressCount;
                    break;
                case MatchEngine.EngineStatuses.Matching:
                    // Matching is shown as a percentage of the expected pair count, so the units
                    // are replaced.
                    unit = "%";
                    unitsPerSec = "%/sec";
                    // The counter is read, increased and written back through Interlocked, since
                    // reports can arrive from the engine's worker threads.
                    long semaValue = Interlocked.Read(ref _currentNumberOfRecordPairsToMatch);
                    semaValue += Convert.ToInt64(partialProgressCount);
                    Interlocked.Exchange(ref _currentNumberOfRecordPairsToMatch, semaValue);
                    // When the count reaches the expected total, the total grows by the same
                    // increment. Example: total 1000, count 990, report 20 gives count 1010, total
                    // 1020 and 99.0%.
                    if (_currentNumberOfRecordPairsToMatch >= _totalNumberOfRecordPairsToMatch)
                    {
                        semaValue = Interlocked.Read(ref _totalNumberOfRecordPairsToMatch);
                        semaValue += Convert.ToInt64(partialProgressCount);
                        Interlocked.Exchange(ref _totalNumberOfRecordPairsToMatch, semaValue);
                    }
                    indicatorValue = _currentNumberOfRecordPairsToMatch * 100.0 / _totalNumberOfRecordPairsToMatch;
                    break;
                case MatchEngine.EngineStatuses.Filtering:
                    indicatorValue = partialProgressCount;
                    break;
                case MatchEngine.EngineStatuses.CreatingReport:
                    indicatorValue = partialProgressCount;
                    break;
                default:
                    //do nothing, mainForm will ignore this
                    break;
            }

            // Stages not listed pass 0 through; the receiver of OnProgress decides what to show.
            DataEvents.OnProgress?.Invoke(indicatorValue, message, unit, unitsPerSec, totalCount);
        }

        void addToDefinition(MatchDefinitionBuilderCore.DragInfo dragInfo, int rowIndex, MatchDefinitionBuilderCore.EditModes editMode)
        {
            // Read before the add, because the boolean and read-only column set-up below is needed
            // only for the first criterion.
            bool isDefinitionEmptyBefore = activeMatchDefinitionGridView.RowCount == 0;

            _projectInfo.MatchDefinitionBuilder.EditMode = editMode;

            // A target row makes that criterion active so Merge mode combines the dragged field
            // into it.
            if (rowIndex != -1)
            {
                setActiveMatchDefinitionSingle(rowIndex);
            }
            _projectInfo.MatchDefinitionBuilder.AddToActiveDefinition(dragInfo);
            // Adding can insert or reorder criteria, so the active index is read back instead of
            // reusing rowIndex.
            rowIndex = _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.GetActiveMatchCriteriaIndex(); //row index may have changed
            if (rowIndex != -1)
            {
                activeMatchDefinitionGridView.FocusedRowHandle = rowIndex;
                activeMatchDefinitionGridView.MakeRowVisible(rowIndex);
                //try to make cell visible

                GridColumn column = activeMatchDefinitionGridView.Columns[dragInfo.TableName];
                if (column != null)
                {
                    activeMatchDefinitionGridView.FocusedColumn = column;
                    activeMatchDefinitionGridView.MakeColumnVisible(column);
                }
            }

            if (isDefinitionEmptyBefore)
            {
                activeMatchDefinitionGridView.ConvertBooleanColumnsToCheckBoxes();
                // The first TablesCount columns of a definition grid are locked once the grid has
                // its first row.
                for (int i = 0; i < _projectInfo.MatchDefinitionBuilder.TablesCount; i++)
                {
                    activeMatchDefinitionGridView.MakeSingleColumnReadOnly(i);
                }
            }
            activeMatchDefinitionGridView.RefreshData();
            // The available grid is rebound as well because its highlighting depends on what the
            // active definition maps.
            RefreshAvailableGrid();
        }
        #endregion

        #region Big subroutines

        /// <summary>
        /// Adds tab with its gridControl and gridView for new definition configuration.
        /// </summary>
        /// <param name="activeMatchDefinitionVisualizator"></param>
        private void AddMatchDefinitionControls(MatchDefinitionVisualizator activeMatchDefinitionVisualizator)
        {
            // The page is added and selected before its Tag is set. The SelectedPageChanged
            // handler skips a page with a null Tag, so that early selection does nothing.
            XtraTabPage newTab = new XtraTabPage();
            newTab.SuspendLayout();
            definitionsTabControl.TabPages.Add(newTab);
            definitionsTabControl.SelectedTabPage = newTab;

            // These shared fields now point at the new tab's grid, so the calls that follow work
            // on the new definition.
            activeMatchDefinitionGridControl = new GridControl();
            ((System.ComponentModel.ISupportInitialize)(activeMatchDefinitionGridControl)).BeginInit();

            GridModified.XtraGridModified matchDefinitionGridView = new GridModified.XtraGridModified();
            // Disabling column moving, filtering, grouping and sorting keeps row handles equal to
            // criteria list indexes, which setActiveMatchDefinitionSingle and
            // removeMappingButton_Click rely on.
            matchDefinitionGridView.OptionsCustomization.AllowColumnMoving = false;
            matchDefinitionGridView.OptionsCustomization.AllowFilter = false;
            matchDefinitionGridView.OptionsCustomization.AllowGroup = false;
            matchDefinitionGridView.OptionsCustomization.AllowSort = false;
            //storage for gridView(activeMatchDefinitionGridView) of new tab page
            newTab.Tag = matchDefinitionGridView;
            //storage for activeMatchDefinitionVisualizator to grid directly
            matchDefinitionGridView.Tag = activeMatchDefinitionVisualizator;
            // Other handlers find this view through newTab.Tag and the definition through the
            // view's Tag.
            activeMatchDefinitionGridView = matchDefinitionGridView;
            ((System.ComponentModel.ISupportInitialize)(activeMatchDefinitionGridView)).BeginInit();
            gardelio.XtraGridHelper.GridSelectionControl matchDefinitionGridSelectionControl = new gardelio.XtraGridHelper.GridSelectionControl();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MatchDefinitionBuilderControl));
            activeMatchDefinitionGridView.GridControl = activeMatchDefinitionGridControl;
            matchDefinitionGridView.GridSelectionControl = matchDefinitionGridSelectionControl;
            activeMatchDefinitionGridView.Name = "matchDefinitionGridView";
            matchDefinitionGridView.OptionsView.ColumnAutoWidth = false;
            matchDefinitionGridView.OptionsView.ShowGroupPanel = false;
            matchDefinitionGridView.CustomDrawCell += matchDefinitionGridView_CustomDrawCell;
            activeMatchDefinitionGridView.FocusedRowChanged += matchDefinitionGridView_FocusedRowChanged;
            activeMatchDefinitionGridView.CellValueChanging += matchDefinitionGridView_CellValueChanging;
            activeMatchDefinitionGridView.CellValueChanged += MatchDefinitionGridView_CellValueChanged;
            activeMatchDefinitionGridView.ShowingEditor += matchDefinitionGridView_ShowingEditor;
            //
            // matchDefinitionGridControl
            //
            activeMatchDefinitionGridControl.AllowDrop = true;
            activeMatchDefinitionGridControl.Dock = DockStyle.Fill;
            activeMatchDefinitionGridControl.Location = new System.Drawing.Point(0, 0);
            activeMatchDefinitionGridControl.MainView = activeMatchDefinitionGridView;
            activeMatchDefinitionGridControl.Name = "matchDefinitionGridControl";
            activeMatchDefinitionGridControl.Size = new System.Drawing.Size(1199, 271);
            activeMatchDefinitionGridControl.TabIndex = 10;
            activeMatchDefinitionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.activeMatchDefinitionGridView});
            activeMatchDefinitionGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.matchDefinitionGridControl_DragDrop);
            activeMatchDefinitionGridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.matchDefinitionGridControl_DragOver);
            //
            // matchDefinitionGridSelectionControl
            //
            matchDefinitionGridSelectionControl.Dock = DockStyle.Bottom;
            matchDefinitionGridSelectionControl.GridView = matchDefinitionGridView;
            matchDefinitionGridSelectionControl.Location = new System.Drawing.Point(0, 309);
            matchDefinitionGridSelectionControl.Name = "matchDefinitionGridSelectionControl";
            matchDefinitionGridSelectionControl.Size = new System.Drawing.Size(1201, 30);
            //
            // matchDefinition0XtraTabPage
            //
            newTab.Controls.Add(activeMatchDefinitionGridControl);
            newTab.Controls.Add(matchDefinitionGridSelectionControl);
            newTab.Name = "matchDefinition0XtraTabPage";
            newTab.Size = new System.Drawing.Size(1199, 271);
            // Tab captions are 1-based: the definition at index 0 is shown as number 1.
            newTab.Text = Localizer.MatchDefinitionBuilderControl.DefinitionText + " " + (_projectInfo.MatchDefinitionBuilder.GetDefinitionVisualizatorIndex(activeMatchDefinitionVisualizator) + 1).ToString();
            //
            activeMatchDefinitionGridControl.DataSource = new VirtualListDynamic(activeMatchDefinitionVisualizator);
            ((System.ComponentModel.ISupportInitialize)(activeMatchDefinitionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(activeMatchDefinitionGridView)).EndInit();
            newTab.ResumeLayout(true);
        }

        private void ToggleHeadersFontColor(bool toShow)
        {
            // Green marks the headers as active and gray as idle; DoMatch turns them gray for the
            // length of a run.
            infoLabel1.Appearance.ForeColor = infoLabel2.Appearance.ForeColor = toShow ? System.Drawing.Color.Green : System.Drawing.Color.Gray;
        }

        internal async Task<bool> DoMatch()
        {
            // The criteria list is captured up front to decide below whether the engine runs at
            // all.
            MatchCriteriaList matchCriteriaList = _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.MatchCriteriaList;

            // An invalid set-up shows a message, reopens the match guard and returns true, the
            // same value as a completed run.
            if (!_projectInfo.MatchDefinitionBuilder.IsValid(_projectInfo.DataSourceCount))
            {
                XtraMessageBox.Show(Localizer.PopUps.OneMatchCriteriaShouldExist.Text, Localizer.PopUps.OneMatchCriteriaShouldExist.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EnableMatchingButton();
                return true;
            }

            #region init the indicator, setup the timer, etc

            Stopwatch globalStopWatch = new Stopwatch();
            globalStopWatch.Start();
            DateTime startTime = DateTime.Now;

            ProgressStarting?.Invoke();
            DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Continuous, 8);
            // Lets the UI paint the progress state before the long work starts.
            Application.DoEvents();
            #endregion

            bool operationCanceled = false;
            try
            {
                ToggleHeadersFontColor(false);
                #region match

                // The UI thread's cultures are captured and reapplied on the pool thread so the
                // engine formats and parses as the UI does.
                CultureInfo engineCulture = Thread.CurrentThread.CurrentCulture;
                CultureInfo engineUiCulture = Thread.CurrentThread.CurrentUICulture;
                // With an empty criteria list in the active definition the engine is skipped, but
                // OnMatch still fires below when nothing was cancelled.
                if (matchCriteriaList.Count > 0)
                {
                    // The lambda returns the worker DoMatch's Task; Task.Run unwraps it, so this
                    // await lasts until the whole run ends.
                    await Task.Run(() =>
                    {
                        Thread.CurrentThread.CurrentCulture = engineCulture;
                        Thread.CurrentThread.CurrentUICulture = engineUiCulture;
                        return DoMatch(DataEvents.CancellationToken, globalStopWatch);
                    }, DataEvents.CancellationToken);
                }
                ToggleHeadersFontColor(true);
                //refresh visualization
                operationCanceled = DataEvents.CancellationToken.IsCancellationRequested;
                if (!operationCanceled)
                {
                    OnMatch?.Invoke(startTime, globalStopWatch.Elapsed);
                }
                #endregion
            }
            finally
            {
                // Runs even when the worker throws: the guard reopens and the progress bracket
                // opened by BeforeProgress is closed.
                EnableMatchingButton();
                if (DataEvents.AfterProgress != null)
                {
                    DataEvents.AfterProgress();
                }
                ProgressFinished?.Invoke();
            }

            // False only when cancellation was requested.
            return !operationCanceled;
        }

        /// <summary>
        /// Worker side of a run: it builds a fresh engine, then indexes, matches, processes
        /// results, optionally saves and optionally writes a report.
        /// </summary>
        private async Task DoMatch(CancellationToken cancellationToken, Stopwatch stopwatch)
        {
            try
            {
                bool finalSave = false;
                _matchEngine?.Dispose();
                _matchEngine?.DisposeFinalExportTable();
                // The saved state is read before the run and DoAfterMatch, so the project is saved
                // again only if it was saved when the run began.
                finalSave = _projectInfo.IsSaved;

                _matchEngine = _projectInfo.CreateMatchEngine();
                // The handlers attached here are detached again only in the cancellation path
                // below.
                _matchEngine.OnMatchProgress += OnTableProgress;
                _matchEngine.OnMinSpaceReached += DataEventsGui.OnMinSpaceReached;
                _matchEngine.PairCountLimitExceeded += MatchEngine_PairCountLimitExceeded;
                //execute identification

                _totalNumberOfRowsToIndex = _matchEngine.GetTotalNumberOfRecordsToIndex();

                _matchEngine.DoIndex();

                // The expected pair count is read after indexing, and the running counter is
                // reset, so OnTableProgress percentages start from 0.
                _totalNumberOfRecordPairsToMatch = _matchEngine.GetTotalNumberOfRecordPairsToMatch();
                _currentNumberOfRecordPairsToMatch = 0;
                _matchEngine.DoMatch(_projectInfo.MatchDefinitionBuilder.MaxMatchesForOneRow, true, _projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup);
                _matchEngine.ProcessFinalResults(true);
                // The run is recorded by a hash of the final groups table, stored in LastRunHash.
                _projectInfo.MatchDefinitionBuilder.LastRunHash =
                    _projectInfo.MatchDefinitionBuilder.GetPortableHashCode(_matchEngine.FinalScoresGroupsTable, false);


                _projectInfo.DoAfterMatch();
                _projectInfo.MatchDefinitionBuilder.AutogenerateReport = (bool)reportCheckEdit.Checked;
                if (finalSave)
                {
                    try
                    {
                        DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Default, 1);
                        DataEvents.OnProgress?.Invoke(0, "Saving project...", "", "", 0);
                        DataEventsGui.OnMinSpaceReached(gardelio.App.Paths.Projects);
                        // A save is skipped once cancellation is requested, but the progress
                        // bracket is still closed in the finally block.
                        if (!DataEvents.TokenSource.IsCancellationRequested)
                        {
                            _projectInfo.Save(_projectInfo.FullProjectFileName, false);
                        }
                    }
                    finally
                    {
                        DataEvents.AfterProgress();
                    }
                }


                // Stopped before the report, so the elapsed time passed to OnMatch leaves out
                // report creation.
                stopwatch.Stop();


                if ((bool)reportCheckEdit.Checked)
                {
                    //automatic report creation
                    ReportCreator.BuildAndSaveSummaryReport(_matchEngine, _projectInfo, onReportProgress, cancellationToken);
                    _matchEngine.MatchingStats?.LogEvent("creating report", "");
                }
            }
            catch (Exception exc)
            {
                // A failure while cancellation is requested is treated as a cancel: it is logged
                // as info, the engine is detached and disposed, and nothing is rethrown.
                if (DataEvents.CancellationToken.IsCancellationRequested)
                {
                    Log.Info("Matching cancelled.");
                    _matchEngine.OnMatchProgress -= OnTableProgress;
                    _matchEngine.OnMinSpaceReached -= DataEventsGui.OnMinSpaceReached;
                    _matchEngine.PairCountLimitExceeded -= MatchEngine_PairCountLimitExceeded;
                    _matchEngine.Dispose();
                }
                else
                {
                    Log.Error(exc);
                    // Other failures are logged and rethrown with their stack, so the awaiting
                    // DoMatch gets them after its finally block has run.
                    throw;
                }
            }
        }

        internal void onReportProgress(string description, int progressPercent)
        {
            // Report progress is passed on as a percentage with the description prefixed.
            DataEvents.OnProgress?.Invoke(progressPercent, "Report: " + description, "[%]", "[%/sec]", 0);
        }
        #endregion

        private void ShowHideAdvancedOptions(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            // Advanced columns show when the box is ticked or when the definition already uses an
            // advanced option. In that second case the box is ticked too, which re-enters this
            // method through its change handler.
            bool toShow = advancedCheckEdit.Checked;
            if (gridView.Tag != null) //tab page could contain no tag, for example, right after clicked run button
            {
                var visualizator = gridView.Tag as MatchDefinitionVisualizator;
                bool isAnyAdvancedOptionOn = visualizator.IsAnyAdvancedOptionOn();
                if (isAnyAdvancedOptionOn)
                {
                    advancedCheckEdit.Checked = true;
                }
                toShow = toShow || isAnyAdvancedOptionOn;
            }
            // Columns from index 7 + DataSourceCount onward count as advanced; with 2 data sources
            // that is index 9 onward.
            for (int i = 7 + _projectInfo.DataSourceCount; i < gridView.Columns.Count; i++)
            {
                if (toShow)
                {
                    if (gridView.Columns[i].VisibleIndex != i)
                    {
                        // Showing puts a column back at its absolute index, so the original order
                        // returns; hiding only clears Visible.
                        gridView.Columns[i].VisibleIndex = i;
                    }
                }
                else
                {
                    if (gridView.Columns[i].Visible)
                    {
                        gridView.Columns[i].Visible = false;
                    }
                }
            }
        }
        //Boolean columns work correctly only already after grid view is associated with grid control and thus show columns correctly
        void SetGridEditors(DevExpress.XtraGrid.Views.Grid.GridView matchDefinitionGridView)
        {
            //Boolean columns
            if (matchDefinitionGridView.Columns.Count > 0)
            {
                // Field names are built from the StaticFields enum through GetProperName, so they
                // match the column names produced for the visualizator.
                string includeMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.Include.ToString().GetProperName();
                string IgnoreCaseMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.NoCase.ToString().GetProperName();
                string ConvertDigitsMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.AlphanumericOnly.ToString().GetProperName();
                string removeDiacriticsMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.RemoveDiacritics.ToString().GetProperName();
                string PermissiveFirstEmptyMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.PermissiveFirstEmpty.ToString().GetProperName();
                string permittiveBothEmptyFieldName = MatchDefinitionVisualizator.StaticFields.PermissiveBothEmpty.ToString().GetProperName();
                RepositoryItem PermittiveBothEmptyRealColumnEdit = matchDefinitionGridView.Columns[permittiveBothEmptyFieldName].RealColumnEdit;
                string PermissiveTwoFieldsNonEmptyMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.Permissive5MatchingTwoFieldsNonEmpty.ToString().GetProperName();
                string customersMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.Customers.ToString().GetProperName();
                string referencesMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.References.ToString().GetProperName();
                for (int i = 0; i < matchDefinitionGridView.Columns.Count; i++)
                {
                    GridColumn column = matchDefinitionGridView.Columns[i];
                    // Customers and References get a combo holding EmptyValue followed by "1" to
                    // "9".
                    if (column.FieldName == referencesMatchFieldCriteria || column.FieldName == customersMatchFieldCriteria)
                    {
                        var repositoryCrossItem = new RepositoryItemComboBox();
                        matchDefinitionGridView.GridControl.RepositoryItems.Add(repositoryCrossItem);
                        matchDefinitionGridView.Columns[i].ColumnEdit = repositoryCrossItem;
                        matchDefinitionGridView.Columns[i].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                        repositoryCrossItem.Items.Add(MatchDefinitionVisualizator.EmptyValue);
                        for (int idx = 1; idx < 10; idx++)
                        {
                            repositoryCrossItem.Items.Add(idx.ToString());
                        }
                    }
                    else if (column.FieldName == PermissiveFirstEmptyMatchFieldCriteria || 
                             column.FieldName == removeDiacriticsMatchFieldCriteria || 
                             column.FieldName == ConvertDigitsMatchFieldCriteria || 
                             column.FieldName == PermissiveTwoFieldsNonEmptyMatchFieldCriteria ||
                             column.FieldName == includeMatchFieldCriteria)
                    {
                        // These five flag columns are shown as check boxes.
                        matchDefinitionGridView.ConvertSingleColumnToCheckBox(i);
                    }
                }

                // Advanced visibility is applied last, once the editors are in place, and the
                // columns are then fitted.
                ShowHideAdvancedOptions(matchDefinitionGridView);
                matchDefinitionGridView.BestFitColumns();
            }
        }

        private void AddEstimateMatchTimeButton()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MatchDefinitionBuilderControl));
            // Builds an estimate button and wires it to EstimateExecutionTime.
            this.estimateMatchTimeSimpleButton = new DevExpress.XtraEditors.SimpleButton();

            this.estimateMatchTimeSimpleButton.Appearance.Options.UseTextOptions = true;
            this.estimateMatchTimeSimpleButton.Location = new System.Drawing.Point(298, 2);
            this.estimateMatchTimeSimpleButton.Name = "estimateMatchTimeSimpleButton";
            this.estimateMatchTimeSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.estimateMatchTimeSimpleButton.Image = gardelio.Properties.Resources.hourglass;
            this.estimateMatchTimeSimpleButton.Size = new System.Drawing.Size(120, 54);
            this.estimateMatchTimeSimpleButton.TabIndex = 19;
            this.estimateMatchTimeSimpleButton.Text = "Estimate Match Time...";
            this.estimateMatchTimeSimpleButton.Click += new System.EventHandler(this.estimateSimpleButton_Click);
            this.estimateMatchTimeSimpleButton.Dock = DockStyle.Left;
            this.estimateMatchTimeSimpleButton.BringToFront();
        }
        #region Grid and controls events
        private void avaliableFieldsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // The editor show mode is reset on every press; only the last column switches to
            // MouseDown mode.
            availableFieldsGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            int lastColumnIndex = availableFieldsGridView.Columns.Count - 1;
            GridColumn lastColumn = availableFieldsGridView.Columns[lastColumnIndex];


            // Cleared first so a press that cannot start a drag leaves no stale start point.
            _availableFieldsGridDownHitInfo = null;
            GridHitInfo hitInfo = availableFieldsGridView.CalcHitInfo(new Point(e.X, e.Y));

            if (hitInfo.Column != null && hitInfo.Column == lastColumn)
            {
                //this prevents comboBox editors from being shown while dragging items from left to bottom                
                availableFieldsGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            }

            // With any modifier key held, no drag is started, so the grid handles Ctrl/Shift
            // selection itself.
            if (ModifierKeys != Keys.None)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
            {
                _availableFieldsGridDownHitInfo = hitInfo;
            }
        }

        private void avaliableFieldsGridView_MouseMove(object sender, MouseEventArgs e)
        {

            GridView view = (sender as GridView);

            if (e.Button == MouseButtons.Left && _availableFieldsGridDownHitInfo != null)
            {
                Size dragHandlers = SystemInformation.DragSize;
                // A drag starts once the pointer leaves a DragSize box centred on the press point.
                // With a 4x4 size and a press at (100,50) the box spans x 98 to 101 and y 48 to
                // 51, so (103,50) starts it.
                Rectangle dragSize = new Rectangle(new Point(_availableFieldsGridDownHitInfo.HitPoint.X - dragHandlers.Width / 2,
                                                       _availableFieldsGridDownHitInfo.HitPoint.Y - dragHandlers.Height / 2), dragHandlers);

                if (!dragSize.Contains(new Point(e.X, e.Y)))
                {
                    if (_availableFieldsGridDownHitInfo.RowHandle >= 0 && _availableFieldsGridDownHitInfo.Column != null)
                    {
                        int rowIndex = availableFieldsGridView.GetDataSourceRowIndex(_availableFieldsGridDownHitInfo.RowHandle);
                        string tableName = _availableFieldsGridDownHitInfo.Column.FieldName;
                        // The drag carries the column's table name and the whole mapped row, found
                        // through the data source index.
                        MappedFieldsRow mappedFieldsRow = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList[rowIndex];
                        MatchDefinitionBuilderCore.DragInfo dragInfo = new MatchDefinitionBuilderCore.DragInfo(tableName, mappedFieldsRow);
                        (view.GridControl).DoDragDrop(dragInfo, DragDropEffects.Move);
                        // DoDragDrop returns only after the drop ends. The start point is then
                        // cleared and the event marked handled so the grid does not also treat the
                        // move as a selection.
                        _availableFieldsGridDownHitInfo = null;
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                }
            }
        }

        private void avaliableFieldsGridControl_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(MatchDefinitionBuilderCore.DragInfo)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            // Each DragOver replaces the start point with the cell under the cursor, so DragDrop
            // treats it as the drop target.
            _availableFieldsGridDownHitInfo = availableFieldsGridView.CalcHitInfo(availableFieldsGridControl.PointToClient(new Point(e.X, e.Y)));
        }

        private void avaliableFieldsGridControl_DragDrop(object sender, DragEventArgs e)
        {
            // A veto still raises OnSourceDataChanged, as every edit path here does.
            if (!DoOnUserTryingToChangeSourceData())
            {
                DoOnSourceDataChanged();
                return;
            }
            MatchDefinitionBuilderCore.DragInfo dragInfo = e.Data.GetData(typeof(MatchDefinitionBuilderCore.DragInfo)) as MatchDefinitionBuilderCore.DragInfo;
            int availableFieldsGridRowHandle = int.MinValue;
            // A drop outside the data rows changes nothing except the final notification.
            if (MiscRoutines.IsDataRowHandle(_availableFieldsGridDownHitInfo.RowHandle))
            {
                availableFieldsGridRowHandle = _availableFieldsGridDownHitInfo.RowHandle;
                int focusedRowHandle = availableFieldsGridView.FocusedRowHandle;
                if (MiscRoutines.IsDataRowHandle(focusedRowHandle))
                {
                    if (availableFieldsGridRowHandle != focusedRowHandle)
                    {
                        // A drop on column 0 moves the whole row: it is removed at the focused
                        // index and inserted at the target. Moving row 1 to row 4 puts it after
                        // the row that was at 4, because removal shifts the later rows up.
                        if (_availableFieldsGridDownHitInfo.Column.AbsoluteIndex == 0)
                        {
                            MappedFieldsRow focusedMappedFields = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList[focusedRowHandle];
                            _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList.RemoveAt(focusedRowHandle);
                            _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList.Insert(availableFieldsGridRowHandle, focusedMappedFields);
                        }
                        else
                        {
                            // A drop on any other column swaps only that table's field mapping
                            // between the two rows.
                            MappedFieldsRow focusedMappedFields = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList[focusedRowHandle];
                            MappedFieldsRow availableFieldsGridMappedFields = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList[availableFieldsGridRowHandle];
                            string columnName = dragInfo.TableName;
                            FieldMapInfo tempFieldMapInfo = availableFieldsGridMappedFields[columnName];
                            availableFieldsGridMappedFields[columnName] = focusedMappedFields[columnName];
                            focusedMappedFields[columnName] = tempFieldMapInfo;
                        }
                    }

                    // After a change the list keeps its trailing empty row where needed, the grid
                    // is rebound and the project is flagged as changed.
                    _projectInfo.MatchDefinitionBuilder.AvailableFields.EnsureLastRowIsEmptyIfNeeded();
                    RefreshAvailableGrid();
                    _projectInfo.OnProjectChanged?.Invoke();
                }

                _projectInfo.MatchDefinitionBuilder.AvailableFields.EnsureLastRowIsEmptyIfNeeded();
                RefreshAvailableGrid();
                _projectInfo.OnProjectChanged?.Invoke();
            }
            DoOnSourceDataChanged();
        }

        private void matchDefinitionGridControl_DragDrop(object sender, DragEventArgs e)
        {
            if (!DoOnUserTryingToChangeSourceData())
            {
                DoOnSourceDataChanged();
                return;
            }

            MatchDefinitionBuilderCore.DragInfo dragInfo = e.Data.GetData(typeof(MatchDefinitionBuilderCore.DragInfo)) as MatchDefinitionBuilderCore.DragInfo;
            MatchDefinitionBuilderCore.EditModes editMode;
            int targetRowHandle = int.MinValue;
            if (MiscRoutines.IsDataRowHandle(_matchDefinitionGridDownHitInfo.RowHandle))
            {

                // Dropping on an existing criterion merges the field into it; dropping anywhere
                // else appends a new criterion.
                editMode = MatchDefinitionBuilderCore.EditModes.Merge;
                targetRowHandle = _matchDefinitionGridDownHitInfo.RowHandle;
            }
            else
            {
                // targetRowHandle stays int.MinValue here. addToDefinition passes it on, and
                // setActiveMatchDefinitionSingle's data-row check decides whether it applies.
                editMode = MatchDefinitionBuilderCore.EditModes.Append;
            }
            addToDefinition(dragInfo, targetRowHandle, editMode);
            DoOnSourceDataChanged();
        }

        private void matchDefinitionGridControl_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(MatchDefinitionBuilderCore.DragInfo)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            // Records the cell under the cursor, in client coordinates of the active grid, for the
            // drop handler.
            _matchDefinitionGridDownHitInfo = activeMatchDefinitionGridView.CalcHitInfo(activeMatchDefinitionGridControl.PointToClient(new Point(e.X, e.Y)));
        }

        private void availableFieldsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Highlights cells of the available grid whose field is already used by the active
            // definition.
            if (_projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator != null && MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                string fieldName = e.Column.FieldName;
                string fieldValue = e.CellValue.ToString();
                if (_projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.IsMapped(fieldName, fieldValue))
                {
                    e.Appearance.BackColor = System.Drawing.Color.DarkGray;
                    e.Appearance.ForeColor = System.Drawing.Color.White;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        private void matchDefinitionGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = (sender as GridView);
            // Disabled cells, as decided by IsCellDisabled, are painted gray, darker when focused,
            // so their text blends into the background.
            if (MiscRoutines.IsDataRowHandle(e.RowHandle) && IsCellDisabled(e.RowHandle, e.Column.AbsoluteIndex))
            {
                if (view.FocusedRowHandle == e.RowHandle && view.FocusedColumn == e.Column)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                    e.Appearance.BackColor = System.Drawing.Color.DarkGray;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.LightGray;
                    e.Appearance.BackColor = System.Drawing.Color.LightGray;
                }
            }
            else
            {
                // The focused cell keeps the grid's normal selection look; all other cells are
                // tinted by group.
                if (view.FocusedRowHandle != e.RowHandle || view.FocusedColumn != e.Column) //to set usual selected row style
                {
                    MatchDefinitionVisualizator activeMatchDefinitionVisualizator = _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator;
                    int dataSourceRowIndex = view.GetDataSourceRowIndex(e.RowHandle);
                    if (dataSourceRowIndex >= 0 && dataSourceRowIndex < activeMatchDefinitionVisualizator.MatchCriteriaList.Count)
                    {
                        MatchCriteria mc = activeMatchDefinitionVisualizator.MatchCriteriaList[dataSourceRowIndex];
                        //change group color for row
                        if (mc != null)
                        {
                            if (mc.GroupId != -1)
                            {
                                // Groups cycle through the palette by modulo; with ten colors,
                                // GroupId 13 gets entry 3, and the background is the inverted text
                                // color.
                                int offset = mc.GroupId % _groupColors.Length;
                                e.Appearance.ForeColor = _groupColors[offset];
                                e.Appearance.BackColor = _groupColors[offset].InvertColor();
                            }

                            int tableCount = _projectInfo.MatchDefinitionBuilder.AvailableFields.TableCount;
                            // Despite its name, this becomes true as soon as any table has a
                            // non-empty mapped field, so the red mark below means that no table
                            // has one.
                            bool allNotEmpty = false; //let's say that all fields are empty
                            for (int tableIdx = 0; tableIdx < tableCount; tableIdx++)
                            {
                                string columnName = _projectInfo.MatchDefinitionBuilder.AvailableFields.GetTableName(tableIdx);
                                bool isNotEmpty = false;
                                string mappedFieldName = mc.GetMappedFieldName(columnName, out isNotEmpty);
                                allNotEmpty = allNotEmpty || (isNotEmpty && !string.IsNullOrEmpty(mappedFieldName));
                            }

                            //mark criteria whose mapped fields are all empty
                            if (!allNotEmpty)
                            {
                                e.Appearance.BackColor = System.Drawing.Color.Red;
                            }

                        }
                    }
                }
            }
        }

        private void matchDefinitionGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Editing is refused when the host vetoes or when the cell is disabled for this
            // criterion's group.
            if (!DoOnUserTryingToChangeSourceData())
            {
                e.Cancel = true;
            }
            else
            {
                GridView view = (sender as GridView);
                if (MiscRoutines.IsDataRowHandle(view.FocusedRowHandle) && IsCellDisabled(view.FocusedRowHandle, view.FocusedColumn.AbsoluteIndex))
                {
                    e.Cancel = true;
                }
            }
            DoOnSourceDataChanged();
        }


        private bool IsCellDisabled(int rowIndex, int colIndex)
        {
            bool isCellDisabled = false;
            // Only columns from DataSourceCount + 9 on can be disabled, and those need a criterion
            // in a group. With 2 data sources, columns 11 and 13 need only a group, while 12 and
            // from 14 on also need the group's first criterion.
            if (colIndex >= (_projectInfo.DataSourceCount + 9))
            {
                MatchDefinitionVisualizator activeMatchDefinitionVisualizator = _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator;
                int dataSourceRowIndex = activeMatchDefinitionGridView.GetDataSourceRowIndex(rowIndex);
                // The criterion is looked up through the active grid, whichever view the caller is
                // painting.
                MatchCriteria mc = activeMatchDefinitionVisualizator.MatchCriteriaList[dataSourceRowIndex];

                if (mc.GroupId == -1)
                {
                    isCellDisabled = true;
                }
                if (colIndex >= (_projectInfo.DataSourceCount + 10) &&
                   colIndex != (_projectInfo.DataSourceCount + 11))
                {
                    if (!mc.FirstFieldInGroup)
                    {
                        isCellDisabled = true;
                    }
                }
            }
            return isCellDisabled;
        }
        /// <summary>
        /// RowHandle - rowhandle of changed cell in currect GridView container
        /// </summary>
        /// <param name="rowIndex"></param>
        private void setActiveMatchDefinitionSingle(int rowIndex)
        {
            if (MiscRoutines.IsDataRowHandle(rowIndex))
            {
                // The row handle is used directly as a list index, which holds because the
                // definition grids cannot be sorted, filtered or grouped.
                MatchCriteria matchCriteria = _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.MatchCriteriaList[rowIndex];
                _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.ActiveMatchCriteria = matchCriteria;
            }
        }

        private void removeMappingButton_Click(object sender, EventArgs e)
        {
            if (!DoOnUserTryingToChangeSourceData())
            {
                DoOnSourceDataChanged();
                return;
            }

            // Removal needs a focused data row and a Yes in the confirmation dialog; both grids
            // are refreshed afterwards because the highlights change too.
            if (MiscRoutines.IsDataRowHandle(activeMatchDefinitionGridView.FocusedRowHandle) &&
                XtraMessageBox.Show(Resources.RemoveCriteriaPopupMsg, Resources.RemoveCriteriaPopupCptn, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                MatchCriteria matchDefinition = _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.MatchCriteriaList[activeMatchDefinitionGridView.FocusedRowHandle];
                _projectInfo.MatchDefinitionBuilder.Remove(matchDefinition);
                activeMatchDefinitionGridView.RefreshData();
                RefreshAvailableGrid();
            }
            DoOnSourceDataChanged();
        }

        private void matchDefinitionGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            GridView view = (sender as GridView);
            if (MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                // The new value is written into the visualizator while the cell is still changing,
                // instead of waiting for the edit to be committed.
                _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator.SetData(e.Value, e.RowHandle, e.Column.AbsoluteIndex);
                var IgnoreCaseMatchFieldCriteria = MatchDefinitionVisualizator.StaticFields.NoCase.ToString().GetProperName();
                var permittiveBothEmptyFieldName = MatchDefinitionVisualizator.StaticFields.PermissiveBothEmpty.ToString().GetProperName();
                var crossColumnNonMatchFieldName = MatchDefinitionVisualizator.StaticFields.CrossColumnNonMatch.ToString().GetProperName();
                var emptyToMinScoreFieldName = MatchDefinitionVisualizator.StaticFields.EmptyToMinScore.ToString().GetProperName();
                var wordOrderIrregularityFieldName = MatchDefinitionVisualizator.StaticFields.WordOrderIrregularity.ToString().GetProperName();
                var groupLevelFieldName = MatchDefinitionVisualizator.StaticFields.GroupLevel.ToString().GetProperName();
                var groupWeightFieldName = MatchDefinitionVisualizator.StaticFields.GroupWeight.ToString().GetProperName();
                var maxEmptyWeightFieldName = MatchDefinitionVisualizator.StaticFields.MaxEmptyWeight.ToString().GetProperName();
                // The eight option and weight columns listed here skip the follow-up below; other
                // columns either refresh the row or, when the builder rejected the value, move
                // focus away.
                if (e.Column.FieldName != IgnoreCaseMatchFieldCriteria &&
                    e.Column.FieldName != permittiveBothEmptyFieldName &&
                    e.Column.FieldName != emptyToMinScoreFieldName &&
                    e.Column.FieldName != crossColumnNonMatchFieldName &&
                    e.Column.FieldName != wordOrderIrregularityFieldName &&
                    e.Column.FieldName != groupLevelFieldName &&
                    e.Column.FieldName != groupWeightFieldName &&
                    e.Column.FieldName != maxEmptyWeightFieldName)
                {
                    if (_projectInfo.MatchDefinitionBuilder.SetDataCanceled)
                    {
                        // Focus moves to the next column, or to the previous one for the last
                        // column, which leaves the rejected edit. With 10 columns, editing column
                        // 9 moves focus to 8.
                        int FocusedColumnIndex = e.Column.AbsoluteIndex < (view.Columns.Count - 1) ? e.Column.AbsoluteIndex + 1 : e.Column.AbsoluteIndex - 1;
                        view.FocusedColumn = view.Columns[FocusedColumnIndex];
                    }
                    else
                    {
                        view.RefreshRow(e.RowHandle);
                    }
                }
            }
        }

        private void MatchDefinitionGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                // After a committed change, the max empty weights of the rows below are adjusted,
                // then the row is redrawn.
                _projectInfo?.MatchDefinitionBuilder?.ActiveMatchDefinitionVisualizator?.AdjustMaxEmptyWeightsBelow(e.RowHandle);
                (sender as GridView)?.RefreshRow(e.RowHandle);
            }
        }

        private void matchDefinitionGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Only focus changes in the view that has focus update the active criterion.
            if ((sender as GridView).IsFocusedView && MiscRoutines.IsDataRowHandle(e.FocusedRowHandle))
            {
                setActiveMatchDefinitionSingle(e.FocusedRowHandle);
            }
        }

        private void availableFieldsGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // A double-click appends the clicked table field to the active definition, near the
            // focused definition row.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (!DoOnUserTryingToChangeSourceData())
                {
                    DoOnSourceDataChanged();
                    return;
                }

                string tableName = e.Column.FieldName;
                int rowIndex = availableFieldsGridView.GetDataSourceRowIndex(e.RowHandle);
                MappedFieldsRow mappedFieldsRow = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList[rowIndex];
                MatchDefinitionBuilderCore.DragInfo dragInfo = new MatchDefinitionBuilderCore.DragInfo(tableName, mappedFieldsRow);
                addToDefinition(dragInfo, activeMatchDefinitionGridView.FocusedRowHandle, MatchDefinitionBuilderCore.EditModes.Append);
                DoOnSourceDataChanged();
            }
        }

        private void availableFieldsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                int dataRow = availableFieldsGridView.GetDataSourceRowIndex(e.RowHandle);
                // The value is written into the mapped row as it changes; then the trailing empty
                // row is kept where needed and the grid is rebound.
                _projectInfo.MatchDefinitionBuilder.AvailableFields.SetData(e.Value, dataRow, e.Column.AbsoluteIndex);
                _projectInfo.MatchDefinitionBuilder.AvailableFields.EnsureLastRowIsEmptyIfNeeded();
                RefreshAvailableGrid();
            }

        }
        #endregion


        private void autoMapSimpleButton_Click(object sender, EventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "AutoMapFields");
            // The three mapping commands differ only in the builder method that DoMapping runs.
            DoMapping(_projectInfo.MatchDefinitionBuilder.AutoMap);
        }

        private void sequancialMapping_Click(object sender, EventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "SequanceMapFields");
            DoMapping(_projectInfo.MatchDefinitionBuilder.SequentialMapFields);
        }

        private void clearMapping_Click(object sender, EventArgs e)
        {
            VelviNex.Core.Helpers.LogHelper.Click(Log, "ClearMapFields");
            DoMapping(_projectInfo.MatchDefinitionBuilder.ClearMapFields);
        }

        private void DoMapping(Action mappingFunction)
        {
            if (!DoOnUserTryingToChangeSourceData())
            {
                DoOnSourceDataChanged();
                return;
            }

            bool decidedToOverwrite = true;
            // Overwriting an existing mapping needs confirmation; the check that fields exist
            // comes after that answer.
            if (_projectInfo.MatchDefinitionBuilder.AvailableFields.IsAnythingMapped())
            {
                decidedToOverwrite = XtraMessageBox.Show(Resources.RemapFieldsPopupMsg, Resources.WarningPopupCptn, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }

            if (decidedToOverwrite)
            {
                if ((_projectInfo.MatchDefinitionBuilder.AvailableFields?.RecordCount ?? 0) == 0)
                {
                    // With no available records the method returns without raising
                    // OnSourceDataChanged.
                    XtraMessageBox.Show(Resources.NoAvailableFieldsPopupMsg, Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                mappingFunction();
                // A full refresh follows because mapping can change every column of both grids.
                RefreshGrids();
            }
            DoOnSourceDataChanged();
        }

        private void masterFieldsRepositoryItemComboBox_Enter(object sender, EventArgs e)
        {
            // Opens the editor and its drop-down at once, so one click is enough to choose a
            // field.
            availableFieldsGridView.ShowEditor();
            (availableFieldsGridView.ActiveEditor as ComboBoxEdit).ShowPopup();
        }

        private void addDefinitionSimpleButton_Click(object sender, EventArgs e)
        {
            if (!DoOnUserTryingToChangeSourceData())
            {
                DoOnSourceDataChanged();
                return;
            }
            // The new definition becomes the active visualizator, which the next call turns into a
            // new selected tab.
            _projectInfo.MatchDefinitionBuilder.NewMatchDefinition();
            #region AddMatchDefinitionControls
            AddMatchDefinitionControls(_projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator);
            activeMatchDefinitionGridControl.DataSource = new VirtualListDynamic(_projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator);
            LocalizeMatchDefinitionGridView(activeMatchDefinitionGridView);
            SetGridEditors(activeMatchDefinitionGridView);
            // After an add the remove button is enabled without checking the count.
            removeDefinitionSimpleButton.Enabled = true;

            #endregion AddMatchDefinitionControls
            DoOnSourceDataChanged();
        }

        private void removeDefinitionSimpleButton_Click(object sender, EventArgs e)
        {
            if (!DoOnUserTryingToChangeSourceData())
            {
                DoOnSourceDataChanged();
                return;
            }
            // The selected tab index is used as the definition index, because tabs and definitions
            // are kept in the same order.
            int indexForRemoval = definitionsTabControl.SelectedTabPageIndex;
            if (indexForRemoval >= 0 && XtraMessageBox.Show(Resources.RemoveDefinitionPopupMsg, Resources.RemoveDefinitionPopupCptn, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _projectInfo.MatchDefinitionBuilder.Remove(indexForRemoval);
                definitionsTabControl.TabPages.RemoveAt(indexForRemoval);
                // Only tabs after the removed one need new numbers.
                RenumberMatchDefinitionTabs(indexForRemoval);
            }
            removeDefinitionSimpleButton.Enabled = _projectInfo.MatchDefinitionBuilder.MultipleMatchDefinitionsManager.Count > 1;
            DoOnSourceDataChanged();
        }


        private void RenumberMatchDefinitionTabs(int indexForRemoval)
        {
            for (int i = indexForRemoval; i < definitionsTabControl.TabPages.Count; i++)
            {
                // Tab i is labelled i + 1; removing index 1 of four tabs relabels the remaining
                // tabs at indexes 1 and 2 as 2 and 3.
                definitionsTabControl.TabPages[i].Text = Resources.DefinitionTabCptn + " " + (i + 1).ToString();
            }
        }

        private void splitSimpleButton_Click(object sender, EventArgs e) //Resize button
        {
            // Toggles the split orientation and sets the button text to the other layout.
            if (splitContainerControl.Horizontal)
            {
                splitSimpleButton.Text = Resources.SplitVerticalBtnText;
                splitContainerControl.Horizontal = false;
            }
            else
            {
                splitSimpleButton.Text = Resources.SplitHorizontalBtnText;
                splitContainerControl.Horizontal = true;
            }
        }

        #region Font Stuff
        private void definitionsXtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // A page without Tag is skipped, such as a tab during AddMatchDefinitionControls
            // before its view is attached.
            if (e.Page != null && e.Page.Tag != null)
            {
                activeMatchDefinitionGridView = e.Page.Tag as GridView;
                activeMatchDefinitionGridControl = activeMatchDefinitionGridView.GridControl;
                if (activeMatchDefinitionGridView != null)
                {
                    ShowHideAdvancedOptions(activeMatchDefinitionGridView);
                    // The builder's active definition follows the selected tab through the view's
                    // Tag.
                    _projectInfo.MatchDefinitionBuilder.ActiveMatchDefinitionVisualizator = activeMatchDefinitionGridView.Tag as MatchDefinitionVisualizator;
                    // LayoutChanged repaints the available grid so its mapping highlights follow
                    // the newly active definition.
                    availableFieldsGridView.LayoutChanged();
                }
            }
        }

        private void advancedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            ShowHideAdvancedOptions(activeMatchDefinitionGridView);
        }

        private void allrecordsInGroupMustBeSimilar_CheckedChanged(object sender, EventArgs e)
        {
            _projectInfo.MatchDefinitionBuilder.AllRecordsInGoupMustBeSimilar = allrecordsInGroupMustBeSimilarCheckEdit.Checked;
            // The project is flagged as changed only when the user toggled the box; programmatic
            // sets such as AssignProject do not flag it.
            if (allrecordsInGroupMustBeSimilarCheckEdit.Focused)
            {
                _projectInfo.OnProjectChanged();
            }
        }

        private void maxMatchesForOneRowSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The spin value is stored right away; the change is reported only while the editor
            // has focus.
            _projectInfo.MatchDefinitionBuilder.MaxMatchesForOneRow = Convert.ToInt32(maxMatchesForOneRowSpinEdit.Value);
            if (maxMatchesForOneRowSpinEdit.EditorContainsFocus)
            {
                _projectInfo.OnProjectChanged();
            }
        }

        private void maxMatchesPerGroupSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            var value = Convert.ToInt32(maxMatchesPerGroupSpinEdit.Value);
            var previousIntValue = _projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup;
            
            // A per-group limit of 1 is never kept: from below 1 it jumps to 2, from 1 or more to
            // 0. Stepping up from 0 gives 2 and stepping down from 2 gives 0.
            if (value == 1)
            {
                value = previousIntValue < 1 ? 2 : 0;
                // Setting Value here re-enters the handler with 0 or 2, and those pass straight
                // through.
                maxMatchesPerGroupSpinEdit.Value = value;
            }
            
            _projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup = value;
            
            if (maxMatchesPerGroupSpinEdit.EditorContainsFocus)
            {
                _projectInfo.OnProjectChanged();
            }
        }

        private void availableFieldsGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null)
            {
                return;
            }
            Rectangle r = e.Bounds;
            // The header is painted by hand: a 3D border, then a gradient fill one pixel inside
            // it.
            ControlPaint.DrawBorder3D(e.Graphics, e.Bounds);
            Brush b = e.Cache.GetGradientBrush(r, e.Column.AppearanceHeader.BackColor, e.Column.AppearanceHeader.BackColor2, e.Column.AppearanceHeader.GradientMode);
            r.Inflate(-1, -1);
            e.Graphics.FillRectangle(b, r);
            int colIndex = e.Column.AbsoluteIndex;

            //calculate number differences in corresponding tables
            string text = e.Info.Caption;
            // For columns 1 to DataSourceCount-1, the caption gets a count of that table's fields
            // beyond the number of mapped rows minus one. A table with 12 fields and 10 rows shows
            // "(3)".
            if (colIndex > 0 && colIndex < _projectInfo.DataSourceCount)
            {
                int recordCountInTable = _projectInfo.MatchDefinitionBuilder.AvailableFields[colIndex].Count;
                int recordCountInAvailable = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList.Count - 1;
                if (recordCountInTable > recordCountInAvailable)
                {
                    text += " (" + (recordCountInTable - recordCountInAvailable).ToString() + ")";
                }
            }

            e.Appearance.DrawString(e.Cache, text, e.Info.CaptionRect);
            // Sort and filter glyphs are drawn after the caption; Handled stops the default header
            // drawing.
            foreach (DrawElementInfo info in e.Info.InnerElements)
            {
                if (info.Visible)
                {
                    ObjectPainter.DrawObject(e.Cache, info.ElementPainter, info.ElementInfo);
                }
            }
            e.Handled = true;
        }

        void ColumnsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = !DoOnUserTryingToChangeSourceData();
        }

        private bool DoOnUserTryingToChangeSourceData()
        {
            bool toContinueCanceling = true;
            if (OnUserTryingToChangeSourceData != null)
            {
                // With several subscribers, only the last handler's return value counts, as usual
                // for a multicast delegate.
                toContinueCanceling = OnUserTryingToChangeSourceData();
            }
            return toContinueCanceling;
        }

        private void DoOnSourceDataChanged()
        {
            OnSourceDataChanged?.Invoke();
        }
        #endregion

        private void estimateSimpleButton_Click(object sender, EventArgs e)
        {
            EstimateExecutionTime();
        }

        private void EstimateExecutionTime()
        {
            var time = GetApproximateMatchTime();

            var message = string.Empty;

            // Under one minute gives a fixed text; otherwise the hours, minutes and seconds
            // components of the estimate are shown.
            if (time.TotalSeconds < 60)
            {
                message = "Matching process will take less than 1 minute.";
            }
            else
            {
                message = string.Format("Matching process will take about: {0} hours, {1} minutes, {2} seconds", time.Hours, time.Minutes, time.Seconds);
            }

            MessageBox.Show(message, "Estimated Match Time", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private TimeSpan GetApproximateMatchTime()
        {
            int recordCount = 0;
            int matchdefinitionsCount = 0;
            if (_projectInfo != null)
            {
                for (int ithDataSource = 0; ithDataSource < _projectInfo.DataSourceCount; ithDataSource++)
                {
                    // Input rows of all data sources are summed, and a missing input table counts
                    // as 0.
                    recordCount += _projectInfo[ithDataSource].InputTable?.RecordCount ?? 0;
                }
                matchdefinitionsCount = _projectInfo.MatchDefinitionBuilder.MultipleMatchDefinitionsManager.Count;
            }

            // Empirical fit of time against record count and definition count. With 100000 records
            // and 1 definition it gives 3e-8 * 7.6e8 ≈ 22.8, times 17.821, times 0.107, about 43.5
            // seconds. With no definitions the result is negative, which falls in the
            // under-a-minute branch.
            double recordCountFactor = 3e-8 * Math.Pow(recordCount, 1.7763);
            double definitionsFactor = 36.821 * matchdefinitionsCount - 19;

            double predictedSeconds = 0.107 * recordCountFactor * definitionsFactor;

            return TimeSpan.FromSeconds(predictedSeconds);
        }

        private void MatchDefinitionBuilderControl_Load(object sender, EventArgs e)
        {

        }

        private void RebuilMatchingDataSourcePairsVisualizator()
        {
            _projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.Rebuild();
        }

        /// <summary>
        /// Runs the checks needed before matching, collects every problem into one message, shows
        /// it if any check fails, and returns true when matching can proceed.
        /// </summary>
        private bool EnsureIfMatchIsPossible()
        {
            StringBuilder messageText = new StringBuilder();
            bool didntSelectAnyDataSources = _projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs.Count <= 0;
            bool corruptedMatchCriteria = false;
            bool doesntHaveAnyOutputColumns = true;
            bool emptyMatchCriteria = false;
            bool invalidCrossColumnDefinition = false;
            bool tempFolderIsAbsent = false;

            //Searching for corrupted definitions step by step
            //In step 2 we just fill context dictionaries, which are used in subsequent checks

            List<string> tableNames = new List<string>();
            int tableCount = _projectInfo.MatchDefinitionBuilder.AvailableFields.TableCount;


            //A dictionary linking the definition index to a dictionary linking cross column group IDs to 
            //the criterion groups that share those cross column group IDs.
            List<Dictionary<int, HashSet<int>>> CrossColIDToCritGrpsOfEachDefn = new List<Dictionary<int, HashSet<int>>>();

            //A dictionary linking the definition index to a dictionary linking cross column group IDs to 
            //the number of criteria they are assigned to.
            List<Dictionary<int, int>> crossColIDToNumCritsOfEachDefn = new List<Dictionary<int, int>>();

            // Table names are gathered once and used by the per-definition checks below.
            for (int i = 0; i < tableCount; i++)
            {
                tableNames.Add(_projectInfo.MatchDefinitionBuilder.AvailableFields.GetTableName(i));
            }
            MultipleMatchDefinitionsManager mcLists = _projectInfo.MatchDefinitionBuilder.MultipleMatchDefinitionsManager;
            for (int i = 0; i < mcLists.Count; i++)
            {

                //Initialize new dictionaries for this definition
                Dictionary<int, HashSet<int>> CrossColIDToCritGrps = new Dictionary<int, HashSet<int>>();
                CrossColIDToCritGrpsOfEachDefn.Add(CrossColIDToCritGrps);
                Dictionary<int, int> crossColIDToNumCrits = new Dictionary<int, int>();
                crossColIDToNumCritsOfEachDefn.Add(crossColIDToNumCrits);

                int matchCritCount = mcLists[i].Count;
                MatchDefinitionVisualizator activeMatchDefinitionVisualizator = _projectInfo.MatchDefinitionBuilder.GetDefinitionVisualizator(i);
                for (int columnIndex = 0; columnIndex < tableCount; columnIndex++)
                {
                    // A definition counts as corrupted when any table's mapped field count differs
                    // from its number of criteria.
                    if (activeMatchDefinitionVisualizator.GetMappedFieldNames(tableNames[columnIndex]).Count != matchCritCount)
                    {
                        corruptedMatchCriteria = true;
                    }
                }
                List<MatchCriteria> _matchCrietriaList = activeMatchDefinitionVisualizator.MatchCriteriaList.InternalMatchCriteriaList;
                for (int mcIdx = 0; mcIdx < _matchCrietriaList.Count; mcIdx++)
                {
                    bool isNotEmpty = false;
                    bool lineContainNonEmptyColumn = false;
                    MatchCriteria matchCriteria = _matchCrietriaList[mcIdx];

                    //We load data for cross column criteria in this loop
                    int groupId = matchCriteria.GroupId;
                    var crossColumnGroupId = matchCriteria.CrossColumnGroupId;
                    // Only cross-column IDs above 0 are tracked. For each one, the groups using it
                    // (only GroupId above 0) and the number of criteria using it are recorded.
                    if (crossColumnGroupId > 0)
                    {

                        if (!CrossColIDToCritGrps.ContainsKey(crossColumnGroupId))
                        {
                            CrossColIDToCritGrps.Add(crossColumnGroupId, new HashSet<int>());
                        }
                        //We don't include 'invalid group ids' in this set
                        if (matchCriteria.GroupId > 0)
                        {
                            CrossColIDToCritGrps[crossColumnGroupId].Add(groupId);
                        }
                        if (!crossColIDToNumCrits.ContainsKey(crossColumnGroupId))
                        {
                            crossColIDToNumCrits.Add(crossColumnGroupId, 1);
                        }
                        else
                        {
                            crossColIDToNumCrits[crossColumnGroupId]++;
                        }
                    }

                    for (int tableIndex = 0; tableIndex < tableCount; tableIndex++)
                    {
                        var mappedFieldName = matchCriteria.GetMappedFieldName(tableNames[tableIndex], out isNotEmpty);
                        lineContainNonEmptyColumn = lineContainNonEmptyColumn || (isNotEmpty && !string.IsNullOrEmpty(mappedFieldName));
                    }
                    // A criterion whose tables all lack a non-empty mapped field marks the set-up
                    // as empty.
                    if (!lineContainNonEmptyColumn)
                    {
                        emptyMatchCriteria = true;
                    }
                }
            }
            var accumVar = _projectInfo.MatchDefinitionBuilder.AvailableFields.MappedFieldsRowList;
            for (int i = 0; i < accumVar.Count; i++)
            {
                // At least one included row with a mapped field is needed for output columns.
                if (accumVar[i].Include && accumVar[i].FirstNotEmptyFieldMapInfo != null)
                {
                    doesntHaveAnyOutputColumns = false;
                    break;
                }
            }

            //Searching for invalid definitions with respect to
            //crossColumnGroupIds
            for (int i = 0; i < mcLists.Count; i++)
            {
                var Dict = CrossColIDToCritGrpsOfEachDefn[i];
                var Dict2 = crossColIDToNumCritsOfEachDefn[i];

                List<int> _crossColIdsWithCritGrpsGtOne = new List<int>();
                List<int> _crossColIdsWithNumCritsLtTwo = new List<int>();

                // Two rules per definition: an ID used by criteria in two groups is an error, and
                // so is an ID used by fewer than two criteria. ID 4 used in groups 1 and 2 fails
                // the first, and ID 5 on a single criterion fails the second.
                foreach (var crossColId in Dict.Keys)
                {
                    //Actually detect the issues

                    if (Dict[crossColId].Count > 1)
                    {
                        //One of the cross column group ids is used in two different groups. Each cross column group id
                        // should only be used in one group
                        _crossColIdsWithCritGrpsGtOne.Add(crossColId);
                    }
                    if (Dict2[crossColId] < 2)
                    {
                        _crossColIdsWithNumCritsLtTwo.Add(crossColId);
                    }
                }
                if (_crossColIdsWithCritGrpsGtOne.Count > 0)
                {
                    invalidCrossColumnDefinition = true;
                    messageText.Append(string.Format("Some Cross Column IDs in definition {0} are shared between different groups: ", i + 1));
                    foreach (var idx in _crossColIdsWithCritGrpsGtOne)
                    {
                        messageText.Append(string.Format("{0}, ", idx));
                    }
                    //Cut off the ', ' at the end of the last number. We want the nice formatting.
                    messageText.Remove(messageText.Length - 2, 2);
                    messageText.Append("." + System.Environment.NewLine);

                    messageText.AppendLine("Make sure you don't have same cross column IDs in different groups.");
                    messageText.AppendLine();
                }
                if (_crossColIdsWithNumCritsLtTwo.Count > 0)
                {
                    invalidCrossColumnDefinition = true;
                    messageText.Append(string.Format("Some Cross Column IDs in definition {0} are assigned only once: ", i + 1));
                    foreach (var idx in _crossColIdsWithNumCritsLtTwo)
                    {
                        messageText.Append(string.Format("{0}, ", idx));
                    }
                    //Cut off the ', ' at the end of the last number. We want the nice formatting.
                    messageText.Remove(messageText.Length - 2, 2);
                    messageText.Append("." + System.Environment.NewLine);

                    messageText.AppendLine("Make sure you don't have cross column IDs assigned to a single match criterion.");
                    messageText.AppendLine();
                }
            }

            //Compose common warnings
            if (didntSelectAnyDataSources)
            {
                messageText.AppendLine(Resources.PreMatchingErrors_NoDataSourceSelected);
            }
            if (corruptedMatchCriteria)
            {
                messageText.AppendFormat(Resources.PreMatchingErrors_CorruptedCriteria, Environment.NewLine);
            }
            if (doesntHaveAnyOutputColumns)
            {
                messageText.AppendLine(Resources.PreMatchingErrors_NoSelectedOutputColumns);
            }
            if (emptyMatchCriteria)
            {
                messageText.AppendLine(Resources.PreMatchingErrors_EmptyMatchCriteria);
            }
            bool matchingIsImpossible = didntSelectAnyDataSources || corruptedMatchCriteria || doesntHaveAnyOutputColumns || emptyMatchCriteria || invalidCrossColumnDefinition || tempFolderIsAbsent;
            // The temp folder is created if missing, and a failure to create it also blocks
            // matching.
            if (!IOHelper.CreateDirectoryIfNotExist(ApplicationSettings.TempDataPath))
            {
                matchingIsImpossible = true;
                messageText.Append(Resources.TempFolderIsAbsent);
            }
            if (matchingIsImpossible)
            {
                string messageTxtString = messageText.ToString();
                Log.Info("Match is impossible. Cause: " + messageTxtString + ".");
                XtraMessageBox.Show(messageText.ToString(), Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return !matchingIsImpossible;
        }

        private bool MatchResultsAreEmptyBeforehand()
        {
            bool areMatchResultsEmptyBeforehand = false;
            // The emptiness check runs while a wait form is shown, and the form is disposed once
            // it finishes.
            using (var customWaitForm = new CustomWaitForm(ParentForm, null, "Checking Input Data...", 500))
            {
                areMatchResultsEmptyBeforehand = new DefinitionBuilderChecker(_projectInfo.MatchDefinitionBuilder).MatchResultsAreEmptyBeforehand();
            }
            if (areMatchResultsEmptyBeforehand)
            {
                Log.Info("Match is not possible. One or more columns from match criteria are entirely empty.");
                // The last argument enables the HTML-style tags in the message text.
                XtraMessageBox.Show("One or more columns from match criteria are entirely empty." + Environment.NewLine + "Matching results will be empty." + Environment.NewLine + Environment.NewLine + "Please contact your Account Representative or via <color=\"blue\"><b>sales@vendor.example</b></color> for more information", Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning, DevExpress.Utils.DefaultBoolean.True);
            }
            return areMatchResultsEmptyBeforehand;
        }

        public async void Activate()
        {
            // The guard stays closed while the transform runs and is reopened in the finally block
            // whatever the outcome.
            DisableMatchButton();
            try
            {
                if (await OnTransform?.Invoke() != ProcessExecutionResult.Cancelled)
                {

                    // A hash is taken before the rebuild and the refresh so it can be compared
                    // afterwards.
                    var initialHash = _projectInfo.MatchDefinitionBuilder.GetPortableHashCode(null, true);
                    var initiallyIsSaved = _projectInfo.IsSaved;

                    RebuilMatchingDataSourcePairsVisualizator();

                    RefreshGrids();

                    // If the project was saved and the hash did not change, IsSaved is set back to
                    // true, so a refresh alone does not leave the project marked unsaved.
                    if (initiallyIsSaved)
                    {
                        var currentInitialHash = _projectInfo.MatchDefinitionBuilder.GetPortableHashCode(null, true);
                        if (initialHash == currentInitialHash)
                        {
                            _projectInfo.IsSaved = true;
                        }
                    }
                }
                else
                {
                    // A cancelled transform resets the project's transformed table.
                    _projectInfo.ResetTransformedTable();
                }
            }
            finally
            {
                EnableMatchingButton();
            }
        }

        #region Matching methods
        public void DisableMatchButton()
        {
            // Only the flag changes; the button stays enabled and matchSimpleButton_Click checks
            // the flag.
            _matchProtector = false;
        }

        public void EnableMatchingButton()
        {
            _matchProtector = true;
        }

        private void reportCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            Log.Info($"\"{nameof(reportCheckEdit)}\" state changed to \"{reportCheckEdit.CheckState}\".");
            _projectInfo.MatchDefinitionBuilder.AutogenerateReport = reportCheckEdit.Checked;
        }

        private void matchSimpleButton_Click(object sender, EventArgs e)
        {
            LogHelper.Click(Log, nameof(startMatchingBtn));
            // A click while a run or transform holds the guard is ignored.
            if (!_matchProtector)
            {
                return;
            }

            // The guard stays closed after OnDoMatch is raised; the finally block of DoMatch, or
            // an early return below, reopens it.
            DisableMatchButton();

            if (EnsureIfMatchIsPossible())
            {
                if (MatchResultsAreEmptyBeforehand())
                {
                    EnableMatchingButton();
                    return;
                }
                //This assignment is needed to persist settings
                _projectInfo.SaveInfoForPredictions(_projectInfo);
                // The spin value is written again just before the run, so the run uses what the
                // editor shows.
                _projectInfo.MatchDefinitionBuilder.MaxMatchesPerGroup = Convert.ToInt32(maxMatchesPerGroupSpinEdit.Value);

                OnDoMatch?.Invoke();
            }
            else
            {
                EnableMatchingButton();
            }
        }

        private void MatchEngine_PairCountLimitExceeded(object sender, PairCountLimitExceededEventArgs e)
        {
            string doMatchCanceled = "Results will not be shown because matches with highest scores can be missed.";
            string doMatchCanceledInstructions = "Please contact your Account Representative or via <color=\"blue\"><b>sales@vendor.example</b></color> for more information";
            string doMatchMessagePrefatory = "Maximum limit of matching pairs exceeded.";
            // Reports the engine's total record count next to the fixed maximum, with formatting
            // tags enabled.
            XtraMessageBox.Show($"{doMatchMessagePrefatory}{Environment.NewLine}{Environment.NewLine}Total record count: {e.TotalRecordCount}{Environment.NewLine}Maximum record count: {2146435071}{Environment.NewLine}{Environment.NewLine}{doMatchCanceled}{Environment.NewLine}{Environment.NewLine}{doMatchCanceledInstructions}", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, DevExpress.Utils.DefaultBoolean.True);
        }
        #endregion
    }
}
