/*
 * Lets the user view and edit a connection string builder for one data source type, test the
 * connection, reuse saved connections and, when exporting, validate the settings before the dialog
 * closes. The typed constructor stores the source type and export flag, loads the connection
 * history, fills the validation message map, creates the builder through the factory and then runs
 * Init, whose steps read the history. Assigning ConnectionStringBuilder binds the same builder
 * instance to both property grids and raises ConnectionStringChanged. The saved-connections list
 * control listens to that event, and a connection loaded from the list comes back through the same
 * setter. On an OK close in export mode, FormClosing validates the builder and keeps the form open
 * if validation fails.
 */
using VelviNex.Connectors.Factories;
using VelviNex.Data.Helpers.ConnectionStrings;
using gardelio.Connectors;
using gardelio.Data;
using gardelio.Data.AdoNetClients;
using gardelio.ErrorHandler;
using gardelio.Forms;
using gardelio.Globalization;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using App = gardelio.App;

namespace gardelio.ConnectorsGUI.CDataConnectors.Common
{
    public class ConnectorForm : OkCancelForm
    {
        /// <summary>
        /// Raised each time a non-null builder is assigned; the args carry the new builder
        /// instance.
        /// </summary>
        public event EventHandler<ConnectionBuilderEventArgs> ConnectionStringChanged;

        protected void OnConnectionStringChanged()
        {
            // Copying to a local keeps the handler list from changing between the null check and
            // the call.
            var handler = ConnectionStringChanged;
            if (handler != null)
            {
                handler(this, new ConnectionBuilderEventArgs
                {
                    ConnectionStringBuilder = ConnectionStringBuilder
                });
            }
        }

        /// <summary>
        /// Null assignments are ignored, so the previous builder stays bound. Until the first
        /// assignment the getter returns null. Both grids get the same instance, so an edit in one
        /// grid changes what the other shows after a refresh.
        /// </summary>
        public DbConnectionStringBuilder ConnectionStringBuilder
        {
            get
            {
                return _connectionStringBuilder;
            }
            set
            {
                if (value != null)
                {
                    _connectionStringBuilder = value;
                    advancedSettingsPropertyGridControl.SelectedObject = value;
                    simpleSettingsPropertyGridControl.SelectedObject = value;
                    OnConnectionStringChanged();
                }
            }
        }

        /// <summary>
        /// Maps validation results to localized warning texts for GetValidationMessage.
        /// Dictionary.Add throws on a duplicate key, so filling this map a second time would throw.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<CsbValidationResult, string> _errorMessageDictionary = new System.Collections.Generic.Dictionary<CsbValidationResult, string>();

        /// <summary>
        /// Only builds the controls; no history, builder or Init setup happens on this path.
        /// </summary>
        public ConnectorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. History must exist before Init, because the caption, test button and
        /// connection list read it. The builder must be set before InitConnectionListControl so the
        /// list control starts with it; the change event raised here has no subscribers yet.
        /// </summary>
        public ConnectorForm(SourceDb dataSourceType, string tableName = null, bool isExport = false)
            : this()
        {
            _dataSourceType = dataSourceType;
            _isExport = isExport;

            InitConnectionHistory();
            InitErrorMessageDictionary();
            ConnectionStringBuilder = ConnectionStringBuilderFactory.Create(dataSourceType, App.Paths.Export, tableName, isExport);
            Init();
        }

        private void Init()
        {
            InitImages();
            InitText();
            InitTestButton();
            InitConnectionListControl();
        }

