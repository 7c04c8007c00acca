/*
 * Main ribbon window that ties the project, data source, transformation, matching, results,
 * survivorship and export controls together. The constructor subscribes handlers to events from
 * these controls and from static helpers such as DataEvents, DMController and ExportFormHelper.
 * During long-running work, DoOnBeforeProgress disables navigation and unbinds grids that show
 * VirtualListDynamic sources; DoOnAfterProgress re-enables navigation and rebinds them, so each
 * call to one needs a later call to the other. After a match, InitResultControls passes the
 * project's match engine and result overwriters to the results, export and survivorship controls.
 * SafeInvoke moves UI changes onto the form's thread when an event arrives from another thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VelviNex.Api.Project;
using VelviNex.Api.Project.EventArguments;
using gardelio.AddressVerificationGUI;
using gardelio.AutoUpdate;
using gardelio.Data;
using gardelio.Data.DataTransformation;
using gardelio.DataProfileGUI;
using gardelio.DataSources;
using gardelio.DataSourcesGUI;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.Export;
using gardelio.Globalization;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Mailer;
using gardelio.Matching.Controls;
using gardelio.Matching.Forms;
using gardelio.Matching.Project;
using gardelio.Properties;
using gardelio.WaitForms;
using gardelio.Wizard;
using gardelio.XtraGridHelper;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using VelviNex.Common.UI.Contracts;
using VelviNex.Frames.ProgressFrame;
using VelviNex.SchedulerNamespace.Constants;
using VelviNex.SchedulerNamespace.Dialogs;
using VelviNex.SchedulerNamespace.Utilities.FileUtilities;
using DevExpress.LookAndFeel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using gardelio.ProgressControl;
using DevExpress.XtraGrid;
using VelviNex.Matching;
using gardelio.Engine;
using MatchDefinitionBuilderCore = gardelio.Matching.MatchDefinitionBuilderCore;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.Model;
using WindowsFormsSettings = DevExpress.XtraEditors.WindowsFormsSettings;
using EventArgs = System.EventArgs;

namespace gardelio
{
    internal partial class MainForm : RibbonForm
    {
        #region Private members

        /// <summary>
        /// Set in the constructor to the designer's DefaultLookAndFeel instance, then given the
        /// skin name from application settings; ExportFormHelper holds the same instance.
        /// </summary>
        public static UserLookAndFeel GlobalLookAndFeel;

        /// <summary>
        /// Created in the constructor with the SynchronizationContext current at that moment, so
        /// its alerts and message boxes are routed to the thread that built the form.
        /// </summary>
        private readonly DmeDownloadManager _dmeDownloadManager;
        /// <summary>
        /// Read from ProjectInfo in InitResultControls and handed to the results, final export and
        /// survivorship controls; null until a project with an engine is shown.
        /// </summary>
        private MatchEngine _matchEngine;

        /// <summary>
        /// Text of each root accordion element, in the order of menuAccordionControl.Elements;
        /// filled once by CreateMenuCaptionList.
        /// </summary>
        private List<string> _tabCaptions;

        /// <summary>
        /// Grid data sources removed by DetachGridViews, keyed by grid, so AttachGridViews can put
        /// them back. It is cleared at the start of each DoOnBeforeProgress run and is not cleared
        /// after restoring.
        /// </summary>
        private readonly Dictionary<GridControl, Object> _gridControlsDataSourcesDictionary =
            new Dictionary<GridControl, Object>();

        private readonly List<IEngineNotified> _notificationList = new List<IEngineNotified>();

        /// <summary>
        /// Initialised directly rather than through the ProjectInfo setter, so no pairs-count
        /// handler is attached to this first instance.
        /// </summary>
        private ProjectInfo _projectInfo = new ProjectInfo(null, null, null);

        /// <summary>
        /// Holds 1 for busy and 0 for idle; an int rather than a bool so Interlocked can operate on
        /// it.
        /// </summary>
        private volatile int _isBusy;
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MainForm));
        private static ProgressForm _progress;

        private RibbonControl ribbon;
        private RibbonPageGroup ribbonPageGroup1;
        private RibbonStatusBar ribbonStatusBar;
        private DefaultLookAndFeel defaultLookAndFeel;
        private RibbonPage ribbonPage1;
        private XtraTabControl mainXtraTabControl;
        private XtraTabPage startXtraTabPage;
        private GroupControl licensingGroupControl;
        private GroupControl projectsGroupControl;
        private LabelControl labelControl2;
        private SimpleButton registrationSimpleButton;
        private BarButtonItem saveBarButtonItem;
        private RibbonPageGroup ribbonPageGroup2;
        private ProjectListControl projectListControl;
        private LabelControl contactUsLabelControl;
        private BarButtonItem aboutBarButtonItem;
        private PanelControl projectListPanel;
        private PanelControl headerPanel;
        private BarButtonItem newBarButtonItem;
        private BarButtonItem openBarButtonItem;
        private BarButtonItem saveAsBarButtonItem;
        private ProgressUserControl progressUserControl;
        private ProgressBarControl trickProgressBarControl;
        private BarButtonItem helpBarButtonItem;
        private HelpProvider helpProvider;
        private XtraTabPage schedulerXtraTabPage;
        private VelviNex.SchedulerNamespace.SchedulerControl schedulerControl;
        private XtraTabPage standardizationXtraTabPage;
        private XtraTabPage dataSourcesToMatchXtraTabPage;
        private XtraTabPage scenarioXtraTabPage;
        private XtraTabPage deduplicationResultsXtraTabPage;
        private XtraTabPage survivorXtraTabPage;
        private XtraTabPage finalExportXtraTabPage;
        private TransformationControl transformationControl;
        private MatchingDataSourcePairsControl matchingDataSourcePairsControl;
        private MatchDefinitionBuilderControl matchDefinitionBuilderControl;
        private MatchingResultsControl matchingResultsControl;
        private SurvivorshipControl survivorshipControl;
        private FinalExportControl finalExportControl;
        private BarButtonItem closeProjectBarButtonItem;
        private NextBackCancelControl nextBackCancelControl;
        private BarButtonItem ExceptionMonitorBarButtonItem;
        private ToolTipController errorToolTipController;
        private BarButtonItem renameBarButtonItem;
        private XtraTabPage addressVerificationXtraTabPage;
        private AddressVerificationSettingsControl addressVerificationSettingsControl;
        private AlertControl mainAlertControl;
        private XtraTabPage dataProfileXtraTabPage;
        internal DataProfileControl dataProfileControl;
        private PanelControl mainStartPanel;
        private LabelControl welcomeLabelControl;
        private XtraTabPage dataImportXtraTabPage;
        private DataSourcesControl dataSourcesControl;
        private AccordionControl menuAccordionControl;
        private AccordionControlElement projectAccordionControlElement;
        private AccordionControlElement newProjectAccordionControlElement;
        private AccordionControlElement dataAccordionControlElement;
        private AccordionControlElement profileAccordionControlElement;
        private AccordionControlElement addressAccordionControlElement;
        private AccordionControlElement transformationAccordionControlElement;
        private AccordionControlElement configAccordionControlElement;
        private AccordionControlElement definitionsAccordionControlElement;
        private AccordionControlElement resultsAccordionControlElement;
        private AccordionControlElement overwriteAccordionControlElement;
        private AccordionControlElement exportAccordionControlElement;
        private AccordionControlElement schedulerAccordionControlElement;
        private ApplicationMenu applicationMenu;
        private SharedImageCollection menuSharedImageCollection;
        private BarButtonGroup barButtonGroup1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem settingsBarButtonItem;
        private AccordionControlElement openProjectAccordionControlElement;
        private AccordionControlElement closeProjectAccordionControlElement;
        private PictureBox logoPictureBox;
        private RibbonPageGroup ribbonPageGroup3;
        private LabelControl tabCaptionLabelControl;
        private AccordionControlSeparator accordionControlSeparator1;
        private AccordionControlElement appSettingsAccordionControlElement;
        private PanelControl panelControl1;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem2;
        private DevExpress.XtraRichEdit.RichEditControl avPromotionRichEdit;
        private AccordionControlElement resizeAccordionControlElement;
        private StyleController buttonStyle;
        private HyperlinkLabelControl infoHyperlinkLabel;
        private LabelControl registrationLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private StandaloneBarDockControl standaloneBarDockControl;
        private BarManager projectBarManager;
        private Bar projectBar;
        private BarLargeButtonItem newProjectButtonItem;
        private BarLargeButtonItem removeProjectButtonItem;
        private BarLargeButtonItem projectHistoryButtonItem;
        private BarLargeButtonItem refreshListButtonItem;
        private BarLargeButtonItem settingsButtonItem;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarLargeButtonItem openProjectButtonItem;
        private BarStaticItem barStaticItem1;
        private BarButtonItem barButtonItem4;
        private AlertButton alertButton1;
        private BarLargeButtonItem runProjectButtonItem;

        #endregion

        #region Form startup

        // ReSharper disable once InconsistentNaming
        internal MainForm()
        {
            // Must run first: every later statement uses controls that the designer code creates.
            InitializeComponent();

            DisplayProductNameOnTop();            
            
            CreateMenuTooltips();
            CreateMenuCaptionList();
            DrawDmeLogo();

            // The skin is applied after the shared instance is published, and it is the same
            // object ExportFormHelper received on the line below.
            GlobalLookAndFeel = defaultLookAndFeel.LookAndFeel;

            ExportFormHelper.StaticLookAndFeel = defaultLookAndFeel.LookAndFeel;

            GlobalLookAndFeel.SkinName = Matching.ApplicationSettings.SkinName;

            // Multicast handlers run in subscription order, so the form's own result setup in
            // onMatch runs before the final export control's handler.
            matchDefinitionBuilderControl.OnMatch += onMatch;
            matchDefinitionBuilderControl.OnMatch += finalExportControl.FinalExportControl_OnMatch;
            // Assigned with = rather than +=, so these replace any callback the control already
            // held.
            matchDefinitionBuilderControl.ProgressStarting = DoOnBeforeProgress;
            matchDefinitionBuilderControl.ProgressFinished = DoOnAfterProgress;

            projectListControl.OnProjectSelected += onProjectSelected;
            projectListControl.OnFocusedRowChanged += onFocusedRowChanged;
            projectListControl.OnProjectListActivated += OnProjectListActivated;
            ShowRegistrationInfo();

            // Routes the static DataEvents progress callbacks to progressUserControl; the control
            // argument plays no part in that wiring.
            AddDelegatesToProgressControls(this);
            progressUserControl.OnTotalProgressChanged += onTotalProgressChanged;
            progressUserControl.OnBeforeBeforeProgress += onBeforeProgress;
            progressUserControl.OnAfterAfterProgress += onAfterAfterProgress;

            schedulerControl.Enabled = true;
            SetTabsEnabledState();

            transformationControl.BeforeBeforeProgress += onBeforeProgress;
            transformationControl.AfterAfterProgress += onAfterAfterProgress;
            transformationControl.ProgressStarting = DoOnBeforeProgress;
            transformationControl.ProgressFinished = DoOnAfterProgress;

            matchingDataSourcePairsControl.OnUserTryingToChangeSourceData += DoOnUserTryingToChangeSourceData;
            matchDefinitionBuilderControl.OnDoMatch += DoMatch;
            matchDefinitionBuilderControl.OnTransform += DoTransform;
            matchingDataSourcePairsControl.OnTransform += DoTransform;
            nextBackCancelControl.IsVisible = false;

            // SynchronizationContext.Current is the context of the thread running this
            // constructor.
            _dmeDownloadManager = new DmeDownloadManager(mainAlertControl, SynchronizationContext.Current);
            _dmeDownloadManager.InstallationFilesDownloaded += dmeDownloadManager_InstallationFilesDownloaded;
            _dmeDownloadManager.ShowMessageBoxOnMainForm += _dmeDownloadManager_ShowMessageBoxOnMainForm;
            // Address verification handlers and data source change handlers are wired only when
            // that registration flag is set; otherwise these events have no subscriber here.
            if (Registration.IsAddressVerification)
            {
                addressVerificationSettingsControl.TabActivated += AddressVerificationSettingsControl_TabActivated;      
                
                this.dataSourcesControl.DataSourceAdding += DataSourcesControl_DataSourceAdding;
                this.dataSourcesControl.DataSourceRemoving += DataSourcesControl_DataSourceRemoving;

                this.dataSourcesControl.OnUserTryingToChangeSourceData += DoOnUserTryingToChangeSourceData;
            }

            ribbonStatusBar.SendToBack();

            // Preview creation goes through DoOnBeforeProgress and DoOnAfterProgress, which also
            // unbind and rebind grids, while profile creation only toggles the enabled state.
            DMController.PreviewCreating += (sender, args) => { DoOnBeforeProgress(); };
            DMController.PreviewCreated += (sender, args) => { DoOnAfterProgress(); };
            DMController.BeforeProfileCreating += (sender, args) => SafeInvoke(() => SetUiEnabledState(false));
            DMController.AfterProfileCreated += (sender, args) => SafeInvoke(() => SetUiEnabledState(true));

            ExportFormHelper.ExportCompleted += ExportForm_ExportCompleted;
        }

        /// <summary>
        /// Only successful exports to Excel are appended as a shared data source; any other export
        /// type, or a failed export, is ignored.
        /// </summary>
        private void ExportForm_ExportCompleted(object sender, ExportCompletedEventArgs e)
        {
            if (e.Exported && e.SourceType == SourceDb.Excel)
            {
                this.dataSourcesControl.AppendSharedDataSource(
                    e.FileName, 
                    e.TableName, 
                    e.OriginalConfiguration, 
                    e.FilterString, 
                    e.TableOverwritten);
            }
        }

        /// <summary>
        /// When the address verification flag is not set, the logo the designer assigned is left as
        /// it is.
        /// </summary>
        private void DrawDmeLogo()
        {
            if (Registration.IsAddressVerification)
            {
                logoPictureBox.Image = Resources.DmeAvLogo;
            }
        }

        /// <summary>
        /// Walks only the root elements of the accordion; a group element with non-empty text gets
        /// that text as its hint, and other elements keep their hint.
        /// </summary>
        private void CreateMenuTooltips()
        {
            foreach (AccordionControlElement element in menuAccordionControl.Elements)
            {
                if (element.Style == ElementStyle.Group && !String.IsNullOrEmpty(element.Text))
                {
                    element.Hint = element.Text;
                }
            }
        }

        /// <summary>
        /// Copies Text as-is, so an element with null text adds a null entry and the list stays in
        /// step with the element positions.
        /// </summary>
        private void CreateMenuCaptionList()
        {
            _tabCaptions = menuAccordionControl.Elements.Select(el => el.Text).ToList();
        }

        /// <summary>
        /// Acts only when a project is loaded and the event carries a data source with an input
        /// table; otherwise pairs and mappings are left untouched.
        /// </summary>
        private void DataSourcesControl_DataSourceAdding(object sender, DataSourceInfoEventArgs e)
        {
            if (this.ProjectInfo != null && e.DataSourceInfo != null && e.DataSourceInfo.InputTable != null)
            {
                // The count is read while the event is raised, before the data source list
                // changes; the receiving method does not use it.
                int oldCount = this.ProjectInfo != null ? this.ProjectInfo.DataSourceCount : 0;
                ConnectorControl_DataSourceAddedOrRemoved(oldCount);
            }
        }

        /// <summary>
        /// Unlike the adding handler, this runs for every removal without checking the event data.
        /// </summary>
        private void DataSourcesControl_DataSourceRemoving(object sender, DataSourceInfoEventArgs e)
        {
            int oldCount = this.ProjectInfo != null ? ProjectInfo.DataSourceCount : 0;
            ConnectorControl_DataSourceAddedOrRemoved(oldCount);
        }

        /// <summary>
        /// Refreshes the export data set list, then regenerates connected source pairs, rebuilds
        /// the pairs view and reruns the initial mapping. Pairs have to exist before Rebuild and
        /// InitialMapping work from them. It reads ProjectInfo.MatchDefinitionBuilder without a
        /// null check, so a project is required.
        /// </summary>
        private void ConnectorControl_DataSourceAddedOrRemoved(int dataSourceCount)
        {
            this.finalExportControl.RefreshDataSetCheckEditList();

            ProjectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.Connected, true);
            ProjectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.Rebuild();
            ProjectInfo.MatchDefinitionBuilder.InitialMapping();
        }

        #endregion

        #region Delegates

        private void AddDelegatesToProgressControls(Control control)
        {
            DataEvents.BeforeProgress = progressUserControl.BeforeProgress;
            DataEvents.OnProgress = progressUserControl.OnProgress;
            DataEvents.AfterProgress = progressUserControl.AfterProgress;
        }

        #endregion

        #region Public details

        /// <summary>
        /// Setting a non-null project subscribes onPairsCountChanged to that project's pairs
        /// visualizer, so the value needs a non-null MatchDefinitionBuilder; setting null only
        /// clears the field.
        /// </summary>
        public ProjectInfo ProjectInfo
        {
            get { return _projectInfo; }
            set
            {
                _projectInfo = value;
                if (_projectInfo != null)
                {
                    _projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.OnPairsCountChanged +=
                        onPairsCountChanged;
                }
            }
        }

        public string SettingsFileName { get; set; }

        /// <summary>
        /// True only when the field holds 1.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy == 1; }
            set
            {
                // The comparand is the value just read, so the exchange normally stores 1 for true
                // and 0 for false.
                Interlocked.CompareExchange(ref _isBusy, value ? 1 : 0, _isBusy);
            }

        }

        #endregion

        #region UI

        /// <summary>
        /// The total progress value is passed unchanged as the progress bar's EditValue.
        /// </summary>
        private void onTotalProgressChanged(double value)
        {
            trickProgressBarControl.EditValue = value;
        }

        /// <summary>
        /// Disables the same four areas as SetUiEnabledState(false) but does not unbind grids.
        /// </summary>
        private void onBeforeProgress()
        {
            mainXtraTabControl.Enabled = false;
            menuAccordionControl.Enabled = false;
            ribbon.Enabled = false;
            nextBackCancelControl.Enabled = false;
        }

        private void onAfterAfterProgress()
        {
            // Pending window messages are pumped while the tab control, menu, ribbon and
            // navigation buttons are still disabled, and only then are they re-enabled.
            Application.DoEvents();

            mainXtraTabControl.Enabled = true;
            menuAccordionControl.Enabled = true;
            ribbon.Enabled = true;

            nextBackCancelControl.Enabled = true;
        }

        /// <summary>
        /// Chooses the status text from registration state. With a key, an expired registration
        /// shows the expired message; otherwise the remaining days come from the expiry date
        /// returned by Check minus today, truncated to whole days by TimeSpan.Days. For example, an
        /// expiry 10 days and a few hours away shows 10. The unlimited demo text is checked first,
        /// then demo extension, then the normal end-of-registration text. Without a key, an
        /// unexpired trial shows the days left and the trial length; an expired trial leaves the
        /// label as it was.
        /// </summary>
        private void ShowRegistrationInfo()
        {
            if (Registration.KeyExists)
            {
                if (Registration.GlobalRegistrationInstance.Expired)
                {
                    registrationLabel.Text = Localizer.SplashScreen.Messages.RegistrationExpired;
                    return;
                }
                DateTime expireDate;
                Registration.GlobalRegistrationInstance.Check(out expireDate);

                TimeSpan timeSpanBeforeExpire = expireDate.Subtract(DateTime.Today);

                int remainingDays = timeSpanBeforeExpire.Days;
                if (Registration.UnlimitedDemo)
                {
                    registrationLabel.Text = Localizer.SplashScreen.Messages.UnlimitedDemoOnPart1 + " " +
                                             remainingDays + " " + Localizer.SplashScreen.Messages.UnlimitedDemoOnPart2;
                    return;
                }
                if (Registration.DemoExtension)
                {
                    registrationLabel.Text = Localizer.SplashScreen.Messages.DemoOnPart1 + " " + remainingDays + " " +
                                             Localizer.SplashScreen.Messages.DemoOnPart2;
                    return;
                }
                registrationLabel.Text = Localizer.SplashScreen.Messages.RegistrationEndsInPart1 + " " + remainingDays +
                                         " " + Localizer.SplashScreen.Messages.RegistrationEndsInPart2;
                return;
            }
            if (!Registration.GlobalRegistrationInstance.Expired)
            {
                registrationLabel.Text = Localizer.SplashScreen.Messages.TrialDaysRemainingPart1 + " " +
                                         Registration.GlobalRegistrationInstance.Remains +
                                         " " + Localizer.SplashScreen.Messages.TrialDaysRemainingPart2 + " " +
                                         Registration.GlobalRegistrationInstance.TrialPeriod +
                                         " " + Localizer.SplashScreen.Messages.TrialDaysRemainingPart3;
            }
        }

        /// <summary>
        /// Marks input and results as consistent, may start an e-mail without waiting for it, then
        /// sets up the result controls as for a new match.
        /// </summary>
        private void onMatch(DateTime startTime, TimeSpan timeSpan)
        {
            ProjectInfo.AreTheInputDataAndMatchResultConsistent = true;
           
            if (ProjectInfo.MatchDefinitionBuilder != null && ProjectInfo.MatchDefinitionBuilder.AutogenerateReport)
            {
                // The task is discarded, so the match flow does not wait for the mail, and any
                // exception it raises is not observed here.
                var _ = SendEmailNotification(timeSpan);
            }
            InitResultControls(timeSpan, true);
        }

        /// <summary>
        /// runTime is now minus the match duration, which gives an estimated start. For a 20-minute
        /// match it is 20 minutes before now. The report path comes from
        /// ReportCreator.AutoSaveFullFileName.
        /// </summary>
        private async Task SendEmailNotification(TimeSpan timeSpan)
        {
            var runTime = DateTime.Now - timeSpan;
            var savedFileName = ReportCreator.AutoSaveFullFileName;
            IDmeMailer mailer = new MailerToOffice();
            await mailer.SendOnMatchNotification(ProjectInfo.ProjectName, runTime, timeSpan, savedFileName);
        }

        #region Matching

        /// <summary>
        /// Always gives the current project to the results control. With a match engine, it also
        /// passes the engine to export, results and survivorship. isRunOnNewMatch additionally
        /// refreshes tab states, switches tabs and creates fresh overwriters. With false, the
        /// overwriters already stored on the project are reused.
        /// </summary>
        private void InitResultControls(TimeSpan timeSpan, bool isRunOnNewMatch)
        {
            this._matchEngine = ProjectInfo?.MatchEngine;

            matchingResultsControl.AssignProject(ProjectInfo);

            if (isRunOnNewMatch)
            {
                SetTabsEnabledState();
            }

            if (_matchEngine != null)
            {
                if (isRunOnNewMatch)
                {
                    // Goes to the results tab only if SetTabsEnabledState left it enabled;
                    // otherwise it goes back to the data import tab.
                    mainXtraTabControl.SelectedTabPage = deduplicationResultsXtraTabPage.PageEnabled
                                                             ? deduplicationResultsXtraTabPage
                                                             : dataImportXtraTabPage;
                }

                finalExportControl.ProjectInfo = ProjectInfo;
                finalExportControl.MatchEngine = _matchEngine;

                matchingResultsControl.MatchEngine = _matchEngine;

                if (isRunOnNewMatch)
                {
                    // Both overwriters are built from the engine's final scores groups table. The
                    // explicit cast throws if that table does not implement ITable2CoordsMapper.
                    ResultsOverwritter overwritter = ResultOverwritterHelper.CreateOverwritter(
                        ProjectInfo, (ITable2CoordsMapper) _matchEngine.FinalScoresGroupsTable);
                    ProjectInfo.ResultsOverwriter = overwritter;

                    // A second, separate overwriter is created for master record determination, so
                    // overwrite and master selection do not share one instance.
                    ResultsOverwritter detMaster =
                        ResultOverwritterHelper.CreateOverwritter(ProjectInfo,
                            (ITable2CoordsMapper) _matchEngine.FinalScoresGroupsTable);
                    ProjectInfo.MasterRecordDeterminant = detMaster;
                }

                survivorshipControl.MatchEngine = _matchEngine;
                survivorshipControl.ResultsOverwritter = ProjectInfo.ResultsOverwriter;
                survivorshipControl.MasterRecordDeterminant = ProjectInfo.MasterRecordDeterminant;
                // Assigning with = and then adding with += resets these callbacks on every call.
                // Each call leaves exactly the form's handler plus the results control's handler,
                // however often results are initialised.
                survivorshipControl.AfterOverwrite = afterDetermineMasterOrOverwrite;
                survivorshipControl.AfterDetermineMaster = afterDetermineMasterOrOverwrite;
                survivorshipControl.AfterOverwrite += matchingResultsControl.AfterDetermineMasterOrOverwrite;
                survivorshipControl.AfterDetermineMaster += matchingResultsControl.AfterDetermineMasterOrOverwrite;
                survivorshipControl.ProgressStarting = DoOnBeforeProgress;
                survivorshipControl.ProgressFinished = DoOnAfterProgress;
            }
        }

        /// <summary>
        /// Runs after survivorship overwrites records or picks masters. It brings the results tab
        /// forward and pumps messages so the tab switch is painted.
        /// </summary>
        private void afterDetermineMasterOrOverwrite()
        {
            mainXtraTabControl.SelectedTabPage = deduplicationResultsXtraTabPage;
            Application.DoEvents();         
        }

        #endregion

        #endregion

        #region OnChanged

        /// <summary>
        /// The as cast gives null when the source is not a DataSourceInfo, and that null is passed
        /// on to both calls.
        /// </summary>
        [Obsolete]
        private void onDataSourceAdded(DataSourceInfoCore dataSourceInfo)
        {
            var ds = dataSourceInfo as DataSourceInfo;

            transformationControl.AddDataSource(ds);
            BindAliasesChangedHandlers(ds);
        }

        [Obsolete]
        private void onDataSourceRemoved(int dataSourceIndex)
        {
            dataProfileControl.Remove(dataSourceIndex);
            transformationControl.RemoveDataSource(dataSourceIndex);

            ProjectInfo.OnProjectChanged?.Invoke();
        }

        /// <summary>
        /// Propagates a replacement in this order: profile, transformation with column mapping,
        /// builder rename, available fields, then the pairs visualizer rename. It finally raises
        /// OnProjectChanged. The null-conditional calls skip the builder steps when there is no
        /// builder, but oldSource and newSource must not be null.
        /// </summary>
        [Obsolete]
        private void onDataSourceReplaced(DataSourceInfoCore oldSource, int index, DataSourceInfoCore newSource,
                                          Dictionary<string, string> columnMapping)
        {
            dataProfileControl.ReplaceDataSource(oldSource as DataSourceInfo, index, newSource as DataSourceInfo);
            transformationControl.ReplaceDataSource(oldSource, newSource, columnMapping);
            ProjectInfo.MatchDefinitionBuilder?.RenameDataSource(oldSource.Name, newSource.Name);

            ProjectInfo.MatchDefinitionBuilder?.ReplaceInAvailableFields(oldSource, newSource);

            ProjectInfo.MatchDefinitionBuilder?.MatchingDataSourcePairsVisualizator
                ?.RenameDataSource(oldSource.Name, newSource.Name);

            ProjectInfo.OnProjectChanged?.Invoke();
        }

        #endregion

        #region eventHandling

        /// <summary>
        /// The project list's watcher is stopped before the save starts and restarted only after
        /// the list reloads.
        /// </summary>
        private void ProjectInfo_ProjectSaving(object sender, ProjectSavingEventArgs e)
        {
            projectListControl.StopWatcher();
        }

        private void ProjectInfo_ProjectSaved(object sender, ProjectSavedEventArgs e)
        {
            // Reload and watcher restart run on a thread-pool thread, not on the UI thread that
            // raised the event.
            Task.Run(() =>
            {
                projectListControl.Reload();
                projectListControl.RestartWatcher();
            });
        }
        #endregion

        /// <summary>
        /// Can be called from any thread. It clears the saved sources before detaching, so the
        /// dictionary holds only this run's grids. That also keeps Add from meeting a grid stored
        /// in an earlier run.
        /// </summary>
        public void DoOnBeforeProgress()
        {
            SafeInvoke(() =>
            {
                SetUiEnabledState(false);

                _gridControlsDataSourcesDictionary.Clear();
                DetachGridViews(this);
            });
        }

        /// <summary>
        /// Pumps pending messages, re-enables navigation, then rebinds the grids saved by the
        /// matching DoOnBeforeProgress call.
        /// </summary>
        public void DoOnAfterProgress()
        {
            SafeInvoke(() =>
            {
                Application.DoEvents();
                SetUiEnabledState(true);
                
                AttachGridViews(this);
            });
        }

        #region private helpers

        /// <summary>
        /// Invoke is synchronous, so a background caller blocks until the UI thread has run the
        /// action. On the UI thread the action runs directly, and a null action is ignored only on
        /// that path.
        /// </summary>
        private void SafeInvoke(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(action));
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>
        /// Toggles the tab control, accordion menu, ribbon and navigation buttons together.
        /// </summary>
        private void SetUiEnabledState(bool enabled)
        {
            mainXtraTabControl.Enabled = enabled;
            menuAccordionControl.Enabled = enabled;
            ribbon.Enabled = enabled;
            nextBackCancelControl.Enabled = enabled;
        }

        /// <summary>
        /// Depth-first over the whole control tree, visiting a control's children before testing
        /// the control itself. Only grids bound to a VirtualListDynamic are unbound; other grids
        /// keep their data source.
        /// </summary>
        private void DetachGridViews(Control control)
        {
            for (var i = 0; i < control.Controls.Count; i++)
            {
                var child = control.Controls[i];
                DetachGridViews(child);
                var grid = child as GridControl;

                if (grid != null && grid.DataSource is VirtualListDynamic)
                {
                    _gridControlsDataSourcesDictionary.Add(grid, grid.DataSource);
                    grid.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Mirrors DetachGridViews over the same tree. A grid is rebound only if it is still
        /// unbound and has a saved source, so a grid that was given a new source during the
        /// operation keeps it.
        /// </summary>
        private void AttachGridViews(Control control)
        {
            for (var i = 0; i < control.Controls.Count; i++)
            {
                var child = control.Controls[i];
                AttachGridViews(child);
                var childGrid = child as GridControl;
                Object savedDataSource;
                if (childGrid != null && childGrid.DataSource == null &&
                    _gridControlsDataSourcesDictionary.TryGetValue(childGrid, out savedDataSource))
                {
                    VirtualListDynamic virtualListDynamic = savedDataSource as VirtualListDynamic;
                    // A VirtualListDynamic whose Values exist but have zero columns is not
                    // rebound, and that grid stays empty. A list with null Values, or with one or
                    // more columns, is restored.
                    if (virtualListDynamic == null || virtualListDynamic.Values == null ||
                        virtualListDynamic.Values.ColumnCount > 0)
                    {
                        childGrid.DataSource = savedDataSource;
                    }
                }
            }
        }
        #endregion
    }
}
