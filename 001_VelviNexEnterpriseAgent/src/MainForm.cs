/*
 * Runs a tray-resident window that drives one SchedulerAgent and keeps its settings. The settings
 * are the executable, the scheduler file, the data paths and the running flag, and every write to
 * them is saved to application settings at once. The constructor builds the controls and the tray
 * menu, fills blank settings from their defaults, and creates the agent from those values. It
 * subscribes to the agent's status, message and grid events, then restarts the agent if it was
 * running when the app last closed. Agent events may arrive off the UI thread, so each handler
 * marshals its work onto the form with Invoke. Closing the window only hides it to the tray; the
 * Exit command is what stops the agent and ends the application.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Text;
using VelviNexEnterpriseAgent.SchedulerClasses;
using VelviNexEnterpriseAgent.Dialogs;
using DmeSchedulerServer;
using DmeScheduler;
using System.Linq;
using VelviNexEnterpriseAgent.Helpers;
using VelviNexEnterpriseAgent.Properties;
using System.Collections.Generic;


namespace VelviNexEnterpriseAgent
{
    public class MainForm : Form
    {
        /// <summary>
        /// Value name under the current user's Run key; AddAgentToStartup and
        /// RemoveAgentFromStartup both look the entry up by this name.
        /// </summary>
        private const string AgentAppName = "VelviNexEnterpriseAgent";

        private NotifyIcon trayIcon;
        private ContextMenuStrip trayMenu;
        /// <summary>
        /// Kept as fields so UpdateMenuItemsState can enable Start or Stop to match AgentIsRunning.
        /// </summary>
        private ToolStripItem menuItemStart, menuItemStop, menuItemAdd, menuItemExit;

        /// <summary>
        /// Created once in the constructor; later path and file changes are pushed into this same
        /// instance through its setters, not by creating a new one.
        /// </summary>
        SchedulerAgent schedulerAgent;

        /// <summary>
        /// Stage list bound to the grid by InitDataGridInvoker; null until the agent first raises
        /// OnInitDataGrid with a task, and AppendToLogInvoker changes its items in place.
        /// </summary>
        List<ProcessStage> _tasks;

        private IContainer components;
        private Label labelDmeExecutable;
        private Label labelSettingsFile;
        private TextBox textBoxDmeExecutable;
        private TextBox textBoxSettingsFile;
        private Button buttonDefineDmeExe;
        private Button buttonDefineSettingsFile;
        private CheckBox addToStartupCheckBox;
        private PictureBox iconPictureBox;
        private DevExpress.XtraEditors.SimpleButton buttonStart;
        private DevExpress.XtraEditors.SimpleButton buttonStop;
        private DevExpress.XtraEditors.SimpleButton buttonExit;
        private DevExpress.XtraEditors.SimpleButton buttonOpenTaskList;
        private Label labelStatusCaption;
        private Label labelStatus;
        private CheckBox isReloadDataCheckBox;
        private TextBox textBoxDataPath;
        private TextBox textBoxTempDataPath;
        private Label labelDataPath;
        private Label labelTempDataPath;
        private Button buttonDefineDataPath;
        private Button buttonDefineTempDataPath;
        private DevExpress.XtraRichEdit.RichEditControl statusRichEditControl;
        private DevExpress.XtraTab.XtraTabControl statsTabControl;
        private DevExpress.XtraTab.XtraTabPage stagesTabPage;
        private DevExpress.XtraGrid.GridControl stagesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView stagesGridView;
        private DevExpress.XtraTab.XtraTabPage logTabPage;

        /// <summary>
        /// Persisted running flag read by the constructor at launch, so a started agent is started
        /// again on the next run.
        /// </summary>
        public bool AgentIsRunning
        {
            get { return Settings.Default.AgentIsRunning; }
            set
            {
                Settings.Default.AgentIsRunning = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Like every settings property here, each set calls Settings.Default.Save, so even an
        /// unchanged value causes a write.
        /// </summary>
        public string DmeExecutableName
        {
            get { return Settings.Default.DmeExecutableName; }
            set
            {
                Settings.Default.DmeExecutableName = value;
                Settings.Default.Save();
            }
        }

        public string SchedulerSettingsFileName
        {
            get { return Settings.Default.ScheduledTasksFileName; }
            set
            {
                Settings.Default.ScheduledTasksFileName = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Fallback values that SetDefaultSettingsIfNeeded copies into the working settings when
        /// those are blank.
        /// </summary>
        public string DefaultExecutableName
        {
            get { return Settings.Default.DefaultExecutableName; }
            set
            {
                Settings.Default.DefaultExecutableName = value;
                Settings.Default.Save();
            }
        }

        public string DefaultTasksFileName
        {
            get { return Settings.Default.DefaultTasksFileName; }
            set
            {
                Settings.Default.DefaultTasksFileName = value;
                Settings.Default.Save();
            }
        }

        public bool AddToStartup
        {
            get { return Settings.Default.AddToStartup; }
            set
            {
                Settings.Default.AddToStartup = value;
                Settings.Default.Save();
            }
        }

        public string DataPath
        {
            get { return Settings.Default.DataPath; }
            set
            {
                Settings.Default.DataPath = value;
                Settings.Default.Save();
            }
        }

        public string TempDataPath
        {
            get { return Settings.Default.TempDataPath; }
            set
            {
                Settings.Default.TempDataPath = value;
                Settings.Default.Save();
            }
        }

        public string DefaultDataPath
        {
            get { return Settings.Default.DefaultDataPath; }
            set
            {
                Settings.Default.DefaultDataPath = value;
                Settings.Default.Save();
            }
        }

        public string DefaultTempDataPath
        {
            get { return Settings.Default.DefaultTempDataPath; }
            set
            {
                Settings.Default.DefaultTempDataPath = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Null only until the constructor creates the agent, which is why the checkbox and folder
        /// handlers test it before use.
        /// </summary>
        public SchedulerAgent Agent
        {
            get { return schedulerAgent; }
        }

        /// <summary>
        /// Backed by the checkbox, not by settings, so it is not persisted and the constructor sets
        /// it to true on every launch.
        /// </summary>
        public bool IsReloadDataSources
        {
            get { return isReloadDataCheckBox.Checked; }
            set { isReloadDataCheckBox.Checked = value; }
        }

        /// <summary>
        /// Order matters: controls must exist before the tray and button states are set, and
        /// defaults must be filled before the agent is built from the settings values.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            ConfigureTrayIcon();
            UpdateMenuItemsState();
            SetDefaultSettingsIfNeeded();

            addToStartupCheckBox.Checked = AddToStartup;
            IsReloadDataSources = true;

            // Receives the paths after SetDefaultSettingsIfNeeded, so blank settings have already
            // been replaced by their defaults.
            schedulerAgent = new SchedulerAgent(DmeExecutableName, SchedulerSettingsFileName, DataPath, TempDataPath);
            // Subscribed before any Start call so status and log messages raised while starting
            // are shown.
            schedulerAgent.OnStatusChanged += AgentStatusChanged;
            schedulerAgent.OnMessageReceived += AppendToLog;
            schedulerAgent.OnInitDataGrid += InitDataGrid;

            statusRichEditControl.Document.Text = string.Empty;
            statusRichEditControl.Document.DefaultCharacterProperties.FontSize = 9;
            statusRichEditControl.Document.DefaultCharacterProperties.FontName = "Microsoft Sans Serif";

            // Resumes the agent when the saved flag says it was running; the button and tray
            // states already match because UpdateMenuItemsState ran above.
            if (AgentIsRunning)
            {
                Agent.Start();
            }

            FormClosing += MainForm_FormClosing;
            // Wired only after the checkbox was set from the saved value, so restoring it at
            // launch does not rewrite the Run key.
            addToStartupCheckBox.CheckedChanged += AddToStartupCheckBox_CheckedChanged;

            buttonExit.Click += OnExit;
            buttonStart.Click += OnStart;
            buttonStop.Click += OnStop;
        }
                
        /// <summary>
        /// Start and Stop in the menu share OnStart and OnStop with the form buttons; the starting
        /// icon follows the saved running flag and the picture box shows the same icon scaled to
        /// its size.
        /// </summary>
        private void ConfigureTrayIcon()
        {
            trayMenu = new ContextMenuStrip();
            menuItemStart = trayMenu.Items.Add(Globalization.Localizer.MainForm.TrayIcons.StartText, Properties.Resources.start, OnStart);
            menuItemStop = trayMenu.Items.Add(Globalization.Localizer.MainForm.TrayIcons.StopText, Properties.Resources.stop, OnStop);
            menuItemAdd = trayMenu.Items.Add(Globalization.Localizer.MainForm.TrayIcons.SettingsText, Properties.Resources.configure, OnOpen);
            // An item whose text is "-" is added as a separator line.
            trayMenu.Items.Add("-");
            menuItemExit = trayMenu.Items.Add(Globalization.Localizer.MainForm.TrayIcons.ExitText);
            menuItemExit.Click += OnExit;

            trayIcon = new NotifyIcon();
            trayIcon.Text = Globalization.Localizer.MainForm.TrayIcons.DMEAgentText;
            trayIcon.Icon = AgentIsRunning ? Properties.Resources.dmestart : Properties.Resources.dmestop;
            iconPictureBox.Image = new Icon(trayIcon.Icon, iconPictureBox.Size).ToBitmap();

            trayIcon.ContextMenuStrip = trayMenu;
            trayIcon.Visible = true;

            trayIcon.DoubleClick += TrayIcon_DoubleClick;
            trayIcon.Click += TrayIcon_Click;
        }

        /// <summary>
        /// Invoke runs the update synchronously on the UI thread, so an agent thread that raises
        /// the event waits until the label is set.
        /// </summary>
        private void AgentStatusChanged(string status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    labelStatus.Text = status;
                });
            }
            else
            {
                labelStatus.Text = status;
            }
        }

        /// <summary>
        /// Both paths end in AppendToLogInvoker, so the grid and rich-edit document are only
        /// touched on the UI thread.
        /// </summary>
        private void AppendToLog(string status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    AppendToLogInvoker(status);
                });
            }
            else
            {
                AppendToLogInvoker(status);
            }
        }

        /// <summary>
        /// A message that CommandParser unpacks into a stage already in _tasks only updates that
        /// row's Status and never reaches the log. A message that unpacks before the grid exists,
        /// or names an unknown stage, is logged as text. The prefix check is case-insensitive and
        /// needs the colon and space: "warning: disk low" is shown in orange as "[time] warning:
        /// disk low", while "WARNING disk low" stays black.
        /// </summary>
        private void AppendToLogInvoker(string status)
        {
            ProcessStage newStage = null;

            if (DmeSchedulerServer.CommandParser.CommandParser.TryUnpack(status, out newStage))
            {
                if (_tasks != null)
                {
                    // If several stages share the same Stage value, only the first is updated.
                    var existedStage = _tasks.FirstOrDefault(t => t.Stage == newStage.Stage);

                    if (existedStage != null)
                    {
                        existedStage.Status = newStage.Status;
                        // The row changed in place, so the grid is told to reread its bound list
                        // before returning.
                        stagesGridControl.RefreshDataSource();
                        return;
                    }
                }
            }

            StringBuilder sb = new StringBuilder();

            var color = "black";

            if (status.StartsWith("INFO: ", StringComparison.OrdinalIgnoreCase)) color = "green";
            else if (status.StartsWith("WARNING: ", StringComparison.OrdinalIgnoreCase)) color = "orange";
            else if (status.StartsWith("ERROR: ", StringComparison.OrdinalIgnoreCase)) color = "red";

            sb.AppendFormat($"<font color=\"{color}\">");
            sb.Append("[");
            // Timestamp uses the current culture's default date and time format.
            sb.Append(DateTime.Now.ToString());
            sb.Append("] ");
            sb.Append(status);
            sb.Append("</font>");
            // Each entry ends with a break, so the next append starts on a new line.
            sb.Append("<br>");

            statusRichEditControl.Document.AppendHtmlText(sb.ToString());
        }

        /// <summary>
        /// Public so the agent event can reach it from another thread; a null task clears the grid
        /// rather than leaving stale stages shown.
        /// </summary>
        public void InitDataGrid(ProjectTask task)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    InitDataGridInvoker(task);
                });
            }
            else
            {
                InitDataGridInvoker(task);
            }
        }

        /// <summary>
        /// Columns are rebuilt for every task: the source is detached first, the columns are
        /// cleared, Name and StatusImage are added, and only then is the new stage list bound.
        /// Because columns bind by FieldName, the stage type must expose Name and StatusImage
        /// properties.
        /// </summary>
        private void InitDataGridInvoker(ProjectTask task)
        {
            if (task == null)
            {
                stagesGridControl.DataSource = null;
                return;
            }

            _tasks = task.GetStagesByTask();

            stagesGridControl.DataSource = null;

            stagesGridView.Columns.Clear();

            //Name of task stage
            {
                AddNewColumnToTaskGrid("Name", "Process Stage");
            }

            //Status of task stage
            {
                AddStatusColumnToTaskGrid();
            }

            stagesGridControl.DataSource = _tasks;
        }       

        /// <summary>
        /// FieldName equals columnName, so the caption is display text only; the column is returned
        /// so a caller could adjust it further.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn AddNewColumnToTaskGrid(string columnName, string columnCaption)
        {
            var grdCol = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Name = columnName,
                Caption = columnCaption,
                FieldName = columnName,
                Width = 80,
                Visible = true
            };

            stagesGridView.Columns.Add(grdCol);

            return grdCol;
        }

        /// <summary>
        /// The picture editor makes StatusImage values render as images in a narrow column.
        /// </summary>
        private void AddStatusColumnToTaskGrid()
        {
            var column = new DevExpress.XtraGrid.Columns.GridColumn();
            var pictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            pictureEdit.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;

            column.ColumnEdit = pictureEdit;

            column.Name = "StatusImage";
            column.FieldName = "StatusImage";
            column.Caption = "Status";
            column.Width = 20;
            column.Visible = true;

            stagesGridView.Columns.Add(column);
        }

        /// <summary>
        /// The setting is saved first, then the Run key is changed to match it.
        /// </summary>
        private void AddToStartupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AddToStartup = addToStartupCheckBox.Checked;

            if (AddToStartup)
            {
                AddAgentToStartup();
            }
            else
            {
                RemoveAgentFromStartup();
            }
        }

        /// <summary>
        /// Adds the agent to the startup.
        /// </summary>
        private void AddAgentToStartup()
        {
            // Writes the value only when none of that name exists, so an existing entry keeps
            // whatever path it already holds.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (registryKey.GetValue(AgentAppName) == null)
            {
                registryKey.SetValue(AgentAppName, Application.ExecutablePath);
            }
        }

        /// <summary>
        /// Removes the agent from startup.
        /// </summary>
        private void RemoveAgentFromStartup()
        {
            // Deletes only when the value exists, since DeleteValue with just a name throws for a
            // missing value.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (registryKey.GetValue(AgentAppName) != null)
            {
                registryKey.DeleteValue(AgentAppName);
            }
        }

        private void TrayIcon_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the tray items, form buttons, tray icon, window icon and picture box in step with
        /// AgentIsRunning; it is called after every change of that flag.
        /// </summary>
        private void UpdateMenuItemsState()
        {
            if (AgentIsRunning)
            {
                menuItemStart.Enabled = false;
                menuItemStop.Enabled = true;
                trayIcon.Icon = Properties.Resources.dmestart;

                buttonStart.Enabled = false;
                buttonStop.Enabled = true;
                this.Icon = Properties.Resources.dmestart;
            }
            else
            {
                menuItemStart.Enabled = true;
                menuItemStop.Enabled = false;
                trayIcon.Icon = Properties.Resources.dmestop;

                buttonStart.Enabled = true;
                buttonStop.Enabled = false;
                this.Icon = Properties.Resources.dmestop;
            }

            iconPictureBox.Image = new Icon(trayIcon.Icon, iconPictureBox.Size).ToBitmap();
        }

        /// <summary>
        /// The flag is saved and the UI switched before the agent starts; StopAgent below follows
        /// the same order.
        /// </summary>
        private void StartAgent()
        {
            AgentIsRunning = true;
            UpdateMenuItemsState();
            Agent.Start();
        }

        private void StopAgent()
        {
            AgentIsRunning = false;
            UpdateMenuItemsState();
            Agent.Stop();
        }

        private void OnStop(object sender, EventArgs e)
        {
            StopAgent();
        }

        private void OnStart(object sender, EventArgs e)
        {
            StartAgent();
        }

        private void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        /// <summary>
        /// While ExitCode is 0, a user close only hides the window to the tray and the app keeps
        /// running. OnExit removes this handler so that Application.Exit can really close the form.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as Windows shutdown or Application.Exit, pass through and
            // really close the form.
            if (Environment.ExitCode == 0 && e.CloseReason == CloseReason.UserClosing)
            {
                Visible = false;
                e.Cancel = true;
            }
        }

        private void OnOpen(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        /// <summary>
        /// The app starts tray-only; the window appears only through a tray double-click or the
        /// Settings menu item, both of which call RestoreWindow.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Visible = false; // Hide form window.
            ShowInTaskbar = false; // Remove from taskbar.

            base.OnLoad(e);
        }

        /// <summary>
        /// Exit asks for confirmation first. It calls Agent.Stop directly, not StopAgent, so the
        /// saved running flag is left as it was and a running agent is started again on the next
        /// launch.
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            var exit = MessageBox.Show(Globalization.Localizer.PopUps.CloseAgent.Text,
                Globalization.Localizer.PopUps.CloseAgent.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (exit == DialogResult.Yes)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                FormClosing -= new FormClosingEventHandler(MainForm_FormClosing);
                Agent.Stop();
                Application.Exit();
            }
        }

        /// <summary>
        /// Brings the form window to front and ensures it is visible.
        /// </summary>
        private void RestoreWindow()
        {
            Visible = false;
            WindowState = FormWindowState.Minimized;
            Visible = true;

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Each blank setting (null, empty or whitespace only) is replaced by its default and
        /// saved, then all four are shown in read-only text boxes. Filling textBoxDataPath and
        /// textBoxTempDataPath can fire their TextChanged handlers, which save the same value
        /// again.
        /// </summary>
        public void SetDefaultSettingsIfNeeded()
        {
            if (string.IsNullOrWhiteSpace(DmeExecutableName))
            {
                DmeExecutableName = DefaultExecutableName;
            }

            if (string.IsNullOrWhiteSpace(SchedulerSettingsFileName))
            {
                SchedulerSettingsFileName = DefaultTasksFileName;
            }

            if (string.IsNullOrWhiteSpace(DataPath))
            {
                DataPath = DefaultDataPath;
            }

            if (string.IsNullOrWhiteSpace(TempDataPath))
            {
                TempDataPath = DefaultTempDataPath;
            }

            textBoxDmeExecutable.Text = DmeExecutableName;
            textBoxSettingsFile.Text = SchedulerSettingsFileName;
            textBoxDataPath.Text = DataPath;
            textBoxTempDataPath.Text = TempDataPath;
        }

        /// <summary>
        /// The picker opens in the current executable's folder only if that file exists. On OK with
        /// an existing file, the text box, setting and agent are updated in that order; a missing
        /// file shows a message and changes nothing.
        /// </summary>
        private void buttonDefineDmeExe_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = "Applications (*.exe)|*.exe";

                if (System.IO.File.Exists(DmeExecutableName))
                {
                    fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(DmeExecutableName);
                }

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (System.IO.File.Exists(fileDialog.FileName))
                    {
                        textBoxDmeExecutable.Text = fileDialog.FileName;
                        DmeExecutableName = fileDialog.FileName;
                        Agent.SetExecutableFileName(DmeExecutableName);
                    }
                    else
                    {
                        MessageBox.Show(Globalization.Localizer.PopUps.CouldntFindFile.Text + ": \"" + fileDialog.FileName + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the executable picker, limited to XML files and feeding the agent's
        /// scheduler file instead.
        /// </summary>
        private void buttonDefineSettingsFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = "Settings (*.xml)|*.xml";

                if (System.IO.File.Exists(SchedulerSettingsFileName))
                {
                    fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(SchedulerSettingsFileName);
                }

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (System.IO.File.Exists(fileDialog.FileName))
                    {
                        textBoxSettingsFile.Text = fileDialog.FileName;
                        SchedulerSettingsFileName = fileDialog.FileName;
                        Agent.SetSchedulerFileName(SchedulerSettingsFileName);
                    }
                    else
                    {
                        MessageBox.Show(Globalization.Localizer.PopUps.CouldntFindFile.Text + ": \"" + fileDialog.FileName + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the scheduler before opening the dialog, so the list reflects the file as it is
        /// now; the modal dialog is disposed when it closes.
        /// </summary>
        private void buttonOpenTaskList_Click(object sender, EventArgs e)
        {
            Agent.LoadScheduler();
            
            using (TaskListDialog dialogWindow = new TaskListDialog())
            {
                dialogWindow.FillGrid(Agent.Scheduler);
                dialogWindow.ShowDialog();
            }
        }

        /// <summary>
        /// The null check covers the checkbox changing before the constructor has created the
        /// agent.
        /// </summary>
        private void isReloadDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Agent != null)
            {
                Agent.IsReloadDataSources = IsReloadDataSources;
            }
        }

        /// <summary>
        /// The current folder is created if missing so the browser can preselect it, even when the
        /// user then cancels. On OK the setting, text box and agent all get the chosen folder.
        /// </summary>
        private void buttonDefineDataPath_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new FolderBrowserDialog();

            if (!System.IO.Directory.Exists(DataPath))
            {
                System.IO.Directory.CreateDirectory(DataPath);
            }

            fbd.SelectedPath = DataPath;

            DialogResult result = fbd.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                DataPath = fbd.SelectedPath;
                textBoxDataPath.Text = DataPath;

                if (Agent != null)
                {
                    Agent.DataPath = DataPath;
                }
            }
        }

        /// <summary>
        /// Same flow as buttonDefineDataPath_Click, applied to the temporary data folder.
        /// </summary>
        private void buttonDefineTempDataPath_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new FolderBrowserDialog();

            if (!System.IO.Directory.Exists(TempDataPath))
            {
                System.IO.Directory.CreateDirectory(TempDataPath);
            }

            fbd.SelectedPath = TempDataPath;

            DialogResult result = fbd.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                TempDataPath = fbd.SelectedPath;
                textBoxTempDataPath.Text = TempDataPath;

                if (Agent != null)
                {
                    Agent.TempDataPath = TempDataPath;
                }
            }
        }

        /// <summary>
        /// The text box is read-only, so this fires only when code sets its Text, and then saves
        /// that value to settings.
        /// </summary>
        private void textBoxDataPath_TextChanged(object sender, EventArgs e)
        {
            DataPath = textBoxDataPath.Text;
        }

        private void textBoxTempDataPath_TextChanged(object sender, EventArgs e)
        {
            TempDataPath = textBoxTempDataPath.Text;
        }

        /// <summary>
        /// The tray icon is created in code rather than added to components, so it is disposed here
        /// separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (trayIcon != null)
                    trayIcon.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources through ApplyResources. The picker,
        /// task-list and reload checkbox handlers are wired here, while Start, Stop, Exit and the
        /// startup checkbox are wired in the constructor. The reload checkbox starts checked, and
        /// the grid view is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            labelDmeExecutable = new Label();
            labelSettingsFile = new Label();
            textBoxDmeExecutable = new TextBox();
            textBoxSettingsFile = new TextBox();
            buttonDefineDmeExe = new Button();
            buttonDefineSettingsFile = new Button();
            addToStartupCheckBox = new CheckBox();
            iconPictureBox = new PictureBox();
            buttonStart = new DevExpress.XtraEditors.SimpleButton();
            buttonStop = new DevExpress.XtraEditors.SimpleButton();
            buttonExit = new DevExpress.XtraEditors.SimpleButton();
            buttonOpenTaskList = new DevExpress.XtraEditors.SimpleButton();
            labelStatusCaption = new Label();
            labelStatus = new Label();
            isReloadDataCheckBox = new CheckBox();
            textBoxDataPath = new TextBox();
            textBoxTempDataPath = new TextBox();
            labelDataPath = new Label();
            labelTempDataPath = new Label();
            buttonDefineDataPath = new Button();
            buttonDefineTempDataPath = new Button();
            statusRichEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            statsTabControl = new DevExpress.XtraTab.XtraTabControl();
            stagesTabPage = new DevExpress.XtraTab.XtraTabPage();
            stagesGridControl = new DevExpress.XtraGrid.GridControl();
            stagesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            logTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((ISupportInitialize)iconPictureBox).BeginInit();
            ((ISupportInitialize)statsTabControl).BeginInit();
            statsTabControl.SuspendLayout();
            stagesTabPage.SuspendLayout();
            ((ISupportInitialize)stagesGridControl).BeginInit();
            ((ISupportInitialize)stagesGridView).BeginInit();
            logTabPage.SuspendLayout();
            SuspendLayout();

            // labelDmeExecutable
            resources.ApplyResources(labelDmeExecutable, "labelDmeExecutable");
            labelDmeExecutable.Name = "labelDmeExecutable";

            // labelSettingsFile
            resources.ApplyResources(labelSettingsFile, "labelSettingsFile");
            labelSettingsFile.Name = "labelSettingsFile";

            // textBoxDmeExecutable
            resources.ApplyResources(textBoxDmeExecutable, "textBoxDmeExecutable");
            textBoxDmeExecutable.Name = "textBoxDmeExecutable";
            textBoxDmeExecutable.ReadOnly = true;

            // textBoxSettingsFile
            resources.ApplyResources(textBoxSettingsFile, "textBoxSettingsFile");
            textBoxSettingsFile.Name = "textBoxSettingsFile";
            textBoxSettingsFile.ReadOnly = true;

            // buttonDefineDmeExe
            resources.ApplyResources(buttonDefineDmeExe, "buttonDefineDmeExe");
            buttonDefineDmeExe.Name = "buttonDefineDmeExe";
            buttonDefineDmeExe.UseVisualStyleBackColor = true;
            buttonDefineDmeExe.Click += buttonDefineDmeExe_Click;

            // buttonDefineSettingsFile
            resources.ApplyResources(buttonDefineSettingsFile, "buttonDefineSettingsFile");
            buttonDefineSettingsFile.Name = "buttonDefineSettingsFile";
            buttonDefineSettingsFile.UseVisualStyleBackColor = true;
            buttonDefineSettingsFile.Click += buttonDefineSettingsFile_Click;

            // addToStartupCheckBox
            resources.ApplyResources(addToStartupCheckBox, "addToStartupCheckBox");
            addToStartupCheckBox.Name = "addToStartupCheckBox";
            addToStartupCheckBox.UseVisualStyleBackColor = true;

            // iconPictureBox
            resources.ApplyResources(iconPictureBox, "iconPictureBox");
            iconPictureBox.Name = "iconPictureBox";
            iconPictureBox.TabStop = false;

            // buttonStart
            buttonStart.ImageOptions.Image = Properties.Resources.start;
            resources.ApplyResources(buttonStart, "buttonStart");
            buttonStart.Name = "buttonStart";

            // buttonStop
            buttonStop.ImageOptions.Image = Properties.Resources.stop;
            resources.ApplyResources(buttonStop, "buttonStop");
            buttonStop.Name = "buttonStop";

            // buttonExit
            buttonExit.ImageOptions.Image = (Image)resources.GetObject("buttonExit.ImageOptions.Image");
            resources.ApplyResources(buttonExit, "buttonExit");
            buttonExit.Name = "buttonExit";

            // buttonOpenTaskList
            resources.ApplyResources(buttonOpenTaskList, "buttonOpenTaskList");
            buttonOpenTaskList.Name = "buttonOpenTaskList";
            buttonOpenTaskList.Click += buttonOpenTaskList_Click;

            // labelStatusCaption
            resources.ApplyResources(labelStatusCaption, "labelStatusCaption");
            labelStatusCaption.Name = "labelStatusCaption";

            // labelStatus
            resources.ApplyResources(labelStatus, "labelStatus");
            labelStatus.Name = "labelStatus";

            // isReloadDataCheckBox
            resources.ApplyResources(isReloadDataCheckBox, "isReloadDataCheckBox");
            isReloadDataCheckBox.Checked = true;
            isReloadDataCheckBox.CheckState = CheckState.Checked;
            isReloadDataCheckBox.Name = "isReloadDataCheckBox";
            isReloadDataCheckBox.UseVisualStyleBackColor = true;
            isReloadDataCheckBox.CheckedChanged += isReloadDataCheckBox_CheckedChanged;

            // textBoxDataPath
            resources.ApplyResources(textBoxDataPath, "textBoxDataPath");
            textBoxDataPath.Name = "textBoxDataPath";
            textBoxDataPath.ReadOnly = true;
            textBoxDataPath.TextChanged += textBoxDataPath_TextChanged;

            // textBoxTempDataPath
            resources.ApplyResources(textBoxTempDataPath, "textBoxTempDataPath");
            textBoxTempDataPath.Name = "textBoxTempDataPath";
            textBoxTempDataPath.ReadOnly = true;
            textBoxTempDataPath.TextChanged += textBoxTempDataPath_TextChanged;

            // labelDataPath
            resources.ApplyResources(labelDataPath, "labelDataPath");
            labelDataPath.Name = "labelDataPath";

            // labelTempDataPath
            resources.ApplyResources(labelTempDataPath, "labelTempDataPath");
            labelTempDataPath.Name = "labelTempDataPath";

            // buttonDefineDataPath
            resources.ApplyResources(buttonDefineDataPath, "buttonDefineDataPath");
            buttonDefineDataPath.Name = "buttonDefineDataPath";
            buttonDefineDataPath.UseVisualStyleBackColor = true;
            buttonDefineDataPath.Click += buttonDefineDataPath_Click;

            // buttonDefineTempDataPath
            resources.ApplyResources(buttonDefineTempDataPath, "buttonDefineTempDataPath");
            buttonDefineTempDataPath.Name = "buttonDefineTempDataPath";
            buttonDefineTempDataPath.UseVisualStyleBackColor = true;
            buttonDefineTempDataPath.Click += buttonDefineTempDataPath_Click;

            // statusRichEditControl
            statusRichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            resources.ApplyResources(statusRichEditControl, "statusRichEditControl");
            statusRichEditControl.Name = "statusRichEditControl";
            statusRichEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            statusRichEditControl.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            statusRichEditControl.ReadOnly = true;

            // statsTabControl
            resources.ApplyResources(statsTabControl, "statsTabControl");
            statsTabControl.Name = "statsTabControl";
            statsTabControl.SelectedTabPage = stagesTabPage;
            statsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { stagesTabPage, logTabPage });

            // stagesTabPage
            stagesTabPage.Controls.Add(stagesGridControl);
            stagesTabPage.Name = "stagesTabPage";
            resources.ApplyResources(stagesTabPage, "stagesTabPage");

            // stagesGridControl
            resources.ApplyResources(stagesGridControl, "stagesGridControl");
            stagesGridControl.MainView = stagesGridView;
            stagesGridControl.Name = "stagesGridControl";
            stagesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { stagesGridView });

            // stagesGridView
            stagesGridView.GridControl = stagesGridControl;
            stagesGridView.Name = "stagesGridView";
            stagesGridView.OptionsBehavior.Editable = false;
            stagesGridView.OptionsBehavior.ReadOnly = true;
            stagesGridView.OptionsView.ShowGroupPanel = false;

            // logTabPage
            logTabPage.Controls.Add(statusRichEditControl);
            logTabPage.Name = "logTabPage";
            resources.ApplyResources(logTabPage, "logTabPage");

            // MainForm
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(statsTabControl);
            Controls.Add(buttonDefineTempDataPath);
            Controls.Add(buttonDefineDataPath);
            Controls.Add(labelTempDataPath);
            Controls.Add(labelDataPath);
            Controls.Add(textBoxTempDataPath);
            Controls.Add(textBoxDataPath);
            Controls.Add(isReloadDataCheckBox);
            Controls.Add(labelStatus);
            Controls.Add(labelStatusCaption);
            Controls.Add(buttonOpenTaskList);
            Controls.Add(buttonExit);
            Controls.Add(buttonStop);
            Controls.Add(buttonStart);
            Controls.Add(iconPictureBox);
            Controls.Add(addToStartupCheckBox);
            Controls.Add(buttonDefineSettingsFile);
            Controls.Add(buttonDefineDmeExe);
            Controls.Add(textBoxSettingsFile);
            Controls.Add(textBoxDmeExecutable);
            Controls.Add(labelSettingsFile);
            Controls.Add(labelDmeExecutable);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainForm";
            ((ISupportInitialize)iconPictureBox).EndInit();
            ((ISupportInitialize)statsTabControl).EndInit();
            statsTabControl.ResumeLayout(false);
            stagesTabPage.ResumeLayout(false);
            ((ISupportInitialize)stagesGridControl).EndInit();
            ((ISupportInitialize)stagesGridView).EndInit();
            logTabPage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
