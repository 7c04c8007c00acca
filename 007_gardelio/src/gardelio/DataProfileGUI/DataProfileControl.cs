/*
 * Shows one profiling tab per data source of an assigned project, plus a toolbar dropdown with one
 * run button per source and a final button that runs them all. AssignProject clears old state,
 * attaches each source, then subscribes to project and controller events. Attaching a source hooks
 * its events, adds a tab page, a ProfilerUserControl and a run button, and creates a profiler
 * wrapper. Four collections must stay aligned: ProfilerControls and Profilers are keyed by data
 * source, while tab pages and CreateProfileButtons are addressed by the source's position. Run
 * buttons hand a wrapper to DMController, and its ProfileCreated results are marshalled onto the
 * UI thread before they reach the tab's control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using VelviNex.ProcessingEngine.EventArgs;
using VelviNex.Engine.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using gardelio.Matching.Project;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using System.Text;

using gardelio.DataProfile;
using gardelio.Profiler;
using VelviNex.Core.Helpers;

using gardelio.Properties;

namespace gardelio.DataProfileGUI
{
    /// <summary>
    /// Implements IActivatable with an empty Activate, so activation has no effect on this control.
    /// </summary>
    public class DataProfileControl : XtraUserControl, IActivatable
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataProfileControl));
        /// <summary>
        /// The control shown on each source's tab page; DMController_ProfileCreated looks it up by
        /// the event's data source, and results for sources not in this map are dropped.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, ProfilerUserControl> ProfilerControls;
        /// <summary>
        /// One wrapper per attached source, created in InitDataSourceProfiler and disposed on
        /// removal, replacement, input-table change or Clear.
        /// </summary>
        private readonly Dictionary<DataSourceInfo, DataProfilerWrapper> Profilers;
        /// <summary>
        /// Kept in the same order as the tab pages, so one index from a project event addresses
        /// both; ReattachDataSourceButtons rebuilds the dropdown from this list.
        /// </summary>
        private readonly List<BarButtonItem> CreateProfileButtons;
        /// <summary>
        /// Set by AssignProject; the event and option handlers read the project through this field.
        /// </summary>
        private ProjectInfo _projectInfo;

        private IContainer components;
        private BarManager barManager;
        private Bar mainToolbar;
        private BarSubItem runProfilingBarSubItem;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarEditItem barEditItem1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarButtonItem allBarButtonItem;
        private BarButtonItem showInFolderBarButtonItem;
        private BarAndDockingController barAndDockingController;
        private XtraTabControl profileXtraTabControl;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private BarButtonItem patternOptionsBarButtonItem;

        #region Constructors

        public DataProfileControl()
        {
            // The designer adds two placeholder tab pages here; they stay until Clear runs, which
            // AssignProject does before adding data source tabs.
            InitializeComponent();

            ProfilerControls = new Dictionary<DataSourceInfo, ProfilerUserControl>();
            Profilers = new Dictionary<DataSourceInfo, DataProfilerWrapper>();
            CreateProfileButtons = new List<BarButtonItem>();
        }

        #endregion Constructors

        #region Public Methods

        public void AssignProject(ProjectInfo projectInfo)
        {
            // Clear must run before _projectInfo is overwritten: it unsubscribes through the old
            // project reference, and it removes the placeholder tabs so that tab i lines up with
            // data source i.
            Clear();
            _projectInfo = projectInfo;

            // With a null project the control stays empty and stays unsubscribed from project and
            // controller events.
            if (projectInfo == null) {
                Log.Debug("Null project assigned.");
                return;
            }

            // Sources are attached in project order, which gives the tab and button positions that
            // later remove and replace events use.
            for (var i = 0; i < _projectInfo.DataSourceCount; ++i)
                AttachDataSource(_projectInfo[i]);

            SubscribeToProjectEvents();
            // DMController.ProfileCreated is a static event; Clear removes this handler, so
            // repeated AssignProject calls add it only once.
            SubscribeToControllerEvents();

            Log.Debug($"Project \"{projectInfo.ProjectName}\" assigned.");
        }

        #endregion Public Methods

        /// <summary>
        /// Hooks events, then builds the tab and button, then creates the profiler; a null source
        /// is ignored.
        /// </summary>
        private void AttachDataSource(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null)
                return;

            SubscribeToDataSourceEvents(dataSourceInfo);
            AddDataSourceControls(dataSourceInfo);
            InitDataSourceProfiler(dataSourceInfo);

            Log.Debug($"Data source \"{dataSourceInfo.Name}\" attached.");
        }

        /// <summary>
        /// dataSourceIndex must be the position the source held, because both the tab page and the
        /// run button are removed by that position. The profiler is looked up with the indexer, so
        /// the source must have been attached.
        /// </summary>
        private void DetachDataSource(DataSourceInfo dataSourceInfo, int dataSourceIndex)
        {
            if (dataSourceInfo == null)
                return;

            UnsubscribeFromDataSourceEvents(dataSourceInfo);

            ProfilerControls.Remove(dataSourceInfo);

            Profilers[dataSourceInfo].Dispose();
            Profilers.Remove(dataSourceInfo);

            // Removal is by position, not by matching the page to the source.
            profileXtraTabControl.TabPages.RemoveAt(dataSourceIndex);

            CreateProfileButtons.RemoveAt(dataSourceIndex);
            // The dropdown is rebuilt so the removed button's link disappears and the remaining
            // buttons keep their order.
            ReattachDataSourceButtons();

            Log.Debug($"Data source \"{dataSourceInfo.Name}\" detached.");
        }

        /// <summary>
        /// Keeps the tab page at targetDataSourceIndex and swaps its contents, so no other position
        /// shifts. For example, replacing the source at index 1 of three changes only tab 1 and
        /// button 1; tabs 0 and 2 stay as they are.
        /// </summary>
        private void ReplaceDataSource(DataSourceInfo replacementDataSource, DataSourceInfo targetDataSource, int targetDataSourceIndex)
        {
            UnsubscribeFromDataSourceEvents(targetDataSource);

            ProfilerControls.Remove(targetDataSource);
            Profilers[targetDataSource].Dispose();
            Profilers.Remove(targetDataSource);

            // Caption is the alias, or the input table name when the alias is empty.
            var replacementDataSourceName = GetDataSourceCaption(replacementDataSource);
            // A new button is built because the old button's click handler is bound to the old
            // source.
            var replacementDataSourceButton = CreateDataSourceButton(replacementDataSource, replacementDataSourceName);
            CreateProfileButtons[targetDataSourceIndex] = replacementDataSourceButton;
            ReattachDataSourceButtons();

            var replacementDataSourceProfilerControl = new ProfilerUserControl();
            replacementDataSourceProfilerControl.AssignDataSource(replacementDataSource);
            replacementDataSourceProfilerControl.Dock = DockStyle.Fill;

            var profilerControlTabPage = (Control)profileXtraTabControl.TabPages[targetDataSourceIndex];
            // Removes the old profiler control from the page before the new one is docked into it.
            profilerControlTabPage.Controls.Clear();
            profilerControlTabPage.Controls.Add(replacementDataSourceProfilerControl);

            profilerControlTabPage.Name = replacementDataSourceName;
            profilerControlTabPage.Text = replacementDataSourceName;

            // Registered under the new source so ProfileCreated results for it reach this control.
            ProfilerControls.Add(replacementDataSource, replacementDataSourceProfilerControl);

            // The old wrapper was already disposed above; this creates a wrapper for the new
            // source's input table.
            InitDataSourceProfiler(replacementDataSource);

            // Subscribing last means no events from the new source are handled until its controls
            // and profiler exist.
            SubscribeToDataSourceEvents(replacementDataSource);
        }

        #region SubscribeToEvents

        /// <summary>
        /// Does nothing when no project is assigned.
        /// </summary>
        private void SubscribeToProjectEvents()
        {
            if (_projectInfo == null)
                return;

            _projectInfo.DataSourceAdded += ProjectInfo_DataSourceAdded;
            _projectInfo.DataSourceRemoved += ProjectInfo_DataSourceRemoved;
            _projectInfo.DataSourceReplaced += ProjectInfo_DataSourceReplaced;
        }

        private void UnsubscribeFromProjectEvents()
        {
            if (_projectInfo == null)
                return;

            _projectInfo.DataSourceAdded -= ProjectInfo_DataSourceAdded;
            _projectInfo.DataSourceRemoved -= ProjectInfo_DataSourceRemoved;
            _projectInfo.DataSourceReplaced -= ProjectInfo_DataSourceReplaced;
        }

        /// <summary>
        /// Hooks the input-table change pair and alias changes; Unsubscribe removes the same three
        /// handlers.
        /// </summary>
        private void SubscribeToDataSourceEvents(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null)
                return;

            dataSourceInfo.DoOnInputTableChanging += DataSourceInfo_OnInputTableChanging;
            dataSourceInfo.DoOnInputTableChanged += DataSourceInfo_OnInputTableChanged;
            dataSourceInfo.AliasChanged += DataSourceInfo_AliasChanged;
        }

        private void UnsubscribeFromDataSourceEvents(DataSourceInfo dataSourceInfo)
        {
            if (dataSourceInfo == null)
                return;

            dataSourceInfo.DoOnInputTableChanging -= DataSourceInfo_OnInputTableChanging;
            dataSourceInfo.DoOnInputTableChanged -= DataSourceInfo_OnInputTableChanged;
            dataSourceInfo.AliasChanged -= DataSourceInfo_AliasChanged;
        }

        /// <summary>
        /// Static controller event, shared by every instance of this control.
        /// </summary>
        private void SubscribeToControllerEvents()
        {
            DMController.ProfileCreated += DMController_ProfileCreated;
        }

        private void UnsubscribeFromControllerEvents()
        {
            DMController.ProfileCreated -= DMController_ProfileCreated;
        }

        #endregion SubscribeToEvents

        #region Event Handlers

        private void ProjectInfo_DataSourceAdded(object sender, DataSourceAddedEventArgs e)
        {
            AttachDataSource(e.DataSourceInfo);
        }

        private void ProjectInfo_DataSourceRemoved(object sender, DataSourceRemovedEventArgs e)
        {
            DetachDataSource(e.DataSourceInfo, e.DataSourceIndex);
        }

        private void ProjectInfo_DataSourceReplaced(object sender, DataSourceReplacedEventArgs e)
        {
            ReplaceDataSource(e.NewDataSourceInfo, e.OldDataSourceInfo, e.OldDataSourceIndex);
        }

        /// <summary>
        /// Matches the tab and button by their current text equal to the old alias, so only the
        /// first match of each is renamed. Tab Name is not changed, and AssignProfiler selects tabs
        /// by Name.
        /// </summary>
        private void DataSourceInfo_AliasChanged(object sender, AliasChangedEventArgs e)
        {
            // Update profiler tab.
            var tabPageOld = profileXtraTabControl.TabPages.FirstOrDefault(p => p.Text == e.OldValue);
            if (tabPageOld != null)
                tabPageOld.Text = e.NewValue;

            // Update add profile button.
            var dataSourceButtonOld = CreateProfileButtons.FirstOrDefault(btn => btn.Caption == e.OldValue);
            if (dataSourceButtonOld != null)
                dataSourceButtonOld.Caption = e.NewValue;
        }

        /// <summary>
        /// The wrapper is disposed before the input table changes but stays in Profilers, so
        /// OnInputTableChanged can reset that same instance. Sources of other types are ignored.
        /// </summary>
        private void DataSourceInfo_OnInputTableChanging(DataSourceInfoCore dataSourceInfoCore)
        {
            var changingDataSourceInfo = dataSourceInfoCore as DataSourceInfo;
            if (changingDataSourceInfo != null && Profilers.ContainsKey(changingDataSourceInfo))
                Profilers[changingDataSourceInfo].Dispose();
        }

        private void DataSourceInfo_OnInputTableChanged(DataSourceInfoCore dataSourceInfoCore)
        {
            var changedSourceInfo = dataSourceInfoCore as DataSourceInfo;
            // Reinitialises the existing wrapper with the new input table and the source's name,
            // so the dictionary entry and its key stay valid.
            if (changedSourceInfo != null && Profilers.ContainsKey(changedSourceInfo)) {
                Profilers[changedSourceInfo].ResetProfiler(changedSourceInfo.InputTable, changedSourceInfo.Name);
            }
        }

        /// <summary>
        /// Only events for the task named "Running profiling" are handled, compared
        /// case-insensitively. FINISHED binds the wrapper to the source's control, WARNING clears
        /// that control, FAILED shows the wrapper's last error, and any other state is ignored.
        /// </summary>
        private void DMController_ProfileCreated(object sender, DataSourceProfiledEventArgs e)
        {
            if (!e.TaskName.Equals("Running profiling", StringComparison.InvariantCultureIgnoreCase))
                return;

            switch (e.TaskState) {
                case TaskState.State_FINISHED:
                    // Results for sources removed while profiling ran are skipped.
                    if (ProfilerControls.ContainsKey(e.DataSourceInfo)) {
                        var profilerControl = ProfilerControls[e.DataSourceInfo];
                        InvokeAssignProfiler(profilerControl, e.DataProfilerWrapper);
                    }
                    break;

                case TaskState.State_WARNING:
                    if (ProfilerControls.ContainsKey(e.DataSourceInfo)) {
                        var profilerControl = ProfilerControls[e.DataSourceInfo];
                        InvokeUnbindProfiler(profilerControl);
                    }
                    break;

                case TaskState.State_FAILED:
                    // Shows the wrapper's LastRunError text in a message box.
                    XtraMessageBox.Show(e.DataProfilerWrapper.LastRunError);
                    break;
            }
        }

        #endregion Event Handlers

        #region Initialization

        /// <summary>
        /// Needs an assigned project, because it reads the project name and the profiler pattern
        /// and dictionary options from it. Dictionary.Add throws if the source already has a
        /// profiler.
        /// </summary>
        private void InitDataSourceProfiler(DataSourceInfo dataSourceInfo)
        {
            DataProfilerWrapperGui profiler = new DataProfilerWrapperGui(_projectInfo.ProjectName, dataSourceInfo.Name, dataSourceInfo.InputTable, true,
                _projectInfo.ProfilerPatternOptions, _projectInfo.ProfilerDictionaryOptions);
            Profilers.Add(dataSourceInfo, profiler);
        }

        [Obsolete]
        private void onDataSourceInputTableChanged(DataSourceInfoCore dataSourceInfo)
        {
            // Sources that are not DataSourceInfo, or have no profiler, are ignored.
            var ds = dataSourceInfo as DataSourceInfo;
            if (ds != null && Profilers.ContainsKey(ds))
                Profilers[ds].ResetProfiler(ds.InputTable, dataSourceInfo.Name);
        }

        /// <summary>
        /// Attaches every source of the given project without clearing existing tabs, buttons or
        /// profilers, and without subscribing to project or controller events.
        /// </summary>
        [Obsolete]
        public void Add(ProjectInfo projectInfo, bool loading = false)
        {
            _projectInfo = projectInfo;

            for (var i = 0; i < _projectInfo.DataSourceCount; ++i)
                AttachDataSource(_projectInfo[i]);
        }

        /// <summary>
        /// Removes the tab and button at dataSourceIndex, then disposes and drops every profiler
        /// whose source is no longer in the project.
        /// </summary>
        [Obsolete]
        public void Remove(int dataSourceIndex)
        {
            profileXtraTabControl.TabPages.RemoveAt(dataSourceIndex);

            // The keys are copied to a list first because the loop removes entries from
            // ProfilerControls and Profilers, and changing a Dictionary while enumerating its keys
            // throws.
            foreach (var dataSource in ProfilerControls.Keys.ToList().Except(_projectInfo.OfType<DataSourceInfo>()).ToList()) {
                if (dataSource == null)
                    continue;

                ProfilerControls.Remove(dataSource);

                Profilers[dataSource].Dispose();
                Profilers.Remove(dataSource);
            }

            CreateProfileButtons.RemoveAt(dataSourceIndex);
            ReattachDataSourceButtons();
        }

        /// <summary>
        /// Detaches and then attaches, so the new source's tab and button are appended at the end
        /// instead of taking the old position.
        /// </summary>
        [Obsolete]
        public void ReplaceDataSource(DataSourceInfo oldSource, int oldSourceIndex, DataSourceInfo newSource)
        {
            DetachDataSource(oldSource, oldSourceIndex);
            AttachDataSource(newSource);
        }

        [Obsolete]
        internal void RefreshDataSourceNames(object sender, AliasChangedEventArgs e)
        {
            // Rewrites every tab and button caption from the project's alias at the same index, so
            // it relies on tabs, buttons and project sources having the same count and order.
            for (var i = 0; i < profileXtraTabControl.TabPages.Count; ++i) {
                profileXtraTabControl.TabPages[i].Text = _projectInfo[i].Alias;
                CreateProfileButtons[i].Caption = _projectInfo[i].Alias;
            }
        }

        private string GetDataSourceCaption(DataSourceInfo dsi)
        {
            // Used for both the tab caption and the button caption, which is why alias changes can
            // match tabs and buttons by text.
            return string.IsNullOrEmpty(dsi.Alias) ? dsi.InputTable.Name : dsi.Alias;
        }

        private void AddDataSourceControls(DataSourceInfo dataSourceInfo)
        {
            var dataSourceName = GetDataSourceCaption(dataSourceInfo);

            var profilerControlTabPage = new XtraTabPage();
            // The page, control and button are appended in that order, which keeps each at the
            // same index as the source.
            profileXtraTabControl.TabPages.Add(profilerControlTabPage);
            profilerControlTabPage.Name = dataSourceName;
            profilerControlTabPage.Text = dataSourceName;

            var profilerControl = new ProfilerUserControl();
            profilerControl.AssignDataSource(dataSourceInfo);
            profilerControl.Dock = DockStyle.Fill;
            profilerControlTabPage.Controls.Add(profilerControl);
            ProfilerControls.Add(dataSourceInfo, profilerControl);

            var createProfileButton = CreateDataSourceButton(dataSourceInfo, dataSourceName);
            CreateProfileButtons.Add(createProfileButton);
            ReattachDataSourceButtons();
        }

        private BarButtonItem CreateDataSourceButton(DataSourceInfo dataSourceInfo, string dataSourceName)
        {
            var result = new BarButtonItem(barManager, dataSourceName);
            // The lambda captures this source, so the button always profiles the source it was
            // created for.
            result.ItemClick += (o, e) => CreateDataProfile(dataSourceInfo);
            return result;
        }

        private void ReattachDataSourceButtons()
        {
            // All links are removed and re-added in list order, so the dropdown follows
            // CreateProfileButtons exactly.
            runProfilingBarSubItem.ClearLinks();

            foreach (var profileButton in CreateProfileButtons)
                runProfilingBarSubItem.AddItem(profileButton);

            // A new all-sources button is created on every rebuild and is always the last entry.
            AddAllSourcesButton();
        }

        private void AddAllSourcesButton()
        {
            // Caption text comes from the application resources.
            var result = new BarButtonItem(barManager, Resources.DataProfileControlAllDataSourcesText);
            result.ItemClick += (o, e) => CreateAllProfiles();
            runProfilingBarSubItem.AddItem(result);
        }

        #endregion Initialization

        #region Profiling

        private void CreateDataProfile(DataSourceInfo dataSourceInfo)
        {
            DataProfilerWrapperGui profiler;
            // Returns without doing anything when the source has no profiler or its profiler is
            // not a GUI wrapper.
            if (!Profilers.ContainsKey(dataSourceInfo) || (profiler = Profilers[dataSourceInfo] as DataProfilerWrapperGui) == null)
                return;

            // A profile that has already completed is rerun only if the user answers Yes to the
            // recreate prompt.
            if (profiler.ExecutionStatus == ProfilerExecutionStatus.Complete &&
                DialogResult.Yes != XtraMessageBox.Show(Resources.DataProfileControlRecreateProfileText,
                    Resources.DataProfileControlRecreateProfileCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            // Lets pending window messages, such as repainting after the prompt closes, run before
            // profiling starts.
            Application.DoEvents();
            DMController.RunProfiling(dataSourceInfo, profiler);
        }

        private void CreateAllProfiles()
        {
            var dataSourcesMissingName = new StringBuilder();
            var anyMissingName = false;
            var recreateExistingProfile = false;

            // The prompt appears only when at least one profiler has left the NotStarted state.
            var containsExistingProfile = Profilers.Values.Any(p => p.ExecutionStatus != ProfilerExecutionStatus.NotStarted);
            if (containsExistingProfile) {
                var result = XtraMessageBox.Show(Resources.DataProfileControlCreateProfilesText,
                    Resources.DataProfileControlCreateProfilesCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Cancel aborts. No sets recreateExistingProfile, so every source is queued. Yes
                // skips completed profiles. For example, with three sources and one Complete, Yes
                // queues two and No queues three.
                if (result == DialogResult.Cancel)
                    return;
                if (result == DialogResult.No)
                    recreateExistingProfile = true;
            }

            var profilerWrappers = new Dictionary<DataSourceInfo, DataProfilerWrapperGui>();
            foreach (var profilerWrapperPair in Profilers) {
                var wrapper = profilerWrapperPair.Value as DataProfilerWrapperGui;
                if (wrapper == null)
                    continue;

                // Profilers with any status other than Complete are always queued.
                if (!recreateExistingProfile && wrapper.ExecutionStatus == ProfilerExecutionStatus.Complete)
                    continue;

                var dataSource = profilerWrapperPair.Key;
                profilerWrappers.Add(dataSource, wrapper);
            }
            Application.DoEvents();
            // The whole filtered set goes to DMController in one call.
            DMController.RunMassProfiling(profilerWrappers);
            // Selects the first tab after the run starts.
            profileXtraTabControl.SelectedTabPageIndex = 0;

            if (anyMissingName)
                XtraMessageBox.Show(dataSourcesMissingName.ToString());
        }

        private void InvokeAssignProfiler(ProfilerUserControl profilerControl, DataProfilerWrapper dataProfiler)
        {
            // Invoke blocks the calling thread until AssignProfiler has run on the UI thread.
            if (InvokeRequired) {
                Invoke(new MethodInvoker(() => AssignProfiler(profilerControl, dataProfiler)));
                return;
            }

            AssignProfiler(profilerControl, dataProfiler);
        }

        /// <summary>
        /// Same marshalling as InvokeAssignProfiler, for clearing a control after a warning.
        /// </summary>
        private void InvokeUnbindProfiler(ProfilerUserControl profilerControl)
        {
            if (InvokeRequired) {
                Invoke(new MethodInvoker(() => UnbindProfiler(profilerControl)));
                return;
            }

            UnbindProfiler(profilerControl);
        }

        /// <summary>
        /// Binds the finished wrapper to the control, then selects the tab whose Name equals the
        /// profiler's data source name, ignoring case. Tab Name is the caption set when the tab was
        /// built.
        /// </summary>
        private void AssignProfiler(ProfilerUserControl profilerControl, DataProfilerWrapper dataProfiler)
        {
            try {
                profilerControl.AssignProfiler(dataProfiler);

                // Refresh profiler tab page.
                profileXtraTabControl.SelectedTabPage = profileXtraTabControl.TabPages.FirstOrDefault(tp => tp.Name.Equals(dataProfiler.Profiler.DataSourceName, StringComparison.CurrentCultureIgnoreCase));
            }
            catch (Exception ex) {
                // Any failure in binding or selecting is logged with its exception and reported to
                // the user with a generic error message.
                Log.Error(ex.Message, ex);
                XtraMessageBox.Show(Resources.DataProfileControlProfilingErrorText, Resources.DataProfileControlProfilingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A null control is ignored.
        /// </summary>
        private void UnbindProfiler(ProfilerUserControl profilerControl)
        {
            if (profilerControl == null)
                return;

            profilerControl.Clear();
        }

        private void OpenAutogeneratedReportsFolder()
        {
            // Opens the autosave folder with the system shell only if the folder exists; otherwise
            // the click does nothing.
            if (Directory.Exists(ProfilerUserControl.AutosaveFolder))
                Process.Start(ProfilerUserControl.AutosaveFolder);
        }


        #endregion Profiling

        #region General Events

        /// <summary>
        /// Removes all tabs, including the designer placeholders, clears and drops each profiler
        /// control, disposes each wrapper, empties the dropdown and button list, and unhooks
        /// project and controller events. _projectInfo keeps its value.
        /// </summary>
        public void Clear()
        {
            if (profileXtraTabControl.TabPages != null && profileXtraTabControl.TabPages.Count > 0)
                profileXtraTabControl.TabPages.Clear();

            if (ProfilerControls != null) {
                // Each profiler control's own Clear runs before the map is emptied.
                ProfilerControls.ToList().ForEach(pc => pc.Value.Clear());
                ProfilerControls.Clear();
            }

            if (Profilers != null) {
                // Null wrappers are skipped through the null-conditional call.
                foreach (var p in Profilers)
                    p.Value?.Dispose();
                Profilers.Clear();
            }

            runProfilingBarSubItem.ClearLinks();
            CreateProfileButtons.Clear();

            // Unsubscribing uses the current _projectInfo, which is why AssignProject calls Clear
            // before replacing it.
            UnsubscribeFromProjectEvents();
            UnsubscribeFromControllerEvents();

            Log.Debug("Control cleared.");
        }

        #endregion General Events

        #region IActivatable

        public void Activate()
        {
        }

        #endregion IActivatable

        private void showInFolderBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Logs the click through LogHelper before opening the folder.
            LogHelper.Click(Log, nameof(showInFolderBarButtonItem));

            OpenAutogeneratedReportsFolder();
        }

        private void patternOptionsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LogHelper.Click(Log, nameof(patternOptionsBarButtonItem));

            // The dialog receives the project's current pattern and dictionary options, the same
            // properties InitDataSourceProfiler reads when it builds profilers.
            using (var dialog = new PatternOptionsDialog(_projectInfo.ProfilerPatternOptions, _projectInfo.ProfilerDictionaryOptions)) {
                dialog.ShowDialog();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Releases the designer container and the base control; Clear is where profiler wrappers
        /// are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the top toolbar with the run dropdown, show-in-folder and pattern-options
        /// buttons, and adds two placeholder tab pages. Items use Ids 0 to 4, which matches
        /// MaxItemId 5.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DataProfileControl));
            barManager = new BarManager(components);
            mainToolbar = new Bar();
            runProfilingBarSubItem = new BarSubItem();
            showInFolderBarButtonItem = new BarButtonItem();
            patternOptionsBarButtonItem = new BarButtonItem();
            barAndDockingController = new BarAndDockingController(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barEditItem1 = new BarEditItem();
            repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            allBarButtonItem = new BarButtonItem();
            xtraTabPage2 = new XtraTabPage();
            xtraTabPage1 = new XtraTabPage();
            profileXtraTabControl = new XtraTabControl();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)barAndDockingController).BeginInit();
            ((ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            ((ISupportInitialize)profileXtraTabControl).BeginInit();
            profileXtraTabControl.SuspendLayout();
            SuspendLayout();
            //
            // barManager
            //
            barManager.AllowCustomization = false;
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new Bar[] { mainToolbar });
            barManager.Controller = barAndDockingController;
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barEditItem1, runProfilingBarSubItem, allBarButtonItem, showInFolderBarButtonItem, patternOptionsBarButtonItem });
            barManager.MaxItemId = 5;
            barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemTextEdit1 });
            //
            // mainToolbar
            //
            mainToolbar.BarName = "Main Toolbar";
            mainToolbar.CanDockStyle = BarCanDockStyle.Top;
            mainToolbar.DockCol = 0;
            mainToolbar.DockRow = 0;
            mainToolbar.DockStyle = BarDockStyle.Top;
            mainToolbar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(runProfilingBarSubItem),
                new LinkPersistInfo(showInFolderBarButtonItem),
                new LinkPersistInfo(patternOptionsBarButtonItem)});
            mainToolbar.OptionsBar.AllowQuickCustomization = false;
            mainToolbar.OptionsBar.DisableCustomization = true;
            mainToolbar.OptionsBar.DrawBorder = false;
            mainToolbar.OptionsBar.DrawDragBorder = false;
            resources.ApplyResources(mainToolbar, "mainToolbar");
            //
            // runProfilingBarSubItem
            //
            resources.ApplyResources(runProfilingBarSubItem, "runProfilingBarSubItem");
            runProfilingBarSubItem.Id = 1;
            runProfilingBarSubItem.ImageOptions.Image = (Image)resources.GetObject("runProfilingBarSubItem.ImageOptions.Image");
            runProfilingBarSubItem.ItemAppearance.Normal.Font = (Font)resources.GetObject("runProfilingBarSubItem.ItemAppearance.Normal.Font");
            runProfilingBarSubItem.ItemAppearance.Normal.Options.UseFont = true;
            runProfilingBarSubItem.Name = "runProfilingBarSubItem";
            runProfilingBarSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            //
            // showInFolderBarButtonItem
            //
            resources.ApplyResources(showInFolderBarButtonItem, "showInFolderBarButtonItem");
            showInFolderBarButtonItem.Id = 3;
            showInFolderBarButtonItem.ImageOptions.Image = (Image)resources.GetObject("showInFolderBarButtonItem.ImageOptions.Image");
            showInFolderBarButtonItem.ItemAppearance.Normal.Font = (Font)resources.GetObject("showInFolderBarButtonItem.ItemAppearance.Normal.Font");
            showInFolderBarButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            showInFolderBarButtonItem.Name = "showInFolderBarButtonItem";
            showInFolderBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            showInFolderBarButtonItem.ItemClick += showInFolderBarButtonItem_ItemClick;
            //
            // patternOptionsBarButtonItem
            //
            resources.ApplyResources(patternOptionsBarButtonItem, "patternOptionsBarButtonItem");
            patternOptionsBarButtonItem.Id = 4;
            patternOptionsBarButtonItem.ImageOptions.Image = (Image)resources.GetObject("patternOptionsBarButtonItem.ImageOptions.Image");
            patternOptionsBarButtonItem.ItemAppearance.Normal.Font = (Font)resources.GetObject("patternOptionsBarButtonItem.ItemAppearance.Normal.Font");
            patternOptionsBarButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            patternOptionsBarButtonItem.Name = "patternOptionsBarButtonItem";
            patternOptionsBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            patternOptionsBarButtonItem.ItemClick += patternOptionsBarButtonItem_ItemClick;
            //
            // barAndDockingController
            //
            barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            barAndDockingController.PropertiesBar.DefaultGlyphSize = new Size(16, 16);
            barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new Size(32, 32);
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManager;
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManager;
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManager;
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManager;
            //
            // barEditItem1
            //
            resources.ApplyResources(barEditItem1, "barEditItem1");
            barEditItem1.Edit = repositoryItemTextEdit1;
            barEditItem1.Id = 0;
            barEditItem1.Name = "barEditItem1";
            //
            // repositoryItemTextEdit1
            //
            resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            //
            // allBarButtonItem
            //
            resources.ApplyResources(allBarButtonItem, "allBarButtonItem");
            allBarButtonItem.Id = 2;
            allBarButtonItem.Name = "allBarButtonItem";
            //
            // xtraTabPage2
            //
            xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(xtraTabPage2, "xtraTabPage2");
            //
            // xtraTabPage1
            //
            xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(xtraTabPage1, "xtraTabPage1");
            //
            // profileXtraTabControl
            //
            profileXtraTabControl.AppearancePage.Header.Font = (Font)resources.GetObject("profileXtraTabControl.AppearancePage.Header.Font");
            profileXtraTabControl.AppearancePage.Header.Options.UseFont = true;
            resources.ApplyResources(profileXtraTabControl, "profileXtraTabControl");
            profileXtraTabControl.Name = "profileXtraTabControl";
            profileXtraTabControl.SelectedTabPage = xtraTabPage1;
            profileXtraTabControl.TabPages.AddRange(new XtraTabPage[] { xtraTabPage1, xtraTabPage2 });
            //
            // DataProfileControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(profileXtraTabControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "DataProfileControl";
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)barAndDockingController).EndInit();
            ((ISupportInitialize)repositoryItemTextEdit1).EndInit();
            ((ISupportInitialize)profileXtraTabControl).EndInit();
            profileXtraTabControl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