        private void InitImages()
        {
            // Icon and logo are both looked up by source type, and the logo is stretched to fill
            // the picture box.
            Icon = Localizer.Icons.GetIcon(_dataSourceType);
            logoPictureBox.Image = Localizer.Logos.GetLogo(_dataSourceType);
            logoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        private void InitConnectionHistory()
        {
            _connectionHistory = ConnectionHistory.Create(_dataSourceType);
            _connectionHistory.Init();
        }

        private void InitErrorMessageDictionary()
        {
            _errorMessageDictionary.Add(CsbValidationResult.InvalidParameterDefined, Properties.Resources.ConnectorForm_ValidationMessage_InvalidParametersDefined);
            _errorMessageDictionary.Add(CsbValidationResult.InvalidJsonPath, Properties.Resources.ConnectorForm_ValidationMessage_InvalidJsonPath);
            _errorMessageDictionary.Add(CsbValidationResult.InvalidJsonUri, Properties.Resources.ConnectorForm_ValidationMessage_InvalidJsonUri);
        }

        private void InitText()
        {
            // The caption is set only when history exists; the connector's friendly name is
            // inserted into either the import or the export caption format.
            if (_connectionHistory != null)
            {
                if (!_isExport)
                {
                    Text = string.Format(Properties.Resources.ConnectorFormImportCaption, _connectionHistory.ConnectorFriendlyName);
                }
                else
                {
                    Text = string.Format(Properties.Resources.ConnectorFormExportCaption, _connectionHistory.ConnectorFriendlyName);
                }
            }
        }

        private void InitTestButton()
        {
            // Whether a connection can be tested comes from the history object for this connector.
            testSimpleButton.Enabled = _connectionHistory.ConnectionTestEnabled;
        }

        private void InitConnectionListControl()
        {
            // A popup hosts the saved-connections list and opens from the drop-down button, sizing
            // itself to its content.
            PopupControlContainer popup = new PopupControlContainer();
            popup.Manager = barManager;
            popup.ShowCloseButton = true;
            popup.AutoSize = true;
            popup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            connectionsDropDownButton.DropDownControl = popup;

            ConnectionListControl connectionListControl = new ConnectionListControl(_dataSourceType, _connectionHistory, ConnectionStringBuilder);
            connectionListControl.ConnectionLoaded += ConnectionListControl_ConnectionLoaded;
            popup.Controls.Add(connectionListControl);
            // Recentres the list on every open, e.g. popup width 300 and list width 260 give Left
            // = 20.
            popup.Popup += (o, e) =>
            {
                connectionListControl.Left = (popup.Width - connectionListControl.Width) / 2;
                connectionListControl.Top = (popup.Height - connectionListControl.Height) / 2;
            };
            // Keeps the list pointed at the current builder after every replacement, including one
            // that came from the list itself.
            ConnectionStringChanged += (o, e) =>
            {
                connectionListControl.SetConnectionStringBuilder(e.ConnectionStringBuilder);
            };
        }

        /// <summary>
        /// Routing through the setter rebinds both grids and re-raises ConnectionStringChanged.
        /// </summary>
        private void ConnectionListControl_ConnectionLoaded(object sender, ConnectionBuilderEventArgs e)
        {
            ConnectionStringBuilder = e.ConnectionStringBuilder;
        }

        /// <summary>
        /// Redraws only the advanced grid so builder values changed elsewhere become visible there.
        /// </summary>
        private void ConnectorControl_ConnectionSettingsRefreshed(object sender, EventArgs e)
        {
            advancedSettingsPropertyGridControl.Refresh();
        }

        /// <summary>
        /// Wired only to the simple grid. At top level it replaces the full property set with the
        /// key settings named by the history, in that order; names with no matching property are
        /// dropped. Nested property expansions keep their own descriptors.
        /// </summary>
        private void settingsPropertyGridControl_CustomPropertyDescriptors(object sender, CustomPropertyDescriptorsEventArgs e)
        {
            if (e.Context.PropertyDescriptor == null) //the original collection of context's properties
            {
                PropertyDescriptorCollection propertyDescriptorCollection = new PropertyDescriptorCollection(null);
                string[] keyConnectionPropertyNames = _connectionHistory.GetKeyConnectionSettingsNames();
                foreach (string name in keyConnectionPropertyNames)
                {
                    AddIfPropertyExist(e.Properties, propertyDescriptorCollection, name);
                }
                e.Properties = propertyDescriptorCollection;
            }
        }

        /// <summary>
        /// The name indexer returns null when no property has that name, so unknown names are
        /// skipped instead of added.
        /// </summary>
        private void AddIfPropertyExist(PropertyDescriptorCollection sourceCollection, PropertyDescriptorCollection targetCollection, string name)
        {
            PropertyDescriptor propertyDescriptor = sourceCollection[name];
            if (propertyDescriptor == null)
            {
                return;
            }
            targetCollection.Add(propertyDescriptor);
        }

        /// <summary>
        /// Both grids share one builder, so both are refreshed on a tab switch to show edits made
        /// on the other tab.
        /// </summary>
        private void settingsXtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            simpleSettingsPropertyGridControl.Refresh();
            advancedSettingsPropertyGridControl.Refresh();
        }

