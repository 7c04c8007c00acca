/*
 * Shows one tab for each data source of a project, with a grid of column transformations above a
 * preview of the transformed data. AssignProject releases the previous project through Clear and
 * then attaches each source in order: it subscribes to the source's events, builds the tab
 * controls and registers its grids in dictionaries keyed by DataSourceInfo, then binds the column
 * grid and rebuilds the preview through OnDiagramChanged. Edits in the column grid, the type popup
 * and the editor dialogs write into the ColumnTransformationList kept in the grid view's Tag, then
 * call OnDiagramChanged, which recreates the source's diagram and rebinds the preview. Tab
 * position and project index are treated as the same number throughout. Profiling results arrive
 * through DMController.ProfileCreated for full runs and through a background short profiling of
 * the first rows, which can predict transformation types. Clear undoes the subscriptions and
 * disposes profiler wrappers and head tables.
 */
namespace gardelio.Data.DataTransformation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraSplashScreen;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraTab;
    using DevExpress.XtraBars.Controls;

    using log4net;

    using VelviNex.Api.Backups;

    using gardelio.ApplicationSettingsGui;
    using gardelio.Matching.Project;
    using gardelio.AddressVerification;
    using gardelio.AddressVerificationGUI;
    using gardelio.DataProfile;
    using gardelio.DataTransformationGUI;
    using gardelio.DataTransformationGUI.ProperCase;
    using gardelio.Export;
    using gardelio.Globalization;
    using gardelio.GlobalizationGUI;
    using gardelio.GridModified;
    using gardelio.IO;
    using gardelio.Licensing;
    using gardelio.Properties;
    using gardelio.Profiler.WPF_Controls;
    using gardelio.WaitForms;
    using gardelio.XtraGridHelper;

    using BarDockControl = DevExpress.XtraBars.BarDockControl;

    using VelviNex.Transformation;
    using VelviNex.Transformation.ProperCase;

    using gardelio.Data;

    /// <summary>
    /// Transformation manager visualization control.
    /// </summary>
    public partial class TransformationControl : DevExpress.XtraEditors.XtraUserControl, IActivatable
    {
        /// <summary>
        /// Assigned as the Name of every column grid in AddDataSourceControls.
        /// FindGridControlOnTabPage compares the requested name with this value: a match searches
        /// Panel1 of the split container, and any other name searches Panel2.
        /// </summary>
        private const string СolumnsGridControlName = "columnsGridControl";

        /// <summary>
        /// Passed only to the obsolete lookups. Because it differs from the column grid name,
        /// FindGridControlOnTabPage searches Panel2 of the tab's split container when given this
        /// name.
        /// </summary>
        private const string TransformedDataGridControlName = "transformedDataGridControl";

        /// <summary>
        /// Must stay identical to the second caption passed to SetColumnAsTwoButtonsWithImages.
        /// regExButtonEdit_OnButtonClick uses a case-insensitive match on this caption to choose
        /// between editing the output format and editing the expression itself.
        /// </summary>
        private const string EditOutputButtonCaption = "Edit Output";

        /// <summary>
        /// Absolute column positions in the columns grid, which takes its columns from the
        /// ColumnTransformationList. The handlers also compare against the literal positions 3, 4,
        /// 5, 7 to 12, and 16 to 18. Reordering the list's columns changes which editor and which
        /// handler branch a column gets.
        /// </summary>
        private enum ColumnIndices
        {
            Input = 0,
            TransformationType = 1,
            ProperCaseSettings = 6,
            StringsToReplace = 13,
            RegexExpression = 19,
            WordSmith = 20,
            Notes = 21,
            RegExErrorMessage = 22
        }

        /// <summary>
        /// Called by DisableDmeControls before a long edit, such as a cell change or a column
        /// rebuild, together with the wait form.
        /// </summary>
        public ProgressUserControl.OnBeforeBeforeProgressDelegate BeforeBeforeProgress;

        /// <summary>
        /// Called by EnableDmeControls from finally blocks, so it still runs when the edit it
        /// brackets throws.
        /// </summary>
        public ProgressUserControl.OnAfterAfterProgressDelegate AfterAfterProgress;

        /// <summary>
        /// Raised when progress bar and control buttons become hidden.
        /// </summary>
        public Action ProgressStarting;

        /// <summary>
        /// Raised when progress bar and control buttons become visible.
        /// </summary>
        public Action ProgressFinished;
        /// <summary>
        /// Fires when user tries to make changes on Columns tab
        /// </summary>
        public event Func<bool> OnUserTryingToChangeSourceData;

        /// <summary>
        /// Records short-profiling decisions and failed transformations before export.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(TransformationControl));

        /// <summary>
        /// Numbers the unbound columns added by barButtonItem2_ItemClick. Because of the
        /// pre-increment the first one is "Custom Column 1", and Clear doesn't reset it.
        /// </summary>
        private int _currCustomColumnIndex;
        /// <summary>
        /// Stays null until AssignProject receives a project. Clear, UnbindGrids and the subscribe
        /// helpers check it, but most handlers dereference it directly.
        /// </summary>
        private ProjectInfo _projectInfo;

        /// <summary>
        /// Holds one column grid per attached source. AddDataSourceControls adds to it,
        /// DetachDataSource removes from it, and ProjectInfo_DataSourceReplaced moves the same
        /// control to the new key.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, GridControl> ColumnGrids;
        /// <summary>
        /// Holds one preview grid per source, as returned by CreatePreview. OnDiagramChanged looks
        /// a source up here by indexer, so every source it handles must already be registered.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, IProfileGrid> TransformedDataGrids;

        /// <summary>
        /// Holds wrappers from completed full profiling runs. They are disposed when their source
        /// is detached or replaced, when Clear runs, and when the source's input table starts
        /// changing.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, DataProfilerWrapper> ProfilerWrappers;
        /// <summary>
        /// Holds the short-profiling wrapper of a source from its start in BindProfilerTypes until
        /// OnShortProfilingCompleted, DetachDataSource or Clear disposes it.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, DataProfilerWrapper> _keepForCleansing;
        /// <summary>
        /// Holds the temporary head tables that short profiling reads. Each is disposed by the same
        /// three paths as the matching wrapper.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, OnDriveTable> _heads;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationControl"/> class.
        /// </summary>
        public TransformationControl()
        {
            // Must run first, because the tooltip controller below is created in the components
            // container that the designer makes.
            InitializeComponent();

            // The designer declares this field without creating it. It is built here inside the
            // designer's container, which the designer's Dispose disposes, and
            // AddDataSourceControls hands it to each column grid.
            toolTipController = new ToolTipController(components);
            // Supplies the profiled-type description when the mouse rests over the type glyph in
            // the Input column.
            toolTipController.GetActiveObjectInfo += toolTipController_GetActiveObjectInfo;

            // All dictionaries exist before any source is attached, and Clear empties only some of
            // them. The keys are DataSourceInfo objects, so a replaced source must be re-keyed.
            ColumnGrids = new Dictionary<DataSourceInfo, GridControl>();
            TransformedDataGrids = new Dictionary<DataSourceInfo, IProfileGrid>();
            ProfilerWrappers = new Dictionary<DataSourceInfo, DataProfilerWrapper>();
            _keepForCleansing = new Dictionary<DataSourceInfo, DataProfilerWrapper>();
            _heads = new Dictionary<DataSourceInfo, OnDriveTable>();

            // Only an initial state: SetButtonsEnabledState in Activate also requires at least one
            // data source.
            exportBarButtonItem.Enabled = Registration.Registered;
        }

        /// <summary>
        /// Current selected datasource
        /// </summary>
        private DataSourceInfo ActiveDataSource
        {
            // Reads the DataSourceInfo placed in the selected tab's Tag by AddDataSourceControls,
            // or by the replace handlers. Callers expect a tab to be selected.
            get { return mainTabControl.SelectedTabPage.Tag as DataSourceInfo; }
        }
        /// <summary>
        /// Initializes all grids and controls on the View
        /// </summary>
        /// <param name="projectInfo"></param>
        public void AssignProject(ProjectInfo projectInfo)
        {
            // Clear works on the old _projectInfo, so it has to run before the field is
            // overwritten. Otherwise the previous project's subscriptions, tabs and profilers
            // would be left behind.
            Clear();

            _projectInfo = projectInfo;

            // A null project leaves the control with no tabs and no subscriptions. A later
            // AssignProject then has nothing to clear.
            if (projectInfo == null)
            {
                return;
            }

            // Attaching in index order creates tabs in the same order as the project, which
            // OnDiagramChanged, DetachDataSource and DataSourceInfo_AliasChanged rely on.
            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                AttachDataSource(_projectInfo[i]);
            }

            // Project add, remove and replace events, and controller profiling events, are handled
            // only after the existing sources are attached. Clear removes them before the next
            // project is assigned, so they are never added twice.
            SubscribeToProjectEvents();
            SubscribeToControllerEvents();
        }

        /// <summary>
        /// The order matters. AddDataSourceControls registers the grids that InitializeGrids then
        /// looks up. The false argument makes OnDiagramChanged build the diagram from loaded data.
        /// </summary>
        private void AttachDataSource(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null) return;

            SubscribeToDataSourceEvents(dataSourceInfo);
            AddDataSourceControls(dataSourceInfo);
            InitializeGrids(dataSourceInfo, false);
        }

        /// <summary>
        /// Reverses AttachDataSource. Both grids are unbound before their entries are dropped, and
        /// each wrapper and head table is disposed. The tab is removed by position, which assumes
        /// tab order still matches project order.
        /// </summary>
        private void DetachDataSource(DataSourceInfo dataSourceInfo, int dataSourceIndex)
        {
            UnsubscribeFromDataSourceEvents(dataSourceInfo);

            if (ColumnGrids.ContainsKey(dataSourceInfo))
            {
                ColumnGrids[dataSourceInfo].DataSource = null;
                ColumnGrids.Remove(dataSourceInfo);
            }

            if (TransformedDataGrids.ContainsKey(dataSourceInfo))
            {
                TransformedDataGrids[dataSourceInfo].DataSource = null;
                TransformedDataGrids.Remove(dataSourceInfo);
            }

            if (ProfilerWrappers.ContainsKey(dataSourceInfo))
            {
                ProfilerWrappers[dataSourceInfo].Dispose();
                ProfilerWrappers.Remove(dataSourceInfo);
            }

            if (_keepForCleansing.ContainsKey(dataSourceInfo))
            {
                _keepForCleansing[dataSourceInfo].Dispose();
                _keepForCleansing.Remove(dataSourceInfo);
            }

            if (_heads.ContainsKey(dataSourceInfo))
            {
                _heads[dataSourceInfo].Dispose();
                _heads.Remove(dataSourceInfo);
            }

            // Protects only against an empty tab collection: the index itself is not
            // range-checked.
            if (mainTabControl.TabPages.Count > 0)
            {
                mainTabControl.TabPages.RemoveAt(dataSourceIndex);
            }
        }

        /// <summary>
        /// The address-verification handlers are added only when that feature is enabled and the
        /// project has settings. UnsubscribeFromProjectEvents tests the same condition to remove
        /// them.
        /// </summary>
        private void SubscribeToProjectEvents()
        {
            if (_projectInfo == null) return;

            _projectInfo.DataSourceAdded += ProjectInfo_DataSourceAdded;
            _projectInfo.DataSourceRemoved += ProjectInfo_DataSourceRemoved;
            _projectInfo.DataSourceReplaced += ProjectInfo_DataSourceReplaced;

            if (Registration.UseAdressVerification && _projectInfo.AddressVerificationSettings != null)
            {
                _projectInfo.AddressVerificationSettings.OutputSettingsChanged += AddressVerificationSettings_OutputSettingsChanged;
                _projectInfo.AddressVerificationSettings.OutputSettingsChanging += AddressVerificationSettings_OutputSettingsChanging;
            }
        }

        private void UnsubscribeFromProjectEvents()
        {
            if (_projectInfo == null) return;

            _projectInfo.DataSourceAdded -= ProjectInfo_DataSourceAdded;
            _projectInfo.DataSourceRemoved -= ProjectInfo_DataSourceRemoved;
            _projectInfo.DataSourceReplaced -= ProjectInfo_DataSourceReplaced;

            if (Registration.UseAdressVerification && _projectInfo.AddressVerificationSettings != null)
            {
                _projectInfo.AddressVerificationSettings.OutputSettingsChanged -= AddressVerificationSettings_OutputSettingsChanged;
                _projectInfo.AddressVerificationSettings.OutputSettingsChanging -= AddressVerificationSettings_OutputSettingsChanging;
            }
        }

        /// <summary>
        /// Attaches the same four handlers that UnsubscribeFromDataSourceEvents removes. Adding one
        /// here means removing it there too.
        /// </summary>
        private void SubscribeToDataSourceEvents(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null) return;

            dataSourceInfo.DoOnInputTableChanging += DataSourceInfo_OnInputTableChanging;
            dataSourceInfo.DoOnInputTableChanged += DataSourceInfo_OnInputTableChanged;
            dataSourceInfo.OnError += DataSourceInfo_OnError;
            dataSourceInfo.AliasChanged += DataSourceInfo_AliasChanged;
        }

        private void UnsubscribeFromDataSourceEvents(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null) return;

            dataSourceInfo.DoOnInputTableChanging -= DataSourceInfo_OnInputTableChanging;
            dataSourceInfo.DoOnInputTableChanged -= DataSourceInfo_OnInputTableChanged;
            dataSourceInfo.OnError -= DataSourceInfo_OnError;
            dataSourceInfo.AliasChanged -= DataSourceInfo_AliasChanged;
        }

        /// <summary>
        /// One handler on the controller's ProfileCreated event. Clear removes it before the next
        /// AssignProject adds it again.
        /// </summary>
        private void SubscribeToControllerEvents()
        {
            DMController.ProfileCreated += DMController_ProfileCreated;
        }

        private void UnsubscribeFromControllerEvents()
        {
            DMController.ProfileCreated -= DMController_ProfileCreated;
        }

        /// <summary>
        /// A source added to the project later goes through the same attach path as the initial
        /// ones, which creates its tab and selects it.
        /// </summary>
        private void ProjectInfo_DataSourceAdded(object sender, DataSourceAddedEventArgs e)
        {
            AttachDataSource(e.DataSourceInfo);
        }

        /// <summary>
        /// The event supplies the source's former index, which is used to remove the tab at the
        /// same position.
        /// </summary>
        private void ProjectInfo_DataSourceRemoved(object sender, DataSourceRemovedEventArgs e)
        {
            DetachDataSource(e.DataSourceInfo, e.DataSourceIndex);
        }

        /// <summary>
        /// Looks up the tab whose Name equals the old source's Name. If no tab matches, nothing is
        /// updated: not the grids, not the subscriptions, not the profiler.
        /// </summary>
        private void ProjectInfo_DataSourceReplaced(object sender, DataSourceReplacedEventArgs e)
        {
            var tabPage = mainTabControl.TabPages.FirstOrDefault(tp => tp.Name.Equals(e.OldDataSourceInfo.Name));
            if (tabPage == null)
                return;

            var dsi = e.NewDataSourceInfo;
            if (dsi != null)
            {
                // Uses the same naming rule as AddDataSourceControls: the alias, or the input
                // table name when there is no alias.
                tabPage.Name = !string.IsNullOrEmpty(dsi.Alias) ? dsi.Alias : dsi.InputTable.Name;
            }
            else
            {
                tabPage.Name = e.NewDataSourceInfo.Name;
            }

            // Merge blocks the user set up on the old source carry over to the new one before the
            // grids are re-keyed.
            e.NewDataSourceInfo.MergeBlocksStorage.Copy(e.OldDataSourceInfo.MergeBlocksStorage);

            tabPage.Text = tabPage.Name;
            tabPage.Tag = e.NewDataSourceInfo;

            UnsubscribeFromDataSourceEvents(e.OldDataSourceInfo);
            SubscribeToDataSourceEvents(e.NewDataSourceInfo);

            // The existing column grid control is reused and only moved to the new key. The
            // indexer throws if the old source was never registered.
            GridControl grid = ColumnGrids[e.OldDataSourceInfo];
            ColumnGrids.Remove(e.OldDataSourceInfo);
            ColumnGrids.Add(e.NewDataSourceInfo, grid);

            // The preview is cleared and kept. InitializeGrids below rebinds it through
            // OnDiagramChanged.
            var transformedDataGrid = TransformedDataGrids[e.OldDataSourceInfo];
            transformedDataGrid.Clear();
            TransformedDataGrids.Remove(e.OldDataSourceInfo);
            TransformedDataGrids.Add(e.NewDataSourceInfo, transformedDataGrid);

            // The old source's full profiling is dropped. New results for the replacement arrive
            // through DMController_ProfileCreated.
            if (ProfilerWrappers.ContainsKey(e.OldDataSourceInfo))
            {
                ProfilerWrappers[e.OldDataSourceInfo].Dispose();
                ProfilerWrappers.Remove(e.OldDataSourceInfo);
            }

            ///We need to copy all changes on the left grid to the datasource
            ///Sometimes Rebuild it's not enough for it
            e.NewDataSourceInfo.ColumnTransformationList.Copy(e.OldDataSourceInfo.ColumnTransformationList);
            // The prediction flag carries over. InitializeGrids is then called with true, so the
            // diagram is rebuilt without the loaded data.
            e.NewDataSourceInfo.EnablePredictionsAboutTransformationTypes = e.OldDataSourceInfo.EnablePredictionsAboutTransformationTypes;
            InitializeGrids(e.NewDataSourceInfo, true);
            GetActiveColumnGridControl();
            GetActiveColumnGridView();
        }
        /// <summary>
        /// If user edits columns tab, and there are profiling predictions, we need to ask him, 
        /// if he wants to remove profiling and make own choice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressVerificationSettings_OutputSettingsChanging(object sender, SettingsChangingEventArgs e)
        {
            // Blocks the change when a subscriber to OnUserTryingToChangeSourceData answers false.
            // With no subscriber, e.Change is true.
            e.Change = DoOnUserTryingToChangeSourceData();
        }

        /// <summary>
        /// Rebuilds the diagram of every source that uses address verification, behind a wait
        /// cursor and a splash form. The finally block restores both even when a rebuild throws.
        /// Each rebuild selects its source's tab, so the last rebuilt source ends up selected.
        /// </summary>
        private void AddressVerificationSettings_OutputSettingsChanged(object sender, EventArgs e)
        {
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            SplashScreenManager.ShowForm(ParentForm, typeof(TransformationWaitForm), true, true, false);
            try
            {
                if (_projectInfo != null)
                {
                    for (int i = 0; i < _projectInfo.DataSourceCount; i++)
                    {
                        if (_projectInfo[i].IsAddressVerificationUsed())
                        {
                            OnDiagramChanged(false, i);
                        }
                    }
                }
            }
            finally
            {
                SplashScreenManager.CloseForm();
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Runs before the source's input table is swapped. The wrapper is disposed but stays in
        /// ProfilerWrappers, and DataSourceInfo_OnInputTableChanged later resets that same instance
        /// against the new table.
        /// </summary>
        private void DataSourceInfo_OnInputTableChanging(DataSourceInfoCore dataSourceInfoCore)
        {
            var dataSourceInfo = dataSourceInfoCore as DataSourceInfo;
            if (dataSourceInfo != null && ProfilerWrappers.ContainsKey(dataSourceInfo))
            {
                ProfilerWrappers[dataSourceInfo].Dispose();

                // Invoke runs the clear on the UI thread and waits for it, so the preview is empty
                // before the table change goes on.
                Invoke((MethodInvoker)delegate
                                          {
                                              TransformedDataGrids[dataSourceInfo].Clear();
                                          });
            }
        }

        /// <summary>
        /// Every source gets its diagram rebuilt. Only sources that have a full-profiling wrapper
        /// also get their profiler reset and the preview rebound to the new diagram's table on the
        /// UI thread.
        /// </summary>
        private void DataSourceInfo_OnInputTableChanged(DataSourceInfoCore dataSourceInfoCore)
        {
            OnDiagramChanged(false, dataSourceInfoCore);

            var dataSourceInfo = dataSourceInfoCore as DataSourceInfo;
            if (dataSourceInfo != null && ProfilerWrappers.ContainsKey(dataSourceInfo))
            {
                ProfilerWrappers[dataSourceInfo].ResetProfiler(dataSourceInfo.InputTable, dataSourceInfo.Name);

                Invoke((MethodInvoker)delegate
                {
                    TransformedDataGrids[dataSourceInfo].DataSource
                        = new VirtualListDynamic(dataSourceInfo.DiagramCreator.DiagramVariableTableHelper);
                });
            }
        }

        /// <summary>
        /// Whichever source raised the event, every tab is relabelled from the project source at
        /// the same index. Only Text changes: the tab Name used by the replace lookups keeps its
        /// old value.
        /// </summary>
        private void DataSourceInfo_AliasChanged(object sender, AliasChangedEventArgs e)
        {
            var tabs = mainTabControl.TabPages;

            for (int i = 0; i < tabs.Count; i++)
            {
                var aliasedName = _projectInfo[i].Alias;
                tabs[i].Text = aliasedName;
            }
        }
        ///OnError - ErrorHandler
        private void DataSourceInfo_OnError(string errorMsg)
        {
            // When called off the UI thread, BeginInvoke queues a call to this method and returns
            // without waiting. On the UI thread InvokeRequired is false, so the message replaces
            // the memo text. The next OnDiagramChanged clears it.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    DataSourceInfo_OnError(errorMsg);
                });
            }
            else
            {
                errorMemoEdit.Text = errorMsg;
            }
        }

        private void DMController_ProfileCreated(object sender, VelviNex.ProcessingEngine.EventArgs.DataSourceProfiledEventArgs e)
        {
            // Only runs whose task name is "Running profiling", ignoring case, are handled here.
            // The short profiling started by BindProfilerTypes reports through
            // OnShortProfilingCompleted instead.
            if (!e.TaskName.Equals("Running profiling", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            var dsi = e.DataSourceInfo;
            var dpw = e.DataProfilerWrapper;

            switch (e.TaskState)
            {
                case VelviNex.Engine.Tasks.TaskState.Complete:
                case VelviNex.Engine.Tasks.TaskState.CompleteWithWarning:
                    DataProfilerWrapper profilerWrapper;
                    // The first wrapper stored for a source is kept. A later run doesn't replace
                    // it in the dictionary, but its profiler is still shown in the preview below.
                    if (!ProfilerWrappers.TryGetValue(dsi, out profilerWrapper))
                    {
                        ProfilerWrappers[dsi] = dpw;
                    }

                    IProfileGrid grid;
                    // The preview is updated only for a source that has a grid in this control.
                    // The wrapper is stored either way.
                    if (TransformedDataGrids.TryGetValue(dsi, out grid))
                    {
                        InvokeAssignData(grid, dpw.Profiler, dsi);
                    }

                    break;
                // A run that failed shows its last error. Any other task state is ignored.
                case VelviNex.Engine.Tasks.TaskState.CompleteWithErrors:
                    XtraMessageBox.Show(e.DataProfilerWrapper.LastRunError);
                    break;
            }
        }

        /// <summary>
        /// Both branches do the same work: the profiler data is assigned to the grid and the
        /// source's diagram is rebuilt. Off the UI thread this is marshalled with Invoke, which
        /// waits until it is done.
        /// </summary>
        private void InvokeAssignData(IProfileGrid profileGrid, Profiler.Profiler profiler, DataSourceInfo dataSourceInfo)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    profileGrid.AssignData(profiler);
                    OnDiagramChanged(false, dataSourceInfo);
                });
            }
            else
            {
                profileGrid.AssignData(profiler);
                OnDiagramChanged(false, dataSourceInfo);
            }
        }

        #region Backward compatibility
        #region AssignProject
        /// <summary>
        /// Unlike AssignProject, this attaches the sources and the address-verification handlers
        /// but adds no project or controller handlers.
        /// </summary>
        [Obsolete]
        private void AddProjectDataSources()
        {
            if (_projectInfo == null)
            {
                return;
            }

            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                AttachDataSource(_projectInfo[i]);
            }

            if (Registration.UseAdressVerification)
            {
                _projectInfo.AddressVerificationSettings.OutputSettingsChanged += AddressVerificationSettings_OutputSettingsChanged;
                _projectInfo.AddressVerificationSettings.OutputSettingsChanging += AddressVerificationSettings_OutputSettingsChanging;
            }
        }
        #endregion

        #region AddDataSource
        /// <param name="dataSourceInfo"></param>
        [Obsolete]
        public void AddDataSource(DataSourceInfo dataSourceInfo)
        {
            // Adds three of the four source handlers (AliasChanged is left out), then initialises
            // the grids as a replacement, so the diagram is built without loaded data.
            dataSourceInfo.DoOnInputTableChanging += DataSourceInfo_OnInputTableChanging;
            dataSourceInfo.DoOnInputTableChanged += DataSourceInfo_OnInputTableChanged;
            AddDataSourceControls(dataSourceInfo);
            dataSourceInfo.OnError += DataSourceInfo_OnError;
            InitializeGrids(dataSourceInfo, true);
        }
        #endregion

        #region RemoveDataSource
        /// <param name="dataSourceIndex"></param>
        [Obsolete]
        public void RemoveDataSource(int dataSourceIndex)
        {
            // Works from the project index and drops the dictionary entries without unbinding the
            // grids or removing the source's handlers.
            var source = _projectInfo[dataSourceIndex];
            ColumnGrids.Remove(source);
            TransformedDataGrids.Remove(source);

            if (ProfilerWrappers.ContainsKey(source))
            {
                ProfilerWrappers[source].Dispose();
                ProfilerWrappers.Remove(source);
            }

            if (_keepForCleansing.ContainsKey(source))
            {
                _keepForCleansing[source].Dispose();
                _keepForCleansing.Remove(source);
            }

            if (_heads.ContainsKey(source))
            {
                _heads[source].Dispose();
                _heads.Remove(source);
            }

            if (mainTabControl.TabPages.Count > 0)
            {
                mainTabControl.TabPages.RemoveAt(dataSourceIndex);
            }
        }
        #endregion

        #region ReplaceDataSource
        /// <param name="oldSource"></param>
        /// <param name="newSource"></param>
        /// <param name="columnMapping"></param>
        [Obsolete]
        public void ReplaceDataSource(DataSourceInfoCore oldSource, DataSourceInfoCore newSource, Dictionary<string, string> columnMapping)
        {
            // Looks for the tab whose Name matches the old source's name. Only the first match is
            // processed, because of the break below.
            for (int i = 0; i < mainTabControl.TabPages.Count; i++)
            {
                if (mainTabControl.TabPages[i].Name.Equals(oldSource.Name))
                {
                    var tabPage = mainTabControl.TabPages[i];

                    var dsi = newSource as DataSourceInfo;
                    if (dsi != null)
                    {
                        tabPage.Name = !string.IsNullOrEmpty(dsi.Alias) ? dsi.Alias : dsi.InputTable.Name;
                    }
                    else
                    {
                        tabPage.Name = newSource.Name;
                    }

                    tabPage.Text = tabPage.Name;

                    // Handlers move from the old source to the new one for input-table changes and
                    // errors only.
                    oldSource.DoOnInputTableChanged -= DataSourceInfo_OnInputTableChanged;
                    newSource.DoOnInputTableChanged += DataSourceInfo_OnInputTableChanged;
                    
                    // Both lookups go through ActiveDataSource, so they return the grids of the
                    // selected tab, which may not be the tab being replaced.
                    var activeColumnsGridControl = GetActiveColumnGridControl();
                    var activeColumnsGridView = GetActiveColumnGridView();

                    oldSource.OnError -= DataSourceInfo_OnError;
                    newSource.OnError += DataSourceInfo_OnError;

                    var newColumnTransformationList = new ColumnTransformationList(Matching.ApplicationSettings.TempDataPath);
                    for (int j = 0; j < oldSource.ColumnTransformationList.Count; j++)
                    {
                        ColumnTransformation newColumn = oldSource.ColumnTransformationList[j];
                        if (columnMapping.ContainsKey(newColumn.FieldName)
                            && !string.IsNullOrEmpty(columnMapping[newColumn.FieldName]))
                        {
                            ColumnTransformation newTrans = newColumn.ShallowClone();
                            newTrans.FieldName = columnMapping[newColumn.FieldName];
                            newColumnTransformationList.Add(newTrans);
                        }
                    }

                    var newColumnTransformList = newSource.ColumnTransformationList;
                    // The new source receives a copy of the old transformation list. The grid is
                    // rebound to it, and the view's Tag now points to it, so the cell handlers
                    // read the new list.
                    newColumnTransformList.Copy(oldSource.ColumnTransformationList);
                    activeColumnsGridControl.DataSource = new VirtualListDynamic(newColumnTransformList);
                    activeColumnsGridView.Tag = newColumnTransformList;
                    tabPage.Tag = newSource;

                    // When both sources are DataSourceInfo, the prediction flag carries over.
                    // BindProfilerTypes is called with isReplacing so a rejected short profiling
                    // doesn't reset that flag to false.
                    var oldDataSourceInfo = oldSource as DataSourceInfo;
                    if (oldDataSourceInfo != null)
                    {
                        var newDataSourceInfo = newSource as DataSourceInfo;
                        if (newDataSourceInfo != null)
                        {
                            newDataSourceInfo.EnablePredictionsAboutTransformationTypes = oldDataSourceInfo.EnablePredictionsAboutTransformationTypes;
                            BindProfilerTypes(newDataSourceInfo, true);
                        }
                    }

                    // Calling the changed handler directly rebuilds the diagram and, where a
                    // wrapper exists, resets the profiler for the new source.
                    DataSourceInfo_OnInputTableChanged(newSource);

                    break;
                }
            }
        }
        #endregion
        #endregion

        #region Grids
        /// <summary>
        /// isDataSourceReplacement is inverted into useLoadedData. A fresh attach builds the
        /// diagram from loaded data, while a replacement rebuilds it.
        /// </summary>
        private void InitializeGrids(DataSourceInfo dataSourceInfo, bool isDataSourceReplacement)
        {
            InitializeColumnGrid(dataSourceInfo, isDataSourceReplacement);
            OnDiagramChanged(!isDataSourceReplacement, dataSourceInfo);
        }

        private void InitializeColumnGrid(DataSourceInfo dataSourceInfo, bool isDataSourceReplacement)
        {
            GridControl columnGridControl;
            // Returns without doing anything when the source has no registered grid, or when the
            // grid's main view is not a GridView.
            if (!ColumnGrids.TryGetValue(dataSourceInfo, out columnGridControl) || columnGridControl == null)
            {
                return;
            }

            var columnsGridView = columnGridControl.MainView as GridView;
            if (columnsGridView == null)
            {
                return;
            }

            var columnTransformationList = dataSourceInfo.ColumnTransformationList;
            if (columnTransformationList != null)
            {
                for (int i = 0; i < columnTransformationList.Count; i++)
                {
                    // Each transformation gets a handler that refreshes the grid when its "Note"
                    // property changes. That is why CellValueChanging skips the Notes column.
                    columnTransformationList[i].PropertyChanged += (o, e) =>
                    {
                        if (e.PropertyName.Equals("Note", StringComparison.CurrentCulture))
                        {
                            columnGridControl.RefreshDataSource();
                        }
                    };
                }
            }

            // Unbinding and clearing the columns before rebinding makes the grid generate its
            // columns again from the list. The absolute positions in ColumnIndices depend on that
            // generated order.
            columnGridControl.DataSource = null;
            columnsGridView.Columns.Clear();
            columnGridControl.DataSource = new VirtualListDynamic(columnTransformationList);
            // The handlers below read the list back from this Tag to map a row to its
            // ColumnTransformation.
            columnsGridView.Tag = dataSourceInfo.ColumnTransformationList;
            // PopulateFieldTypesCombo reaches the type column by index, so it has to run after the
            // rebinding above has created the columns.
            PopulateFieldTypesCombo(columnGridControl);
            LocalizeColumnsGridView(columnsGridView, columnTransformationList);

            // The Input column cannot be edited but gets a glyph button that opens the type popup.
            // CustomDrawCell and ShownEditor set the button's image to the row's profiled type.
            MiscRoutines.MakeSingleColumnReadOnly(columnsGridView, (int)ColumnIndices.Input);
            var nameFieldColName = dataSourceInfo.ColumnTransformationList.GetColumnName((int)ColumnIndices.Input);
            var nameFieldCol = columnsGridView.Columns.FirstOrDefault(c => c.FieldName.Equals(nameFieldColName));
            if (nameFieldCol != null)
            {
                var repoButtonEdit = new RepositoryItemButtonEdit();
                nameFieldCol.ColumnEdit = repoButtonEdit;
                repoButtonEdit.Buttons.Clear();
                repoButtonEdit.Buttons.Add(new EditorButton(ButtonPredefines.Glyph, "", 30, true, true, false, DevExpress.Utils.HorzAlignment.Center, null));
                repoButtonEdit.ButtonClick += buttonEdit_ButtonClick;
                nameFieldCol.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                nameFieldCol.Width = 200;
            }

            var notesFieldColName = dataSourceInfo.ColumnTransformationList.GetColumnName((int)ColumnIndices.Notes);
            var notesFieldCol = columnsGridView.Columns.FirstOrDefault(c => c.FieldName.Equals(notesFieldColName));
            if (notesFieldCol != null)
            {
                notesFieldCol.Width = 200;
            }

            // Removing a handler that isn't attached does nothing. Removing each one first means a
            // second call for the same view, on replacement, doesn't attach any handler twice.
            columnsGridView.CellValueChanging -= activeColumnsGridView_CellValueChanging;
            columnsGridView.CellValueChanged -= activeColumnsGridView_CellValueChanged;
            columnsGridView.CustomDrawCell -= activeColumnsGridView_CustomDrawCell;
            columnsGridView.ShownEditor -= activeColumnsGridView_ShownEditor;
            columnsGridView.ShowingEditor -= ColumnsGridView_ShowingEditor;
            columnsGridView.CellValueChanging += activeColumnsGridView_CellValueChanging;
            columnsGridView.CellValueChanged += activeColumnsGridView_CellValueChanged;
            columnsGridView.CustomDrawCell += activeColumnsGridView_CustomDrawCell;
            columnsGridView.ShownEditor += activeColumnsGridView_ShownEditor;
            columnsGridView.ShowingEditor += ColumnsGridView_ShowingEditor;
            columnsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            // Gives the view its own HTML image collection, which the proper-case markup built by
            // FormatProperCaseOptionsAsHtml draws its image from.
            columnsGridView.HtmlImages = new ImageCollection();
            columnsGridView.HtmlImages.AddImage(Resources.select);

            // The WordSmith, StringsToReplace and ProperCaseSettings cells become "Edit..."
            // buttons that open dialogs. Only ProperCaseSettings gets a display-text handler,
            // which renders its option string as colored markup.
            MiscRoutines.SetColumnAsButtonEditWithImage(
                columnsGridView,
                (int)ColumnIndices.WordSmith,
                "Edit...",
                wordSmithButtonEdit_OnButtonClick,
                Resources.edit1,
                (s, args) => { },
                false);

            // The regex cell gets two buttons, "Edit..." and EditOutputButtonCaption, both routed
            // to regExButtonEdit_OnButtonClick, which tells them apart by caption.
            MiscRoutines.SetColumnAsTwoButtonsWithImages(
                columnsGridView,
                (int)ColumnIndices.RegexExpression,
                "Edit...",
                EditOutputButtonCaption,
                regExButtonEdit_OnButtonClick,
                Resources.edit2,
                Resources.configure,
                (s, args) => { },
                true);

            MiscRoutines.SetColumnAsButtonEditWithImage(
                columnsGridView,
                (int)ColumnIndices.StringsToReplace,
                "Edit...",
                stringsReplaceButtonEdit_OnButtonClick,
                Resources.edit1,
                (s, args) => { },
                false);

            MiscRoutines.SetColumnAsButtonEditWithImage(
                columnsGridView,
                (int)ColumnIndices.ProperCaseSettings,
                "Edit...",
                properCaseButtonEdit_OnButtonClick,
                Resources.edit1,
                properCaseButtonEdit_CustomDisplayText,
                false);

            // The regex error message column is hidden here. Preview columns whose names start
            // with "Regex error" are colored by activeTransformedDataGridView_CustomDrawCell.
            MiscRoutines.UpdeteColumnVisibility(columnsGridView, (int)ColumnIndices.RegExErrorMessage, false);
        }

        [Obsolete]
        private void InitializeTransformedDataGrid(DataSourceInfo dataSourceInfo)
        {
            // Uses the obsolete lookup by control name on the selected tab, not the
            // TransformedDataGrids dictionary.
            GridView transformedDataGridView = GetActiveTransformedDataGridView();
            if (transformedDataGridView != null)
            {
                transformedDataGridView.Tag = dataSourceInfo;
                transformedDataGridView.CustomDrawCell += activeTransformedDataGridView_CustomDrawCell;
            }
        }

        [Obsolete]
        private void InitializeGrids(
            DataSourceInfo dataSourceInfo,
            GridControl columnsGridControl,
            GridView columnsGridView,
            GridView transformedDataGridView)
        {
            // Unlike InitializeColumnGrid, this doesn't clear the columns before rebinding and
            // adds the handlers without removing them first.
            if (columnsGridControl != null)
            {
                var columnTransformationList = dataSourceInfo.ColumnTransformationList;
                columnsGridControl.DataSource = new VirtualListDynamic(columnTransformationList);
                PopulateFieldTypesCombo(columnsGridControl);
                LocalizeColumnsGridView(columnsGridView, columnTransformationList);
            }

            if (columnsGridView != null)
            {
                MiscRoutines.MakeSingleColumnReadOnly(columnsGridView, (int)ColumnIndices.Input);
                var nameFieldName = dataSourceInfo.ColumnTransformationList.GetColumnName((int)ColumnIndices.Input);
                var nameFieldCol = columnsGridView.Columns.FirstOrDefault(c => c.FieldName.Equals(nameFieldName));
                if (nameFieldCol != null)
                {
                    var repoButtonEdit = new RepositoryItemButtonEdit();
                    nameFieldCol.ColumnEdit = repoButtonEdit;
                    repoButtonEdit.Buttons.Clear();
                    repoButtonEdit.Buttons.Add(new EditorButton(ButtonPredefines.Glyph, "", 30, true, true, false, DevExpress.Utils.HorzAlignment.Center, null));

                    repoButtonEdit.ButtonClick += buttonEdit_ButtonClick;
                    nameFieldCol.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                    nameFieldCol.Width = 200;
                }

                var nameNotes = dataSourceInfo.ColumnTransformationList.GetColumnName((int)ColumnIndices.Notes);
                var notesFieldCol = columnsGridView.Columns.FirstOrDefault(c => c.FieldName.Equals(nameNotes));
                if (notesFieldCol != null)
                {
                    notesFieldCol.Width = 200;
                }

                columnsGridView.CellValueChanging += activeColumnsGridView_CellValueChanging;
                columnsGridView.CellValueChanged += activeColumnsGridView_CellValueChanged;
                columnsGridView.CustomDrawCell += activeColumnsGridView_CustomDrawCell;
                columnsGridView.ShownEditor += activeColumnsGridView_ShownEditor;
                columnsGridView.ShowingEditor += ColumnsGridView_ShowingEditor;
                columnsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
                columnsGridView.HtmlImages = new ImageCollection();
                columnsGridView.HtmlImages.AddImage(Resources.select);

                columnsGridView.Tag = dataSourceInfo.ColumnTransformationList;

                MiscRoutines.SetColumnAsButtonEditWithImage(
                    columnsGridView,
                    (int)ColumnIndices.WordSmith,
                    "Edit...",
                    wordSmithButtonEdit_OnButtonClick,
                    Resources.edit1,
                    (s, args) => { },
                    false);

                MiscRoutines.SetColumnAsTwoButtonsWithImages(
                    columnsGridView,
                    (int)ColumnIndices.RegexExpression,
                    "Edit...",
                    EditOutputButtonCaption,
                    regExButtonEdit_OnButtonClick,
                    Resources.edit2,
                    Resources.configure,
                    (s, args) => { },
                    true);

                MiscRoutines.SetColumnAsButtonEditWithImage(
                    columnsGridView,
                    (int)ColumnIndices.StringsToReplace,
                    "Edit...",
                    stringsReplaceButtonEdit_OnButtonClick,
                    Resources.edit1,
                    (s, args) => { },
                    false);

                MiscRoutines.SetColumnAsButtonEditWithImage(
                    columnsGridView,
                    (int)ColumnIndices.ProperCaseSettings,
                    "Edit...",
                    properCaseButtonEdit_OnButtonClick,
                    Resources.edit1,
                    properCaseButtonEdit_CustomDisplayText,
                    false);

                MiscRoutines.UpdeteColumnVisibility(columnsGridView, (int)ColumnIndices.RegExErrorMessage, false);
            }

            if (transformedDataGridView != null)
            {
                transformedDataGridView.Tag = dataSourceInfo;
                transformedDataGridView.CustomDrawCell += activeTransformedDataGridView_CustomDrawCell;
            }

            // Rebuilds the selected tab's diagram from loaded data, whichever source was passed.
            OnDiagramChanged(true);

            if (Registration.UseAdressVerification && transformedDataGridView != null)
            {
                // Yields the absolute index of the column named after the address-verification
                // match key, or -1 when no such column exists. The column is then shown in a memo
                // editor.
                int matchKeyColumnIndex = transformedDataGridView.Columns
                    .OfType<GridColumn>()
                    .FirstOrDefault(c =>
                        c.FieldName.Equals(AddressVerificationSettings
                        .GetColumnName(CassOutputParts.MatchKey)))?.AbsoluteIndex ?? -1;
                if (matchKeyColumnIndex >= 0)
                {
                    MiscRoutines.SetColumnAsMemoEdit(transformedDataGridView, matchKeyColumnIndex);
                }
            }

            /// Bind profiler types 
            BindProfilerTypes(dataSourceInfo);
        }
        #endregion
        #region Profilers
        /// <summary>
        /// When the global setting is off, this returns without touching the prediction flag.
        /// Otherwise a source whose types are not yet determined and that needs short profiling is
        /// profiled in the background on a head of 50 rows, and predictions are enabled. Any other
        /// source has predictions disabled, unless it is replacing an earlier source.
        /// </summary>
        private void BindProfilerTypes(DataSourceInfo dataSourceInfo, bool isReplacing = false)
        {
            if (Settings.Default.UseShortProfilingAndPredicions == false)
            {
                Log.Info("Short profiling and Predictions are switched off");
                return;
            }

            var isShortPossibleForSource = dataSourceInfo.NeedShortProfiling;

            // Both operands are bool, so the non-short-circuit & gives the same result as &&; the
            // second operand is a local, so evaluating it has no side effect.
            if (!dataSourceInfo.ProfileTypesAreDetermined & isShortPossibleForSource)
            {
                Log.Info("Preparing to short profiling " + dataSourceInfo.Name + " ...");
                ///In DM's and now in DME we use different profilers too and keep them
                ///Now we create another profiler-wrapper to bind the types and will bind profiling results to Columns Transformation
                ///But this wrapper could be collected by garbage collecter
                var head = GetHead(dataSourceInfo.InputTable, 50);
                // The head table is marked to delete its files when closed. Storing it in _heads
                // lets the completion handler, DetachDataSource or Clear dispose it.
                head.ToDeleteFilesAfterClosing = true;
                _heads[dataSourceInfo] = head;

                var profileWrapper = new DataProfilerWrapper(
                    _projectInfo.ProjectName,
                    dataSourceInfo.Name,
                    head,
                    false,
                    _projectInfo.ProfilerPatternOptions,
                    _projectInfo.ProfilerDictionaryOptions,
                    false,
                    true);

                // RunProfiler runs inside Task.Run below, so this handler may run off the UI
                // thread. It marshals its grid refreshes with Invoke.
                profileWrapper.ProfilingFinished += OnShortProfilingCompleted;
                // Holding the wrapper here keeps it referenced until OnShortProfilingCompleted
                // disposes it, as the comment above explains.
                _keepForCleansing[dataSourceInfo] = profileWrapper;

                Log.Info($"Start short profiling {dataSourceInfo.Name} ...");

                // The task is not awaited. BindProfilerTypes returns at once, and the flag below
                // is set before profiling finishes.
                System.Threading.Tasks.Task.Run(() => profileWrapper.RunProfiler(false));

                dataSourceInfo.EnablePredictionsAboutTransformationTypes = true;
            }
            else
            {
                Log.Info("Short profiling was rejected "
                    + dataSourceInfo.Name
                    + ". "
                    + $"Some fields of source don't have transformation source: {isShortPossibleForSource}");

                // During a replacement, the flag already copied from the old source is kept
                // instead of being forced to false.
                if (!isReplacing)
                {
                    dataSourceInfo.EnablePredictionsAboutTransformationTypes = false;
                }
            }
        }
        /// <summary>
        /// Copies the first min(count, RecordCount) rows into a new table with the same structure,
        /// named from the source name, "_head_", the count and a GUID, so repeated calls never
        /// share a name. Example: a source with 3 records and count 50 gives a 3-row head. Only
        /// columns whose names exist in the destination are copied.
        /// </summary>
        private OnDriveTable GetHead(OnDriveTable source, int count = 20)
        {
            var destination = OnDriveTableHelper.CreateOnDriveTableWithSameStructure(
                source,
                $"{source.Name}_head_{count}_{Guid.NewGuid()}");

            var columnNames = destination.GetColumnNames();
            for (int i = 0; i < count && i < source.RecordCount; i++)
            {
                for (int j = 0; j < source.ColumnCount; j++)
                {
                    var columnName = source.GetColumnName(j);
                    if (columnNames.Contains(columnName))
                    {
                        destination.SetData(source.GetData(i, j), i, columnName);
                    }
                }
            }

            return destination;
        }

        private void OnShortProfilingCompleted(object sender, ProfilingFinishedEventArgs e)
        {
            // Finds the tab whose source name matches the finished run. If none matches, the
            // method returns early and the head and wrapper stay stored until DetachDataSource or
            // Clear.
            var tabPage = mainTabControl.TabPages.FirstOrDefault(tp =>
            {
                var tabDataSourceInfo = tp.Tag as DataSourceInfo;
                return tabDataSourceInfo != null && tabDataSourceInfo.Name.Equals(e.DataSourceName);
            });

            Log.Info("Got the event about finishing a short profiling");
            if (tabPage == null)
                return;

            var dataSourceInfo = (DataSourceInfo)tabPage.Tag;
            // RefreshProfiledTypes reports whether any types changed. Only then is the selected
            // tab's column view refreshed and predictions run. When predictions alter the
            // transformations, the diagram and preview are rebuilt.
            if (_projectInfo.RefreshProfiledTypes(dataSourceInfo, e.ProfilerResults, e.IsFullProfiling))
            {
                var columnView = GetActiveColumnGridView();
                Invoke(new Action(() => { columnView.RefreshData(); }));

                if (_projectInfo.MakePredictionsAboutTransformationTypes(dataSourceInfo))
                {
                    DiagramAfterProfilingChanged(dataSourceInfo);
                }
            }

            // Cleans up once the tab was found, whether or not the types changed.
            if (_heads.ContainsKey(dataSourceInfo))
            {
                _heads[dataSourceInfo].Dispose();
                _heads.Remove(dataSourceInfo);
            }

            if (_keepForCleansing.ContainsKey(dataSourceInfo))
            {
                _keepForCleansing[dataSourceInfo].Dispose();
                _keepForCleansing.Remove(dataSourceInfo);
            }
        }
        #endregion

        #region Grid event handles
        /// <summary>
        /// Acts only when exactly one data row is selected. The row handle is used directly as the
        /// list index, which relies on sorting, filtering and grouping being disabled in
        /// AddDataSourceControls. The popup opens just below the button, at (0, button height).
        /// </summary>
        private void buttonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var buttonEdit = (ButtonEdit)sender;
            var view = GetActiveColumnGridView();
            var rowHandles = view.GetSelectedRows();
            if (rowHandles.Length == 1)
            {
                var rowHandle = rowHandles[0];
                if (MiscRoutines.IsDataRowHandle(rowHandle))
                {
                    var colTrans = (ColumnTransformationList)view.Tag;
                    var transform = colTrans[rowHandle];
                    var mgr = MenuManagerHelper.FindMenuManager(this);
                    ((IDXDropDownControl)PopulateTypePopup(transform, view, rowHandle, ActiveDataSource)).Show(mgr, buttonEdit,
                        new Point(0, buttonEdit.Height));
                }
            }
        }

        private DXPopupMenu PopulateTypePopup(ColumnTransformation transform, GridView view, int row, DataSourceInfo dsi)
        {
            // Common types sit at the top level, with a separator before Char. The rarer types go
            // into an "Other" submenu, with a separator before IPAddress.
            var popMenu = new DXPopupMenu { MenuViewType = MenuViewType.Menu };
            popMenu.Items.Add(CreateMenuItem(ProfTypes.EmptyOrNull, transform, view, row, dsi));
            var item = CreateMenuItem(ProfTypes.Char, transform, view, row, dsi);
            item.BeginGroup = true;
            popMenu.Items.Add(item);
            popMenu.Items.Add(CreateMenuItem(ProfTypes.Digit, transform, view, row, dsi));
            popMenu.Items.Add(CreateMenuItem(ProfTypes.Alphanumeric, transform, view, row, dsi));
            popMenu.Items.Add(CreateMenuItem(ProfTypes.Punct, transform, view, row, dsi));
            popMenu.Items.Add(CreateMenuItem(ProfTypes.Mixed, transform, view, row, dsi));
            popMenu.Items.Add(CreateMenuItem(ProfTypes.Numeric, transform, view, row, dsi));
            var otherMenu = new DXSubMenuItem("Other");

            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Binary, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Boolean, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.CreditCard, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Date, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Time, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Decimal, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Email, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Float, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Geo, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Hex, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.HTML, transform, view, row, dsi));
            var item2 = CreateMenuItem(ProfTypes.IPAddress, transform, view, row, dsi);
            item2.BeginGroup = true;
            otherMenu.Items.Add(item2);
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.MICR, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Month, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Phone, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.String, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.SWIFT, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.URL, transform, view, row, dsi));
            otherMenu.Items.Add(CreateMenuItem(ProfTypes.Week, transform, view, row, dsi));

            popMenu.Items.Add(otherMenu);

            return popMenu;
        }

        /// <summary>
        /// The item's caption is the type's description. The click handler parses that caption back
        /// into a type, so the caption must be text that SetType accepts. It then closes the
        /// editor, reruns predictions for the source and redraws the row so the glyph updates.
        /// </summary>
        private DXMenuItem CreateMenuItem(ProfTypes type, ColumnTransformation transform, GridView view, int row, DataSourceInfo dataSourceInfo)
        {
            var pt = new ProfiledType();
            pt.SetType(type, ProfSource.UserDefined);
            DXMenuItem child = new DXMenuItem(pt.Description, (s, e) =>
            {
                ProfiledType value = new ProfiledType();
                value.SetType(((DXMenuItem)s).Caption, ProfSource.BuiltIn);
                transform.ProfiledType = value;
                view.CloseEditor();
                if (dataSourceInfo != null)
                {
                    if (_projectInfo.MakePredictionsAboutTransformationTypes(dataSourceInfo))
                    {
                        DiagramAfterProfilingChanged(dataSourceInfo);
                    }
                }
                view.RefreshRow(row);
            });
            child.Image = pt.ToImage();
            return child;
        }

        private void LocalizeTypeColumn(GridView gridView)
        {
            int columnIndex = (int)ColumnIndices.TransformationType;
            LocalizerGui.LocalizeGridViewColumn(gridView, columnIndex, TransformationTypeHelper.TransformationTypeDict);
        }

        private void LocalizeColumnsGridView(GridView columnsGridView, ColumnTransformationList list)
        {
            // Column captions are translated through a dictionary built from the list's own column
            // names.
            LocalizerGui.LocalizeGridViewCaptions(
                columnsGridView,
                TransformationTypeHelper.GetColumnNameDictionary(list));
        }

        /// <summary>
        /// The selected tab's index is used as the project index, which is valid because tabs are
        /// created in project order.
        /// </summary>
        private void OnDiagramChanged(bool useLoadedData)
        {
            var dataSourceIndex = mainTabControl.SelectedTabPageIndex;
            OnDiagramChanged(useLoadedData, dataSourceIndex, false);
        }

        /// <summary>
        /// Does nothing without a project or when the source is not in the project. Otherwise its
        /// position in the project becomes the index used by the main overload.
        /// </summary>
        private void OnDiagramChanged(bool useLoadedData, DataSourceInfoCore dataSourceInfo)
        {
            if (_projectInfo == null)
            {
                return;
            }

            var dataSourceIndex = -1;
            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                if (dataSourceInfo.Equals(_projectInfo[i]))
                {
                    dataSourceIndex = i;
                    break;
                }
            }

            if (dataSourceIndex >= 0)
            {
                OnDiagramChanged(useLoadedData, dataSourceIndex, false);
            }
        }

        private void OnDiagramChanged(bool useLoadedData, int dataSourceIndex, bool updateColumnsGrid = false)
        {
            // Any diagram rebuild first reports the project as changed and clears the error shown
            // by DataSourceInfo_OnError.
            _projectInfo.OnProjectChanged?.Invoke();
            // Clear error if any
            if (!string.IsNullOrEmpty(errorMemoEdit.Text))
            {
                errorMemoEdit.Text = string.Empty;
            }

            // Selects the tab of the source being rebuilt. DoEvents processes pending window
            // messages so the switch completes before the diagram is built. As a result,
            // ActiveDataSource then refers to this source.
            if (dataSourceIndex != mainTabControl.SelectedTabPageIndex)
            {
                mainTabControl.SelectedTabPageIndex = dataSourceIndex;
                Application.DoEvents();
            }

            var dsi = _projectInfo[dataSourceIndex];

            // Builds the diagram with 0 as its first argument and the caller's useLoadedData flag.
            dsi.CreateDiagram(0, useLoadedData, OperationModes.Normal);

            var diagramTableHelper = dsi.DiagramCreator.DiagramVariableTableHelper;

            var grid = TransformedDataGrids[dsi];
            // Setting the data source to null and then to a new wrapper makes the preview read the
            // freshly built diagram table.
            grid.DataSource = null;
            grid.DataSource = new VirtualListDynamic(diagramTableHelper);

            #region WORK AROUND - 4.4
            if (updateColumnsGrid)
            {
                var gridControl = GetActiveColumnGridControl();
                var gridView = GetActiveColumnGridView();
                gridControl.BeginInit();
                gridView.BeginInit();
                gridControl.DataSource = null;
                var transforms = dsi.ColumnTransformationList;
                gridControl.DataSource = new VirtualListDynamic(transforms);
                gridControl.EndInit();
                gridView.EndInit();
            }
            #endregion
        }

        /// <summary>
        /// Marks the project unsaved and rebuilds the diagram on the calling thread. Only rebinding
        /// the preview is marshalled to the UI thread, and only for a source that has a registered
        /// preview grid.
        /// </summary>
        private void DiagramAfterProfilingChanged(DataSourceInfo dataSourceInfo)
        {
            _projectInfo.IsSaved = false;
            if (TransformedDataGrids.TryGetValue(dataSourceInfo, out var gridToUpdate))
            {
                dataSourceInfo.CreateDiagram(0, false, OperationModes.Normal);
                var diagramVariableTableHelper = dataSourceInfo.DiagramCreator.DiagramVariableTableHelper;

                Invoke(new Action(() =>
                {
                    gridToUpdate.DataSource = new VirtualListDynamic(diagramVariableTableHelper);

                    if (Registration.UseAdressVerification)
                    {
                        var matchKeyColIndex = gridToUpdate.Columns.OfType<DevExpress.Xpf.Grid.GridColumn>()
                         .FirstOrDefault(c => c.FieldName.Equals(AddressVerificationSettings.GetColumnName(CassOutputParts.MatchKey)))?.VisibleIndex;
                    }
                }));
            }
        }

        private void DiagramAfterProfilingChanged1(DataSourceInfo dataSourceInfo, GridView transformedDataGridView, GridControl transformedDataGridControl)
        {
            _projectInfo.IsSaved = false;

            dataSourceInfo.CreateDiagram(0, false, OperationModes.Normal);
            var diagramVariableTableHelper = dataSourceInfo.DiagramCreator.DiagramVariableTableHelper;
            Invoke(new Action(() =>
            {
                transformedDataGridControl.BeginInit();
                transformedDataGridView.BeginInit();
                transformedDataGridView.Columns.Clear();
                transformedDataGridControl.DataSource = null;
                transformedDataGridControl.DataSource = new VirtualListDynamic(diagramVariableTableHelper);
                transformedDataGridControl.EndInit();
                transformedDataGridView.EndInit();
                
                MiscRoutines.BestFitColumns(transformedDataGridView);
                MiscRoutines.DisplayRowsCountInFooter(transformedDataGridView);
                MiscRoutines.BestFitColumns(transformedDataGridView);

                if (Registration.UseAdressVerification && transformedDataGridView != null)
                {
                    int matchKeyColumnIndex = transformedDataGridView.Columns
                        .OfType<GridColumn>()
                        .FirstOrDefault(c =>
                             c.FieldName.Equals(AddressVerificationSettings
                             .GetColumnName(CassOutputParts.MatchKey)))?.AbsoluteIndex ?? -1;
                    if (matchKeyColumnIndex >= 0)
                    {
                        MiscRoutines.SetColumnAsMemoEdit(transformedDataGridView, matchKeyColumnIndex);
                    }
                }
                MiscRoutines.BestFitColumns(transformedDataGridView);
            }));
        }
        #endregion

        #region Get/Add/Remove Controls
        /// <summary>
        /// Builds a tab whose split container stacks Panel1 above Panel2, because Horizontal is
        /// false. Panel1 holds the column grid with a selection bar docked at its bottom, and
        /// Panel2 holds the preview host. The grids are registered in both dictionaries before the
        /// tab is added.
        /// </summary>
        private void AddDataSourceControls(DataSourceInfo dataSourceInfo)
        {
            XtraTabPage tabPage = new XtraTabPage();
            tabPage.Tag = dataSourceInfo;

            SplitContainerControl splitContainerControl = new SplitContainerControl();

            GridControl columnsGridControl = new GridControl();
            columnsGridControl.ToolTipController = toolTipController;

            // Sorting, filtering, grouping and column hiding are turned off, so row handles match
            // list indices, which several handlers depend on.
            XtraGridModified columnsGridView = new XtraGridModified();
            columnsGridView.OptionsCustomization.AllowSort = false;
            columnsGridView.OptionsCustomization.AllowFilter = false;
            columnsGridView.OptionsCustomization.AllowGroup = false;
            columnsGridView.OptionsCustomization.AllowQuickHideColumns = false;

            GridSelectionControl matchDefinitionGridSelectionControl = new GridSelectionControl();

            // Mono has no WPF: the preview is made only where it runs (CreatePreview).
            Control elementHost;
            // Returns the preview grid, used through IProfileGrid, and outputs the host control
            // that is placed in Panel2.
            var transformedDataGrid = CreatePreview(out elementHost);

            // Dictionary.Add throws when a key is already present, so attaching the same source
            // twice fails here, before any tab is added.
            ColumnGrids.Add(dataSourceInfo, columnsGridControl);
            TransformedDataGrids.Add(dataSourceInfo, transformedDataGrid);

            #region End Init
            ((System.ComponentModel.ISupportInitialize)(mainTabControl)).BeginInit();
            // Suspending layout and starting init batches the configuration below. Each call is
            // paired with an EndInit or ResumeLayout in the closing region.
            mainTabControl.SuspendLayout();
            tabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(columnsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(columnsGridView)).BeginInit();
            SuspendLayout();
            #endregion

            this.mainTabControl.TabPages.Add(tabPage);
            tabPage.Controls.Add(splitContainerControl);
            // The tab Name is the alias, or the input table name when there is no alias. The
            // replace handlers use this Name to find the tab.
            tabPage.Name = !string.IsNullOrEmpty(dataSourceInfo.Alias) ? dataSourceInfo.Alias : dataSourceInfo.InputTable.Name;
            tabPage.Size = new Size(992, 606);
            tabPage.Text = tabPage.Name;

            //
            // splitContainerControl
            // 
            splitContainerControl.Dock = DockStyle.Fill;
            splitContainerControl.Horizontal = false;
            splitContainerControl.Location = new Point(337, 32);
            splitContainerControl.Name = "splitContainerControl1";

            //
            // splitContainerControl Panel 1
            //
            splitContainerControl.Panel1.Controls.Add(columnsGridControl);
            splitContainerControl.Panel1.Controls.Add(matchDefinitionGridSelectionControl);
            splitContainerControl.Panel1.Text = "Panel1";

            //
            // splitContainerControl Panel 2
            //
            splitContainerControl.Panel2.Controls.Add(elementHost);
            splitContainerControl.Panel2.Text = "Panel2";

            splitContainerControl.Size = new Size(613, 426);
            splitContainerControl.SplitterPosition = 240;
            splitContainerControl.TabIndex = 0;
            splitContainerControl.Text = "splitContainerControl1";
            //
            // columnsGridControl
            //
            columnsGridControl.Dock = DockStyle.Fill;
            columnsGridControl.Location = new Point(0, 0);
            columnsGridControl.MainView = columnsGridView;
            columnsGridControl.Name = СolumnsGridControlName;
            columnsGridControl.Size = new Size(992, 229);
            columnsGridControl.TabIndex = 1;
            columnsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { columnsGridView });

            // 
            // columnsGridView
            // 
            columnsGridView.GridControl = columnsGridControl;
            columnsGridView.Name = "columnsGridView";
            columnsGridView.OptionsView.ShowGroupPanel = false;
            columnsGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            columnsGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // The 60-pixel header with word wrap lets long localized captions take several lines.
            columnsGridView.ColumnPanelRowHeight = 60;

            #region End Init
            ((System.ComponentModel.ISupportInitialize)(mainTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl)).EndInit();
            splitContainerControl.ResumeLayout(false);
            mainTabControl.ResumeLayout(false);
            tabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(columnsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(columnsGridView)).EndInit();
            #endregion

            // Selecting the new tab makes ActiveDataSource and the other active-grid lookups refer
            // to this source during the grid initialisation that follows.
            mainTabControl.SelectedTabPage = tabPage;

            columnsGridView.GridSelectionControl = matchDefinitionGridSelectionControl;
            matchDefinitionGridSelectionControl.OnChangingColumnValuesFinished += OnChangingColumnValuesFinished;
            // This copies the current handler list of this control's event. Anyone subscribing to
            // OnUserTryingToChangeSourceData must do so before sources are attached for the
            // selection bar to ask them.
            matchDefinitionGridSelectionControl.OnUserTryingToChangeSourceData += this.OnUserTryingToChangeSourceData;

            matchDefinitionGridSelectionControl.Dock = DockStyle.Bottom;
            matchDefinitionGridSelectionControl.GridView = columnsGridView;
            matchDefinitionGridSelectionControl.Location = new Point(0, 309);
            matchDefinitionGridSelectionControl.Name = "matchDefinitionGridSelectionControl";
            matchDefinitionGridSelectionControl.Size = new Size(1201, 30);
            // Windows Forms docks controls starting from the back of the z-order. Sending the bar
            // to the back gives it its bottom strip before the fill-docked grid takes the rest.
            matchDefinitionGridSelectionControl.SendToBack();

            ResumeLayout(false);
        }

        /// <param name="dataSourceIndex"></param>
        private void RemoveDataSourceControls(int dataSourceIndex)
        {
            mainTabControl.TabPages.RemoveAt(dataSourceIndex);
        }

        /// <summary>
        /// Called when the selection bar finishes changing values, and rebuilds the selected tab's
        /// diagram.
        /// </summary>
        private void OnChangingColumnValuesFinished()
        {
            OnDiagramChanged(false);
        }
        /// <summary>
        /// Adds a new combo editor for the type column on each call. The combo lists the localized
        /// name of every TransformationTypes value. The parse handler turns the chosen text back
        /// into the neutral name stored in the list, and the display handler turns the stored value
        /// back into localized text. The text box is hidden, so only list items can be picked.
        /// </summary>
        private void PopulateFieldTypesCombo(GridControl columnsGridControl)
        {
            var typeColumnNameRepositoryItemComboBox = new RepositoryItemComboBox();
            columnsGridControl.RepositoryItems.Add(typeColumnNameRepositoryItemComboBox);

            // Views[0] must be a GridView, and the type column must already exist at index 1.
            // InitializeColumnGrid ensures both by binding first.
            var columnsGridView = columnsGridControl.Views[0] as GridView;
            columnsGridView.Columns[(int)ColumnIndices.TransformationType].ColumnEdit = typeColumnNameRepositoryItemComboBox;
            columnsGridView.Columns[(int)ColumnIndices.TransformationType].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            foreach (TransformationTypes trType in Enum.GetValues(typeof(TransformationTypes)))
            {
                string displayString = Localizer.GetLocalValue(trType.ToString(), TransformationTypeHelper.TransformationTypeDict);
                typeColumnNameRepositoryItemComboBox.Items.Add(displayString);
            }
            typeColumnNameRepositoryItemComboBox.DrawItem += TypeColumnNameRepositoryItemComboBox_DrawItem;
            typeColumnNameRepositoryItemComboBox.CustomDisplayText += TypeColumnNameRepositoryItemComboBox_CustomDisplayText;
            typeColumnNameRepositoryItemComboBox.TextEditStyle = TextEditStyles.HideTextEditor; // Suppress direct editing
            typeColumnNameRepositoryItemComboBox.ParseEditValue += TypeColumnNameRepositoryItemComboBox_ParseEditValue; // Translate localized variable field types to neutral type identifier
        }

        /// <summary>
        /// Returns null when no source is active or it has no registered grid. Most callers use the
        /// result without checking.
        /// </summary>
        private GridControl GetActiveColumnGridControl()
        {
            GridControl columnsGridControl;
            if (ActiveDataSource != null && ColumnGrids.TryGetValue(ActiveDataSource, out columnsGridControl) )
            {
                return columnsGridControl;
            }
            else
            {
                return null;
            }

        }

        private GridView GetActiveColumnGridView()
        {
            var columnsGridControl = GetActiveColumnGridControl();
            if (columnsGridControl != null 
                && columnsGridControl.Views.Count > 0)
            {
                return columnsGridControl.Views[0] as GridView;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetActiveColumnGridControl but against TransformedDataGrids. The
        /// proper-case, word-smith and regex handlers stop when it returns null.
        /// </summary>
        private IProfileGrid GetActiveTransformedDataGrid()
        {
            var currSourceInfo = mainTabControl.SelectedTabPage.Tag as DataSourceInfo;
            IProfileGrid transformedDataGrid;
            if (currSourceInfo != null && TransformedDataGrids.TryGetValue(currSourceInfo, out transformedDataGrid))
            {
                return transformedDataGrid;
            }
            else
            {
                return null;
            }
        }

        #region Backward compatibility
        /// <summary>
        /// Scans the tab's direct children for a split container, picks Panel1 for the column grid
        /// name and Panel2 otherwise, and returns the first GridControl it finds there.
        /// </summary>
        [Obsolete]
        private GridControl FindGridControlOnTabPage(XtraTabPage tabPage, string gridControlName)
        {
            if (tabPage == null)
            {
                return null;
            }

            for (int i = 0; i < tabPage.Controls.Count; i++)
            {
                var splitContainerControl = tabPage.Controls[i] as SplitContainerControl;
                if (splitContainerControl == null)
                {
                    continue;
                }

                SplitGroupPanel panel;
                if (gridControlName.Equals(СolumnsGridControlName))
                {
                    panel = splitContainerControl.Panel1;
                }
                else
                {
                    panel = splitContainerControl.Panel2;
                }

                for (int j = 0; j < panel.Controls.Count; j++)
                {
                    var gridControl = panel.Controls[j] as GridControl;
                    if (gridControl != null)
                    {
                        return gridControl;
                    }
                }
            }

            return null;
        }

        [Obsolete]
        private GridControl GetActiveGridControl(string gridControlName)
        {
            var activeTab = mainTabControl.SelectedTabPage;
            return FindGridControlOnTabPage(activeTab, gridControlName);
        }

        [Obsolete]
        private GridView GetActiveGridView(string gridControlName)
        {
            var gridControl = GetActiveGridControl(gridControlName);
            if (gridControl != null && gridControl.Views.Count > 0)
            {
                return gridControl.Views[0] as GridView;
            }
            return null;
        }

        [Obsolete]
        private GridControl GetActiveTransformedDataGridControl()
        {
            return GetActiveGridControl(TransformedDataGridControlName);
        }

        [Obsolete]
        private GridView GetActiveTransformedDataGridView()
        {
            return GetActiveGridView(TransformedDataGridControlName);
        }
        #endregion

        #endregion

        /// <summary>
        /// Gets called before closing the document
        /// </summary>
        public void Clear()
        {
            // With no project, nothing was subscribed or attached, so there is nothing to undo.
            if (_projectInfo == null) return;
            // Grids are unbound before the handlers and tabs go away, as the UnbindGrids summary
            // describes.
            UnbindGrids();

            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                // Handlers are removed from the sources still in the project. Sources removed
                // earlier lost theirs in DetachDataSource.
                UnsubscribeFromDataSourceEvents(_projectInfo[i]);
            }

            UnsubscribeFromProjectEvents();
            UnsubscribeFromControllerEvents();

            mainTabControl.TabPages.Clear();

            ///It needs to remove existing predicted data profiles
            foreach (DataProfilerWrapper dpw in ProfilerWrappers.Values)
            {
                // Each wrapper is disposed here, but only ProfilerWrappers is emptied below,
                // together with the two grid maps.
                dpw.Dispose();
            }

            foreach (DataProfilerWrapper dpw in _keepForCleansing.Values)
            {
                dpw.Dispose();
            }

            foreach (OnDriveTable head in _heads.Values)
            {
                head.Dispose();
            }

            ColumnGrids.Clear();
            TransformedDataGrids.Clear();
            ProfilerWrappers.Clear();
        }

        /// <summary>
        /// Prevents data grid to refreshing during the app close process
        /// </summary>
        private void UnbindGrids()
        {
            if (_projectInfo == null) return;
            for (int i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                var dataSource = _projectInfo[i];
                if (ColumnGrids.ContainsKey(dataSource))
                {
                    ColumnGrids[dataSource].DataSource = null;
                }

                if (TransformedDataGrids.ContainsKey(dataSource))
                {
                    TransformedDataGrids[dataSource].DataSource = null;
                }
            }
        }

        public void Activate()
        {
            // Button states are refreshed each time the view is activated, and then a backup of
            // the project is saved under the label "Transformation".
            SetButtonsEnabledState();
            var bm = BackupManager.Current;
            bm.SaveBackup(_projectInfo, "Transformation");
        }

        private void SetButtonsEnabledState()
        {
            // Export and the hidden barButtonItem1 need a project with sources and registration.
            // Merge fields needs only the sources.
            bool enabled = _projectInfo != null && _projectInfo.DataSourceCount > 0;
            exportBarButtonItem.Enabled = enabled && Registration.Registered;
            mergeFieldsBarButtonItem.Enabled = enabled;
            barButtonItem1.Enabled = enabled && Registration.Registered;
        }

        /// <summary>
        /// Returns true when nobody subscribed. With several subscribers, invoking the multicast
        /// Func returns only the last subscriber's answer.
        /// </summary>
        private bool DoOnUserTryingToChangeSourceData()
        {
            bool result = true;
            if (OnUserTryingToChangeSourceData != null)
            {
                result = OnUserTryingToChangeSourceData();
            }
            return result;
        }

        #region Disable and Enable stuff
        /// <summary>
        /// Disables all controls that could remove data used by DiagramCreator
        /// </summary>
        protected void DisableDmeControls()
        {
            // Runs the BeforeBeforeProgress callback if one is set, to lock controls while the
            // diagram is in use.
            if (BeforeBeforeProgress != null)
            {
                BeforeBeforeProgress();
            }
        }
        /// <summary>
        /// Enables all controls
        /// </summary>
        protected void EnableDmeControls()
        {
            if (AfterAfterProgress != null)
            {
                AfterAfterProgress();
            }
        }
        #endregion

        #region Events
        private void TypeColumnNameRepositoryItemComboBox_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Stores the neutral type name, so the value kept in the list does not depend on the
            // UI language.
            e.Value = Localizer.GetNeutralValue(e.Value.ToString(), TransformationTypeHelper.TransformationTypeDict);
        }

        private void TypeColumnNameRepositoryItemComboBox_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = Localizer.GetLocalValue(e.Value.ToString(), TransformationTypeHelper.TransformationTypeDict);
        }

        private void TypeColumnNameRepositoryItemComboBox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // Without address verification, CASS types stay in the list but are drawn as white
            // text on gray, or on dark blue when selected. Handled stops the default drawing.
            // CellValueChanging also rejects these types.
            if (!Registration.UseAdressVerification)
            {
                string strVal = e.Item as string;
                if (strVal != null && TransformationTypeHelper.IsCassTransformation(strVal))
                {
                    var color = e.State == DrawItemState.Selected ? System.Drawing.Color.DarkBlue : System.Drawing.Color.Gray;
                    e.Cache.FillRectangle(color, e.Bounds);
                    e.Cache.DrawString(e.Item.ToString(), e.Appearance.Font, new SolidBrush(System.Drawing.Color.White), e.Bounds, e.Appearance.GetStringFormat());
                    e.Handled = true;
                }
            }
        }

        private void activeTransformedDataGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (!MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                return;
            }

            // Preview cells whose column name starts with "Regex error" are drawn in red on white.
            // Row handles that are not data rows, such as headers, are skipped first.
            if (e.Column.FieldName.StartsWith("Regex error"))
            {
                e.Appearance.BackColor = System.Drawing.Color.White;
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void activeColumnsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (!MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                return;
            }

            // The transformation is found through the active grid's Tag and the row's data-source
            // index. The cell is drawn dark blue with white text when word smith is on.
            var view = GetActiveColumnGridView();
            int row = view.GetDataSourceRowIndex(e.RowHandle);
            ColumnTransformationList transformationList = view.Tag as ColumnTransformationList;
            var transform = transformationList[row];

            if (transform.UseWordSmith)
            {
                e.Appearance.BackColor = System.Drawing.Color.DarkBlue;
                e.Appearance.ForeColor = System.Drawing.Color.White;
            }

            // The proper-case cell shows the markup built from its option string instead of the
            // raw text.
            if (e.Column.AbsoluteIndex == (int)ColumnIndices.ProperCaseSettings)
            {
                e.DisplayText = FormatProperCaseOptionsAsHtml(e.CellValue.ToString());
            }

            // The Input cell's first button gets the row's profiled-type image. This is done on
            // every paint, so changes of type show without a rebind.
            if (e.Column.AbsoluteIndex == (int)ColumnIndices.Input)
            {
                ButtonEditViewInfo bevi = (e.Cell as GridCellInfo).ViewInfo as ButtonEditViewInfo;
                if (bevi != null)
                {
                    var buttonInfo = bevi.ButtonInfoById(0);
                    if (buttonInfo != null)
                    {
                        SetButtonImage(buttonInfo.Button, transform);
                    }
                }
            }
        }

        /// <summary>
        /// The in-place editor has its own button set. When an editor opens on the Input column,
        /// its first button gets the row's type image, just as the painted cell does. The focused
        /// row handle is used directly as the list index.
        /// </summary>
        private void activeColumnsGridView_ShownEditor(object sender, EventArgs e)
        {
            var view = GetActiveColumnGridView();
            int row = view.FocusedRowHandle;
            var columnTransformationList = view.Tag as ColumnTransformationList;
            var transform = columnTransformationList[row];

            string nameFieldName = columnTransformationList.GetColumnName((int)ColumnIndices.Input);
            if (view.FocusedColumn.FieldName.Equals(nameFieldName))
            {
                var buttonEdit = (ButtonEdit)view.ActiveEditor;
                SetButtonImage(buttonEdit.Properties.Buttons[0], transform);
            }
        }

        private void activeColumnsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (!MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                return;
            }

            // Columns 8, 9 and 12 are written in CellValueChanged, after the edit is committed.
            // Regex cells are rebuilt there too, and Notes edits only refresh the grid through the
            // Note property handler. So none of these does any work here.
            if (e.Column.AbsoluteIndex == 8
                || e.Column.AbsoluteIndex == 9
                || e.Column.AbsoluteIndex == 12
                || e.Column.AbsoluteIndex == (int)ColumnIndices.RegexExpression
                || e.Column.AbsoluteIndex == (int)ColumnIndices.Notes)
            {
                return;
            }

            // Any other hand edit turns off type predictions for the active source.
            if (ActiveDataSource != null)
            {
                ActiveDataSource.EnablePredictionsAboutTransformationTypes = false;
            }

            // Without address verification, choosing a CASS type shows a warning and stops before
            // any write to the list.
            if (e.Column.AbsoluteIndex == (int)ColumnIndices.TransformationType
                && !Registration.UseAdressVerification
                && TransformationTypeHelper.IsCassTransformation(e.Value.ToString()))
            {
                XtraMessageBox.Show("This transformation is available only in DME version with address verification!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var columnsGridView = GetActiveColumnGridView();
            int dataSourceRowIndex = columnsGridView.GetDataSourceRowIndex(e.RowHandle);
            ColumnTransformationList columnTransformationList = columnsGridView.Tag as ColumnTransformationList;

            // With address verification but missing CASS folders, the settings dialog opens and
            // the change is not written.
            if (e.Column.AbsoluteIndex == (int)ColumnIndices.TransformationType
                && Registration.UseAdressVerification
                && !Matching.ApplicationSettings.CassDirsExist)
            {
                using (var appSettings = new ApplicationSettingsForm(false))
                {
                    appSettings.StartPosition = FormStartPosition.CenterScreen;
                    appSettings.ShowDialog();
                }

                return;
            }

            // The value is written to the list and the diagram rebuilt while the edit is still in
            // progress, behind the wait form, with controls disabled.
            SplashScreenManager.ShowForm(ParentForm, typeof(TransformationWaitForm), true, true, false);
            DisableDmeControls();
            try
            {
                if (e.Column.AbsoluteIndex == 12
                    || e.Column.AbsoluteIndex == 3
                    || e.Column.AbsoluteIndex == 4
                    || e.Column.AbsoluteIndex == 5
                    || e.Column.AbsoluteIndex == (int)ColumnIndices.ProperCaseSettings
                    || e.Column.AbsoluteIndex == 7
                    || e.Column.AbsoluteIndex == 10
                    || e.Column.AbsoluteIndex == 11
                    || e.Column.AbsoluteIndex == 16
                    || e.Column.AbsoluteIndex == 18
                    || e.Column.AbsoluteIndex == 17
                    || e.Column.AbsoluteIndex == (int)ColumnIndices.RegexExpression
                    || e.Column.AbsoluteIndex == 8
                    || e.Column.AbsoluteIndex == 9)
                {
                    columnTransformationList.SetData(e.Value, dataSourceRowIndex, e.Column.AbsoluteIndex);
                    OnDiagramChanged(false);
                }
                else
                {
                    // Same write and rebuild as the branch above. In addition, a change in the
                    // type column is marked UserDefined once the value is in the list.
                    columnTransformationList.SetData(e.Value, dataSourceRowIndex, e.Column.AbsoluteIndex);
                    OnDiagramChanged(false);
                    #region Marking some transformation type as user defined
                    // This code was exlcuded from previous if block if to optimize the situation when user change dome settings and returns type to the previous value
                    if (e.Column.AbsoluteIndex == (int)ColumnIndices.TransformationType)
                    {
                        columnTransformationList[dataSourceRowIndex].TransformationTypeSource = TransformationTypesSource.UserDefined;
                    }
                    #endregion
                }

                SplashScreenManager.CloseForm();
            }
            catch (System.IO.FileNotFoundException exc)
            {
                string dir = IOHelper.NormalizePath(System.IO.Path.GetDirectoryName(exc.FileName));
                if (dir.Equals(IOHelper.NormalizePath(gardelio.App.Paths.Internal)) || dir.Equals(IOHelper.NormalizePath(gardelio.App.Paths.Dictionaries)))
                {
                    SplashScreenManager.CloseForm();
                    XtraMessageBox.Show(" File '" + exc.FileName + "' was not found." + Environment.NewLine + " Try to reinstall the application.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                SplashScreenManager.CloseForm();
                EnableDmeControls();
            }

            // The data-source row index is passed as a row handle, which works because the view is
            // never sorted or grouped.
            columnsGridView.RefreshRow(dataSourceRowIndex);
        }

        private void activeColumnsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (!MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                return;
            }

            // Regex edits only refresh the row and rebuild the diagram. Columns 8, 9 and 12 are
            // written to the list here, then the diagram is rebuilt behind the wait form. Other
            // columns were handled in CellValueChanging.
            const int ReplacementForEmptyValuesColumnIndex = 12;
            if (e.Column.AbsoluteIndex == (int)ColumnIndices.RegexExpression)
            {
                var columnsGridView = GetActiveColumnGridView();
                int dataSourceRowIndex = columnsGridView.GetDataSourceRowIndex(e.RowHandle);
                columnsGridView.RefreshRow(dataSourceRowIndex);

                OnDiagramChanged(false);
            }
            else if (e.Column.AbsoluteIndex == 8
                || e.Column.AbsoluteIndex == 9
                || e.Column.AbsoluteIndex == ReplacementForEmptyValuesColumnIndex)
            {
                var columnsGridView = GetActiveColumnGridView();
                int dataSourceRowIndex = columnsGridView.GetDataSourceRowIndex(e.RowHandle);
                ColumnTransformationList columnTransformationList = columnsGridView.Tag as ColumnTransformationList;

                SplashScreenManager.ShowForm(ParentForm, typeof(TransformationWaitForm), true, true, false);
                DisableDmeControls();
                try
                {
                    columnTransformationList.SetData(e.Value, dataSourceRowIndex, e.Column.AbsoluteIndex);

                    OnDiagramChanged(false);
                }
                finally
                {
                    SplashScreenManager.CloseForm();
                    EnableDmeControls();
                }

                columnsGridView.RefreshRow(dataSourceRowIndex);
            }
        }

        private void SetButtonImage(
            EditorButton button,
            ColumnTransformation columnTransformation)
        {
            // The glyph always reflects the transformation's current profiled type, as changed by
            // the type popup or by profiling.
            button.Image = columnTransformation.ProfiledType.ToImage();
        }

        private void properCaseButtonEdit_OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var view = GetActiveColumnGridView();
            var transformedDataGrid = GetActiveTransformedDataGrid();
            // Returns early when there is no preview grid or when the view's Tag holds no
            // transformation list.
            if (transformedDataGrid == null)
            {
                return;
            }

            var columnTransformationList = view.Tag as ColumnTransformationList;
            if (columnTransformationList == null)
            {
                return;
            }

            int row = view.FocusedRowHandle;
            string fieldName = (string)columnTransformationList.GetData(row, (int)ColumnIndices.Input);
            var transform = columnTransformationList[row];
            var properCaseSettings = transform.ProperCaseSettings;

            // The dialog starts from the row's current settings. On OK a new ProperCaseSettings is
            // filled from the dialog and compared with the old one, and the method returns early
            // when they are equal.
            using (var dmeProperCaseForm = new ProperCaseSettingsForm(properCaseSettings))
            {
                var result = dmeProperCaseForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    var newCaseSettings = new ProperCaseSettings();
                    dmeProperCaseForm.UpdateProperCaseSettings(newCaseSettings);

                    if (newCaseSettings == properCaseSettings)
                    {
                        return;
                    }

                    // The settings are stored, and the row's ProperCase flag is set from
                    // UseProperCase. InvokeDiagramChanged checks that flag when deciding which
                    // sources to rebuild.
                    transform.ProperCaseSettings = newCaseSettings;
                    transform.ProperCase = transform.ProperCaseSettings.UseProperCase;

                    int transformListRowIndex = view.GetDataSourceRowIndex(row);
                    view.RefreshRow(transformListRowIndex);
                    OnDiagramChanged(false);
                    transformedDataGrid.Refresh();
                }
            }
        }

        private void properCaseButtonEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // A null value becomes an empty string, which FormatProperCaseOptionsAsHtml turns into
            // empty markup.
            var propCaseSettings = e.Value?.ToString() ?? string.Empty;
            var htmlCaseSettings = FormatProperCaseOptionsAsHtml(propCaseSettings);
            e.DisplayText = htmlCaseSettings;
        }

        /// <summary>
        /// Edits the shared proper-case options, loaded from the application's ProperCaseStorage
        /// path. On OK they are saved and every source that uses proper case is rebuilt. On cancel
        /// nothing is saved.
        /// </summary>
        private void ProperCaseSettingsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var properCaseOptionsDialog = new ProperCaseOptionsDialog())
            {
                var options = new ProperCaseOptions(gardelio.App.Paths.ProperCaseStorage);
                options.Load();

                properCaseOptionsDialog.Options = options;
                var dialogResult = properCaseOptionsDialog.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                options.Save();
                InvokeDiagramChanged();
            }
        }

        /// <summary>
        /// Returns six slots in a fixed order: "+", "-", "Mc", "O'", "De", "[AB]". Each slot holds
        /// its token when the string contains it as a substring, and an empty string otherwise.
        /// Example: "+Mc-" gives ["+", "-", "Mc", "", "", ""].
        /// </summary>
        private List<string> SplitProperCaseOptions(string optionsString)
        {
            string[] randomBlocks = { "+", "-", "Mc", "O'", "De", "[AB]" };
            int count = randomBlocks.Length;
            List<string> options = new List<string>();

            for (int i = 0; i < count; i++)
            {
                options.Add(optionsString.Contains(randomBlocks[i]) ? randomBlocks[i] : string.Empty);
            }

            return options;
        }

        /// <summary>
        /// Returns an empty string unless "+" is present. Otherwise it writes the select image and
        /// a bold block with one color tag per remaining slot, the color chosen by slot position.
        /// Example: "+Mc" gives the image, an empty ForestGreen tag, a DeepSkyBlue tag holding
        /// "Mc", and empty Magenta, Orange and DarkBlue tags.
        /// </summary>
        private string FormatProperCaseOptionsAsHtml(string options)
        {
            var splitOptions = SplitProperCaseOptions(options);
            var colors = new[] { System.Drawing.Color.ForestGreen, System.Drawing.Color.ForestGreen, System.Drawing.Color.DeepSkyBlue, System.Drawing.Color.Magenta, System.Drawing.Color.Orange, System.Drawing.Color.DarkBlue };
            var sb = new StringBuilder();
            if (splitOptions.Contains("+"))
            {
                sb.AppendFormat("<image=#select></image>");
                sb.Append("<b>");
                for (int i = 0; i < splitOptions.Count; i++)
                {
                    if (!"+".Equals(splitOptions[i]))
                    {
                        sb.AppendFormat("<color={0}>{1}</color>", colors[i].Name, splitOptions[i]);
                    }
                }
                sb.Append("</b>");
            }

            return sb.ToString();
        }

        private void stringsReplaceButtonEdit_OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var view = GetActiveColumnGridView();
            var columnTransformationList = view.Tag as ColumnTransformationList;
            int row = view.FocusedRowHandle;
            string fieldName = (string)columnTransformationList.GetData(row, (int)ColumnIndices.Input);
            var transform = columnTransformationList[row];

            // The form starts with the row's current replacement storage. The diagram is rebuilt
            // only when the form returns OK with a storage that differs from it.
            var form = new StringsToReplaceForm() { CharactersToReplaceStorage = transform.CharactersToReplace };

            var result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (transform.CharactersToReplace != form.CharactersToReplaceStorage)
                {
                    transform.CharactersToReplace = form.CharactersToReplaceStorage;
                    OnDiagramChanged(false);
                }
            }
        }

        private void wordSmithButtonEdit_OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var view = GetActiveColumnGridView();
            var transformedDataGrid = GetActiveTransformedDataGrid();
            if (transformedDataGrid != null)
            {
                var columnTransformationList = view.Tag as ColumnTransformationList;
                int row = view.FocusedRowHandle;
                string fieldName = (string)columnTransformationList.GetData(row, (int)ColumnIndices.Input);
                var transform = columnTransformationList[row];

                // The form can ask for rebuilds while it is open through OnWordSmithChanged, which
                // is bound to an OnDiagramChanged overload.
                var form = new WordSmithForm(ActiveDataSource, fieldName, transform.WordSmithVisualizator);
                form.OnWordSmithChanged = OnDiagramChanged;

                // After the form closes, the diagram is rebuilt when word smith was switched on or
                // off, or when it is on and its settings changed. Otherwise the preview is only
                // refreshed.
                bool prevUseWordSmithValue = transform.UseWordSmith;
                form.ShowDialog();
                if (prevUseWordSmithValue != transform.UseWordSmith)
                {
                    OnDiagramChanged(false);
                }
                else if (transform.UseWordSmith && form.IsWordSmithChanged)
                {
                    OnDiagramChanged(false);
                }
                else
                {
                    transformedDataGrid.Refresh();
                }
            }
        }

        private void regExButtonEdit_OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Both regex buttons share this handler. The output-format caption opens the output
            // editor, and every other button edits the expression.
            if (EditOutputButtonCaption.Equals(e.Button.Caption, StringComparison.OrdinalIgnoreCase))
            {
                EditRegularExpressionOutput();
            }
            else
            {
                EditRegularExpression();
            }
        }

        private void EditRegularExpression()
        {
            var view = GetActiveColumnGridView();
            var transformedDataGrid = GetActiveTransformedDataGrid();
            if (transformedDataGrid != null)
            {
                var columnTransformationList = view.Tag as ColumnTransformationList;
                int row = view.FocusedRowHandle;
                string fieldName = (string)columnTransformationList.GetData(row, (int)ColumnIndices.Input);
                var transform = columnTransformationList[row];

                List<PatternBuilder.Storage.MsSqlStorage.Regexp> regexPatterns;
                string newExpression;
                string selectedRegexName;
                // The dialog gets a callback that raises the project's changed event. The row is
                // updated only when the dialog returns true.
                if (PatternBuilderDialogHelper.EditPattern(transform.RegExSettings.Expression, out regexPatterns,
                    out newExpression, out selectedRegexName, (sender, e) => _projectInfo.OnProjectChanged?.Invoke()))
                {
                    // Changing the expression resets the advanced output options and clears the
                    // format expression. The comparison ignores case, so "abc" to "ABC" keeps the
                    // existing format.
                    if (!transform.RegExSettings.Expression.Equals(newExpression, StringComparison.OrdinalIgnoreCase))
                    {
                        transform.RegExSettings.UseAdvancedFunctionality = false;
                        transform.RegExSettings.FormatExpression = string.Empty;
                    }

                    transform.RegExSettings.Expression = newExpression;
                    view.RefreshRow(row);
                    OnDiagramChanged(false);
                    transformedDataGrid.Refresh();
                }
            }
        }

        private void EditRegularExpressionOutput()
        {
            var view = GetActiveColumnGridView();
            var transformedDataGrid = GetActiveTransformedDataGrid();
            if (transformedDataGrid != null)
            {
                var columnTransformationList = view.Tag as ColumnTransformationList;
                int row = view.FocusedRowHandle;
                string fieldName = (string)columnTransformationList.GetData(row, (int)ColumnIndices.Input);
                var transform = columnTransformationList[row];

                string regularExpression = transform.RegExSettings.Expression;
                string formatExpression = transform.RegExSettings.FormatExpression;

                // The output dialog gets up to ten sample values of the field, and it edits the
                // row's RegExSettings object directly. The row and preview are refreshed only on
                // OK.
                var previewList = GetPreviewList(fieldName);

                using (var editRegexOutputDialog = new EditRegexOutputDialog(transform.RegExSettings, previewList))
                {
                    var result = editRegexOutputDialog.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    view.RefreshRow(row);
                    OnDiagramChanged(false);
                    transformedDataGrid.Refresh();
                }
            }
        }

        /// <summary>
        /// Scans the active source's input column from the top and collects up to ten non-empty
        /// values, converting non-strings with ToString. Example: the values null, "", "A", 5 give
        /// ["A", "5"]. Without an active source the list is empty.
        /// </summary>
        private List<string> GetPreviewList(string fieldName)
        {
            var result = new List<string>();
            var currentDataSource = ActiveDataSource;
            if (currentDataSource != null)
            {
                var colIndex = currentDataSource.InputTable[fieldName].Index;
                for (int i = 0, n = 0; i < currentDataSource.InputTable.RecordCount && n < 10; i++)
                {
                    var cellData = currentDataSource.InputTable.GetData(i, colIndex);

                    if (cellData != null)
                    {
                        var strData = cellData as string;
                        if (strData == null)
                        {
                            strData = cellData.ToString();
                        }

                        if (!string.IsNullOrEmpty(strData))
                        {
                            result.Add(strData);
                            n++;
                        }
                    }
                }
            }

            return result;
        }

        private async void exportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var transformedDataGrid = GetActiveTransformedDataGrid();
            var dataSourceInfo = ActiveDataSource;
            // An unprocessed source must be transformed first. Declining the prompt, an exception,
            // or a false result from the run all end the method without exporting.
            if (!dataSourceInfo.IsProcessed())
            {
                if (XtraMessageBox.Show("Data should be transformed before export. Do you want to start transformation process?", "Data is not transformed",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)  != DialogResult.Yes)
                {
                    return;
                }
                bool transformed;
                try
                {
                    transformed = await RunTransformationForDataSource(dataSourceInfo);
                }
                catch (Exception exc)
                {
                    Log.Error("Transformation before export did not complete", exc);
                    return;
                }
                if (!transformed)
                {
                    return;
                }
            }
            // Exports the source's transformed values table, with the preview grid passed along.
            ExportFormHelper.Export(dataSourceInfo.TransformedValuesTable, transformedDataGrid);
        }

        private async System.Threading.Tasks.Task<bool> RunTransformationForDataSource(DataSourceInfo dataSourceInfo)
        {
            bool res = false;
            try
            {
                // The progress handler is hooked onto the diagram creator only if it exists, and
                // the finally block unhooks it under the same condition.
                if (DataEvents.OnProgress != null)
                {
                    dataSourceInfo.DiagramCreator.OnTableProgress += DataEvents.OnProgress;
                }
                ProgressStarting?.Invoke();
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Percent, 1);                

                // The transformation runs on a pool thread with the shared cancellation token. If
                // the token is already cancelled, Task.Run cancels the task and the await throws,
                // which the export handler catches and logs.
                await System.Threading.Tasks.Task.Run(() =>
                    dataSourceInfo.RunTransformation(OperationModes.Normal), DataEvents.CancellationToken
                );
                res = true;
            }
            finally
            {
                DataEvents.AfterProgress?.Invoke();
                ProgressFinished?.Invoke();
                if (DataEvents.OnProgress != null)
                {
                    dataSourceInfo.DiagramCreator.OnTableProgress -= DataEvents.OnProgress;
                }
            }
            // A cancellation requested during the run returns false even after RunTransformation
            // returned normally.
            if (DataEvents.CancellationToken.IsCancellationRequested)
            {
                res = false;
            }
            return res;
        }

        private void ColumnsGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In-place editing of the column grid is cancelled when a subscriber refuses, and
            // allowed when there is none.
            e.Cancel = !this.DoOnUserTryingToChangeSourceData();
        }

        private void mergeFieldsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!DoOnUserTryingToChangeSourceData())
            {
                return;
            }

            // Uses the selected tab index as the project index. The form edits the source's
            // MergeBlocksStorage in place, and the diagram is rebuilt only on OK.
            int dataSourceIndex = mainTabControl.SelectedTabPageIndex;
            var dataSourceInfo = _projectInfo[dataSourceIndex];
            var diagramTableHelper = dataSourceInfo.DiagramCreator.DiagramVariableTableHelper;
            var mergeFieldsEditorForm = new MergeFieldsEditorForm()
            {
                AvailableFieldNames = diagramTableHelper.GetOutputNames(),
                MergeBlocksStorage = dataSourceInfo.MergeBlocksStorage
            };

            var result = mergeFieldsEditorForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                OnDiagramChanged(false);
            }
        }
        #endregion

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // An Excel 2007+ sheet holds 1,048,576 rows. A grid with that many rows or more is not
            // exported to .xlsx. The source is transformed synchronously on the UI thread before
            // the row count is checked.
            const int MaxExcelRows = 1048576;
            var gridView = GetActiveTransformedDataGridView();
            ((DataSourceInfo)gridView.Tag).RunTransformation(OperationModes.Normal);
            if (gridView.RowCount < MaxExcelRows)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Excel 2007 Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*";
                if (DialogResult.Cancel == dlg.ShowDialog())
                    return;
                string filePath = dlg.FileName;
                gridView.Export(ExportTarget.Xlsx, filePath);

            }
            else
            { 
                DevExpress.XtraEditors.XtraMessageBox.Show($"The maximum number of rows per Excel2007+ sheet ({MaxExcelRows}) exceeded.\n\nConsider exporting to another format.", "Export Not Possible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Proper Case
        /// <summary>
        /// Rebuilds each source that has at least one ProperCase transformation, since global
        /// options affect only those. Each rebuild selects its tab, and the preview of the source
        /// selected last is refreshed at the end. The loop variable is named e.
        /// </summary>
        private void InvokeDiagramChanged()
        {
            if(_projectInfo != null)
            {
                for (int e = 0; e < _projectInfo.DataSourceCount; e++)
                {
                    bool useProperCase = false;

                    for (int j = 0; j < _projectInfo[e].ColumnTransformationList.Count; j++)
                    {
                        if (_projectInfo[e].ColumnTransformationList[j].ProperCase)
                        {
                            useProperCase = true;
                            break;
                        }
                    }

                    if (useProperCase)
                    {
                        OnDiagramChanged(false, e);
                    }
                }

                // final refresh is required to display settings changes
                TransformedDataGrids[ActiveDataSource].Refresh(); 
            }
        }

        private void saveLayoutSimpleButton_Click(object sender, EventArgs e)
        {
            System.IO.FileStream fs = new System.IO.FileStream(@"d:\Downloads\__GARDELIO\__Connectors\test.xml", System.IO.FileMode.Create);
            DataTransformationGUI.GridLayoutSerializer.SaveLayout(GetActiveTransformedDataGridView(), fs);
            fs.Close();
        }

        private void restoreLayoutSimpleButton_Click(object sender, EventArgs e)
        {
            GetActiveTransformedDataGridView().RestoreLayoutFromXml(@"d:\Downloads\__GARDELIO\__Connectors\test.xml");
        }
        #endregion

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Adds an unbound object column named "Custom Column N" to the preview, with the
            // expression menu enabled so users can set its formula.
            var grid = GetActiveTransformedDataGridView();
            var cols = grid.Columns;
            GridColumn col = new GridColumn();
            col.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            col.FieldName = "Custom Column " + (++_currCustomColumnIndex).ToString();
            col.ShowUnboundExpressionMenu = true;
            col.Visible = true;
            cols.Add(col);
        }
        #region "tooltip"
        /// <summary>
        /// Shows a tooltip only over a row cell of a GridView whose row object is an int index
        /// inside the list, and only when the column's caption equals the Input column name.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            DevExpress.XtraGrid.GridControl control = e.SelectedControl as DevExpress.XtraGrid.GridControl;
            if (control != null)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = control.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view != null)
                {
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = view.CalcHitInfo(e.ControlMousePosition);
                    if (hit.InRowCell)
                    {
                        if (view.GetRow(hit.RowHandle) is int rowHandle)
                        {
                            ColumnTransformationList transformationList = (ColumnTransformationList)view.Tag;
                            if (0 <= rowHandle && rowHandle < transformationList.Count)
                            {
                                String colName = transformationList.GetColumnName((int)ColumnIndices.Input);
                                if (hit.Column.Caption.Equals(colName))
                                {
                                    
                                    // The mouse X is compared with the Input column's width, which
                                    // treats that column as leftmost. Example: a width of 200
                                    // shows the tooltip for X between 135 and 200 exclusive, the
                                    // area of the type glyph.
                                    int mousePos = e.ControlMousePosition.X;
                                    int inputColumnWidth = view.Columns[(int)ColumnIndices.Input].Width;
                                    if (mousePos > (inputColumnWidth-65) &&  mousePos < inputColumnWidth)
                                    {
                                        var cname = transformationList[rowHandle].ProfiledType.Description;
                                        // The tooltip key combines the row handle and the column
                                        // index with a bitwise OR. The text is the row's
                                        // profiled-type description.
                                        e.Info = new ToolTipControlInfo(hit.RowHandle | hit.Column.AbsoluteIndex, cname);

                                    }
                                }
                            }
                        }
                    }
                }
            } 
        }
        #endregion
    }
}