        private void testSimpleButton_Click(object sender, EventArgs e)
        {
            // The client is created before the try block, so only failures from the wait form
            // onward reach the error dialog below.
            AdoNetClient client = ClientFactory.Create(_dataSourceType, ConnectionStringBuilder);
            try
            {
                splashScreenManager.ShowWaitForm();
                // The form is disabled while the test runs. On both paths the wait form is closed
                // and the form re-enabled before any message box appears.
                Enabled = false;
                client.TestConnection();
                splashScreenManager.CloseWaitForm();
                Enabled = true;
                XtraMessageBox.Show(Properties.Resources.ConnectorFormConnectedSuccessfullyMsg, Properties.Resources.ConnectorFormTestConnectionCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                splashScreenManager.CloseWaitForm();
                Enabled = true;
                // The exception is kept on ErrorHandlerForm while the user sees only the generic
                // localized message.
                ErrorHandlerForm.Exception = ex;
                XtraMessageBox.Show(Localizer.PopUps.UnableEstablishConnection.Text, Localizer.PopUps.UnableEstablishConnection.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void simpleSettingsPropertyGridControl_CustomRecordCellEditForEditing(object sender, GetCustomRowCellEditEventArgs e)
        {
            // Only for a JSON export, the row named rowURI gets a button editor whose button opens
            // a save dialog. A new repository item is created on each editing request.
            if (_isExport && _dataSourceType == SourceDb.JSON && e.Row.Name == "rowURI")
            {
                RepositoryItemButtonEdit repItem = new RepositoryItemButtonEdit();
                e.RepositoryItem = repItem;
                repItem.ButtonClick += ButtonEdit_ButtonClick;
            }
        }

        private void ButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            // The sender is the active editor, and its current value becomes the suggested file
            // name.
            ButtonEdit buttonEdit = sender as ButtonEdit;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.InitialDirectory = App.Paths.Export;
            sfd.FileName = buttonEdit.EditValue.ToString();
            // The filter alternates description and pattern, so JSON is the first and default
            // choice.
            sfd.Filter = "JSON (*.json)|*.json|All Files (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Writing EditValue puts the chosen path in the grid cell; cancelling leaves the
                // value unchanged.
                buttonEdit.EditValue = sfd.FileName;
            }
        }

        private void showHideButton_Click(object sender, EventArgs e)
        {
            // Flips the persisted user setting and saves it at once, so the choice survives a
            // restart.
            bool areSavedConnectionsShown = Properties.Settings.Default.AreSavedConnectionsShown;
            areSavedConnectionsShown = !areSavedConnectionsShown;
            Properties.Settings.Default.AreSavedConnectionsShown = areSavedConnectionsShown;
            Properties.Settings.Default.Save();
        }

        private void ConnectorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validation runs only when an export is confirmed with OK; cancel and import closes
            // skip it.
            if (DialogResult != DialogResult.OK || !_isExport)
            {
                return;
            }
            // The helper is chosen for the builder's type. Setting Cancel on failure keeps the
            // dialog open so the settings can be corrected, and the warning text is resolved
            // through the message map.
            ICsbHelper csbHelper = CsbHelperFactory.CreateHelper(ConnectionStringBuilder);
            CsbValidationResult validationResult = csbHelper.Validate();
            e.Cancel = validationResult != CsbValidationResult.Success;

            if (validationResult != CsbValidationResult.Success)
            {
                XtraMessageBox.Show(csbHelper.GetValidationMessage(validationResult, _errorMessageDictionary), Properties.Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectorForm));
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::gardelio.ConnectorsGUI.CDataConnectors.Common.TestConnectionWaitForm), true, true);
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.connectionsDropDownButton = new DevExpress.XtraEditors.DropDownButton();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.settingsXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.settingsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.testSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.simplePropertyDescriptionControl = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.simpleSettingsPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.advancedSettingsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.advancedPropertyDescriptionControl = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.advancedSettingsPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.showHideButton = new DevExpress.XtraEditors.SimpleButton();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsXtraTabControl)).BeginInit();
            this.settingsXtraTabControl.SuspendLayout();
            this.settingsXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSettingsPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.advancedSettingsXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedSettingsPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.mainPanel);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.connectionsDropDownButton);
            this.mainPanel.Controls.Add(this.logoPictureBox);
            this.mainPanel.Controls.Add(this.settingsXtraTabControl);
            this.mainPanel.Controls.Add(this.showHideButton);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // connectionsDropDownButton
            // 
            this.connectionsDropDownButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.connectionsDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.connectionsDropDownButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("connectionsDropDownButton.ImageOptions.Image")));
            resources.ApplyResources(this.connectionsDropDownButton, "connectionsDropDownButton");
            this.connectionsDropDownButton.Name = "connectionsDropDownButton";
            this.connectionsDropDownButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // settingsXtraTabControl
            // 
            resources.ApplyResources(this.settingsXtraTabControl, "settingsXtraTabControl");
            this.settingsXtraTabControl.Name = "settingsXtraTabControl";
            this.settingsXtraTabControl.SelectedTabPage = this.settingsXtraTabPage;
            this.settingsXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.settingsXtraTabPage,
            this.advancedSettingsXtraTabPage});
            this.settingsXtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.settingsXtraTabControl_SelectedPageChanged);
            // 
            // settingsXtraTabPage
            // 
            this.settingsXtraTabPage.Controls.Add(this.testSimpleButton);
            this.settingsXtraTabPage.Controls.Add(this.simplePropertyDescriptionControl);
            this.settingsXtraTabPage.Controls.Add(this.simpleSettingsPropertyGridControl);
            this.settingsXtraTabPage.Name = "settingsXtraTabPage";
            resources.ApplyResources(this.settingsXtraTabPage, "settingsXtraTabPage");
            // 
            // testSimpleButton
            // 
            this.testSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.testSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("testSimpleButton.ImageOptions.Image")));
            this.testSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.testSimpleButton.ImageOptions.ImageToTextIndent = 10;
            resources.ApplyResources(this.testSimpleButton, "testSimpleButton");
            this.testSimpleButton.Name = "testSimpleButton";
            this.testSimpleButton.Click += new System.EventHandler(this.testSimpleButton_Click);
            // 
            // simplePropertyDescriptionControl
            // 
            resources.ApplyResources(this.simplePropertyDescriptionControl, "simplePropertyDescriptionControl");
            this.simplePropertyDescriptionControl.Name = "simplePropertyDescriptionControl";
            this.simplePropertyDescriptionControl.PropertyGrid = this.simpleSettingsPropertyGridControl;
            this.simplePropertyDescriptionControl.TabStop = false;
            // 
            // simpleSettingsPropertyGridControl
            // 
            this.simpleSettingsPropertyGridControl.Appearance.Category.Font = ((System.Drawing.Font)(resources.GetObject("simpleSettingsPropertyGridControl.Appearance.Category.Font")));
            this.simpleSettingsPropertyGridControl.Appearance.Category.Options.UseFont = true;
            this.simpleSettingsPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit1)});
            resources.ApplyResources(this.simpleSettingsPropertyGridControl, "simpleSettingsPropertyGridControl");
            this.simpleSettingsPropertyGridControl.Name = "simpleSettingsPropertyGridControl";
            this.simpleSettingsPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.simpleSettingsPropertyGridControl.CustomPropertyDescriptors += new DevExpress.XtraVerticalGrid.Events.CustomPropertyDescriptorsEventHandler(this.settingsPropertyGridControl_CustomPropertyDescriptors);
            this.simpleSettingsPropertyGridControl.CustomRecordCellEditForEditing += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.simpleSettingsPropertyGridControl_CustomRecordCellEditForEditing);
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // advancedSettingsXtraTabPage
            // 
            this.advancedSettingsXtraTabPage.Controls.Add(this.advancedPropertyDescriptionControl);
            this.advancedSettingsXtraTabPage.Controls.Add(this.advancedSettingsPropertyGridControl);
            this.advancedSettingsXtraTabPage.Name = "advancedSettingsXtraTabPage";
            resources.ApplyResources(this.advancedSettingsXtraTabPage, "advancedSettingsXtraTabPage");
            // 
            // advancedPropertyDescriptionControl
            // 
            resources.ApplyResources(this.advancedPropertyDescriptionControl, "advancedPropertyDescriptionControl");
            this.advancedPropertyDescriptionControl.Name = "advancedPropertyDescriptionControl";
            this.advancedPropertyDescriptionControl.PropertyGrid = this.advancedSettingsPropertyGridControl;
            this.advancedPropertyDescriptionControl.TabStop = false;
            // 
            // advancedSettingsPropertyGridControl
            // 
            this.advancedSettingsPropertyGridControl.Appearance.Category.Font = ((System.Drawing.Font)(resources.GetObject("advancedSettingsPropertyGridControl.Appearance.Category.Font")));
            this.advancedSettingsPropertyGridControl.Appearance.Category.Options.UseFont = true;
            this.advancedSettingsPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit)});
            resources.ApplyResources(this.advancedSettingsPropertyGridControl, "advancedSettingsPropertyGridControl");
            this.advancedSettingsPropertyGridControl.Name = "advancedSettingsPropertyGridControl";
            this.advancedSettingsPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            // 
            // repositoryItemCheckEdit
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit, "repositoryItemCheckEdit");
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // showHideButton
            // 
            this.showHideButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showHideButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.RightCenter;
            resources.ApplyResources(this.showHideButton, "showHideButton");
            this.showHideButton.Name = "showHideButton";
            this.showHideButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.showHideButton.Click += new System.EventHandler(this.showHideButton_Click);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ConnectorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectorForm_FormClosing);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.panelControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsXtraTabControl)).EndInit();
            this.settingsXtraTabControl.ResumeLayout(false);
            this.settingsXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.simpleSettingsPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.advancedSettingsXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedSettingsPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Selects the icon, logo, history, test client and the JSON export editor.
        /// </summary>
        private SourceDb _dataSourceType;
        private ConnectionHistory _connectionHistory;
        private bool _isExport;
        /// <summary>
        /// Backing field, written only through the ConnectionStringBuilder setter so the grids and
        /// listeners stay in sync.
        /// </summary>
        private DbConnectionStringBuilder _connectionStringBuilder;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraTab.XtraTabControl settingsXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage advancedSettingsXtraTabPage;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private DevExpress.XtraTab.XtraTabPage settingsXtraTabPage;
        private DevExpress.XtraVerticalGrid.PropertyGridControl advancedSettingsPropertyGridControl;
        private PropertyDescriptionControl advancedPropertyDescriptionControl;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private PropertyDescriptionControl simplePropertyDescriptionControl;
        private PropertyGridControl simpleSettingsPropertyGridControl;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private SimpleButton testSimpleButton;
        private SplashScreenManager splashScreenManager;
        private SimpleButton showHideButton;
        private PanelControl mainPanel;
        private DropDownButton connectionsDropDownButton;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
    }
}
