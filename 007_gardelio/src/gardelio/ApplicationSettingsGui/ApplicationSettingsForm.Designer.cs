namespace gardelio.ApplicationSettingsGui {
    partial class ApplicationSettingsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.ComboBoxEdit skinsComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl skinLabelControl;
        private DevExpress.XtraEditors.LabelControl tempDataPathLabelControl;
        private DevExpress.XtraEditors.LabelControl dataPathLabelControl;
        private System.Windows.Forms.Panel addressPanel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.LabelControl geoDataLabelControl;
        private DevExpress.XtraEditors.LabelControl addressDataLabelControl;
        private System.Windows.Forms.Label invalidPathsLabel;
        private DevExpress.XtraEditors.SimpleButton findAccuZipSimpleButton;
        private DevExpress.XtraEditors.TextEdit emailTextEdit;
        private DevExpress.XtraEditors.LabelControl emailLabelControl;
        private DevExpress.XtraEditors.LabelControl languageLabelControl;
        private DevExpress.XtraEditors.ImageComboBoxEdit languageImageComboBoxEdit;
        private DevExpress.Utils.ImageCollection flagsImageCollection;
        private DevExpress.XtraBars.Alerter.AlertControl languageAlertControl;
        private DevExpress.Utils.ToolTipController languageToolTipController;
        private MinHdSpaceUserControl minHdSpaceUserControl;
        private DevExpress.XtraEditors.LabelControl langLabelControl;
        private DevExpress.XtraEditors.LabelControl spaceLabelControl;
        private DevExpress.XtraEditors.SimpleButton closeAppButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider pathErrorProvider;
        private DevExpress.XtraEditors.ButtonEdit dataPathTextEdit;
        private DevExpress.XtraEditors.ButtonEdit tempDataPathTextEdit;
        private DevExpress.XtraEditors.ButtonEdit addressDataPathTextEdit;
        private DevExpress.XtraEditors.ButtonEdit geoDataPathTextEdit;
        private DevExpress.XtraEditors.LabelControl autoUpdateLabel;
        private DevExpress.XtraEditors.ToggleSwitch updatesToggleSwitch;
        private DevExpress.XtraEditors.LabelControl projectsPathLabelControl;
        private DevExpress.XtraEditors.ButtonEdit projectsPathTextEdit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSettingsForm));
            this.skinsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.skinLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tempDataPathLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.dataPathLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.addressPanel = new System.Windows.Forms.Panel();
            this.geoDataLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.addressDataLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.addressDataPathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.geoDataPathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.invalidPathsLabel = new System.Windows.Forms.Label();
            this.findAccuZipSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.emailTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.emailLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.languageImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.flagsImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.languageAlertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.languageToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.minHdSpaceUserControl = new gardelio.ApplicationSettingsGui.MinHdSpaceUserControl();
            this.langLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.spaceLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.closeAppButton = new DevExpress.XtraEditors.SimpleButton();
            this.pathErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.dataPathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.tempDataPathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.autoUpdateLabel = new DevExpress.XtraEditors.LabelControl();
            this.updatesToggleSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.projectsPathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.projectsPathLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinsComboBoxEdit.Properties)).BeginInit();
            this.addressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressDataPathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoDataPathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempDataPathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updatesToggleSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectsPathTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Controls.Add(this.findAccuZipSimpleButton);
            this.okCancelPanelControl.Controls.Add(this.closeAppButton);
            this.okCancelPanelControl.Controls.Add(this.invalidPathsLabel);
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            this.okCancelPanelControl.Controls.SetChildIndex(this.invalidPathsLabel, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.cancelSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.closeAppButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.findAccuZipSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.ok_SimpleButton, 0);
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // skinsComboBoxEdit
            // 
            resources.ApplyResources(this.skinsComboBoxEdit, "skinsComboBoxEdit");
            this.skinsComboBoxEdit.Name = "skinsComboBoxEdit";
            this.skinsComboBoxEdit.Properties.AutoHeight = ((bool)(resources.GetObject("skinsComboBoxEdit.Properties.AutoHeight")));
            this.skinsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("skinsComboBoxEdit.Properties.Buttons"))))}
            );
            this.skinsComboBoxEdit.Properties.Items.AddRange(new object[] {
            resources.GetString("skinsComboBoxEdit.Properties.Items"),
            resources.GetString("skinsComboBoxEdit.Properties.Items1"),
            resources.GetString("skinsComboBoxEdit.Properties.Items2"),
            resources.GetString("skinsComboBoxEdit.Properties.Items3"),
            resources.GetString("skinsComboBoxEdit.Properties.Items4"),
            resources.GetString("skinsComboBoxEdit.Properties.Items5"),
            resources.GetString("skinsComboBoxEdit.Properties.Items6"),
            resources.GetString("skinsComboBoxEdit.Properties.Items7"),
            resources.GetString("skinsComboBoxEdit.Properties.Items8"),
            resources.GetString("skinsComboBoxEdit.Properties.Items9"),
            resources.GetString("skinsComboBoxEdit.Properties.Items10"),
            resources.GetString("skinsComboBoxEdit.Properties.Items11"),
            resources.GetString("skinsComboBoxEdit.Properties.Items12"),
            resources.GetString("skinsComboBoxEdit.Properties.Items13"),
            resources.GetString("skinsComboBoxEdit.Properties.Items14"),
            resources.GetString("skinsComboBoxEdit.Properties.Items15"),
            resources.GetString("skinsComboBoxEdit.Properties.Items16"),
            resources.GetString("skinsComboBoxEdit.Properties.Items17"),
            resources.GetString("skinsComboBoxEdit.Properties.Items18"),
            resources.GetString("skinsComboBoxEdit.Properties.Items19"),
            resources.GetString("skinsComboBoxEdit.Properties.Items20"),
            resources.GetString("skinsComboBoxEdit.Properties.Items21"),
            resources.GetString("skinsComboBoxEdit.Properties.Items22"),
            resources.GetString("skinsComboBoxEdit.Properties.Items23"),
            resources.GetString("skinsComboBoxEdit.Properties.Items24"),
            resources.GetString("skinsComboBoxEdit.Properties.Items25"),
            resources.GetString("skinsComboBoxEdit.Properties.Items26"),
            resources.GetString("skinsComboBoxEdit.Properties.Items27"),
            resources.GetString("skinsComboBoxEdit.Properties.Items28"),
            resources.GetString("skinsComboBoxEdit.Properties.Items29"),
            resources.GetString("skinsComboBoxEdit.Properties.Items30"),
            resources.GetString("skinsComboBoxEdit.Properties.Items31"),
            resources.GetString("skinsComboBoxEdit.Properties.Items32"),
            resources.GetString("skinsComboBoxEdit.Properties.Items33"),
            resources.GetString("skinsComboBoxEdit.Properties.Items34"),
            resources.GetString("skinsComboBoxEdit.Properties.Items35"),
            resources.GetString("skinsComboBoxEdit.Properties.Items36"),
            resources.GetString("skinsComboBoxEdit.Properties.Items37"),
            resources.GetString("skinsComboBoxEdit.Properties.Items38"),
            resources.GetString("skinsComboBoxEdit.Properties.Items39"),
            resources.GetString("skinsComboBoxEdit.Properties.Items40")});
            this.skinsComboBoxEdit.Properties.NullValuePrompt = resources.GetString("skinsComboBoxEdit.Properties.NullValuePrompt");
            // 
            // skinLabelControl
            // 
            resources.ApplyResources(this.skinLabelControl, "skinLabelControl");
            this.skinLabelControl.Name = "skinLabelControl";
            // 
            // tempDataPathLabelControl
            // 
            resources.ApplyResources(this.tempDataPathLabelControl, "tempDataPathLabelControl");
            this.tempDataPathLabelControl.Name = "tempDataPathLabelControl";
            // 
            // dataPathLabelControl
            // 
            resources.ApplyResources(this.dataPathLabelControl, "dataPathLabelControl");
            this.dataPathLabelControl.Name = "dataPathLabelControl";
            // 
            // addressPanel
            // 
            this.addressPanel.Controls.Add(this.geoDataLabelControl);
            this.addressPanel.Controls.Add(this.addressDataLabelControl);
            this.addressPanel.Controls.Add(this.addressDataPathTextEdit);
            this.addressPanel.Controls.Add(this.geoDataPathTextEdit);
            resources.ApplyResources(this.addressPanel, "addressPanel");
            this.addressPanel.Name = "addressPanel";
            // 
            // geoDataLabelControl
            // 
            resources.ApplyResources(this.geoDataLabelControl, "geoDataLabelControl");
            this.geoDataLabelControl.Name = "geoDataLabelControl";
            // 
            // addressDataLabelControl
            // 
            resources.ApplyResources(this.addressDataLabelControl, "addressDataLabelControl");
            this.addressDataLabelControl.Name = "addressDataLabelControl";
            // 
            // addressDataPathTextEdit
            // 
            resources.ApplyResources(this.addressDataPathTextEdit, "addressDataPathTextEdit");
            this.addressDataPathTextEdit.Name = "addressDataPathTextEdit";
            this.addressDataPathTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("addressDataPathTextEdit.Properties.AutoHeight")));
            this.addressDataPathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.addressDataPathTextEdit.Properties.Mask.EditMask = resources.GetString("addressDataPathTextEdit.Properties.Mask.EditMask");
            this.addressDataPathTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("addressDataPathTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.addressDataPathTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("addressDataPathTextEdit.Properties.Mask.SaveLiteral")));
            this.addressDataPathTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("addressDataPathTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.addressDataPathTextEdit.Properties.NullValuePrompt = resources.GetString("addressDataPathTextEdit.Properties.NullValuePrompt");
            this.addressDataPathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.addressDataPathTextEdit_ButtonClick);
            this.addressDataPathTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.pathTextEdit_Validating);
            // 
            // geoDataPathTextEdit
            // 
            resources.ApplyResources(this.geoDataPathTextEdit, "geoDataPathTextEdit");
            this.geoDataPathTextEdit.Name = "geoDataPathTextEdit";
            this.geoDataPathTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("geoDataPathTextEdit.Properties.AutoHeight")));
            this.geoDataPathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.geoDataPathTextEdit.Properties.Mask.EditMask = resources.GetString("geoDataPathTextEdit.Properties.Mask.EditMask");
            this.geoDataPathTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("geoDataPathTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.geoDataPathTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("geoDataPathTextEdit.Properties.Mask.SaveLiteral")));
            this.geoDataPathTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("geoDataPathTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.geoDataPathTextEdit.Properties.NullValuePrompt = resources.GetString("geoDataPathTextEdit.Properties.NullValuePrompt");
            this.geoDataPathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.geoDataPathTextEdit_ButtonClick);
            this.geoDataPathTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.geoDataPathTextEdit_Validating);
            // 
            // invalidPathsLabel
            // 
            resources.ApplyResources(this.invalidPathsLabel, "invalidPathsLabel");
            this.invalidPathsLabel.ForeColor = System.Drawing.Color.Tomato;
            this.invalidPathsLabel.Name = "invalidPathsLabel";
            // 
            // findAccuZipSimpleButton
            // 
            this.findAccuZipSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.findAccuZipSimpleButton, "findAccuZipSimpleButton");
            this.findAccuZipSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("findAccuZipSimpleButton.ImageOptions.Image")));
            this.findAccuZipSimpleButton.Name = "findAccuZipSimpleButton";
            this.findAccuZipSimpleButton.Click += new System.EventHandler(this.findAccuZipSimpleButton_Click);
            // 
            // emailTextEdit
            // 
            resources.ApplyResources(this.emailTextEdit, "emailTextEdit");
            this.emailTextEdit.Name = "emailTextEdit";
            this.emailTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("emailTextEdit.Properties.AutoHeight")));
            this.emailTextEdit.Properties.Mask.EditMask = resources.GetString("emailTextEdit.Properties.Mask.EditMask");
            this.emailTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("emailTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.emailTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("emailTextEdit.Properties.Mask.SaveLiteral")));
            this.emailTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("emailTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.emailTextEdit.Properties.NullValuePrompt = resources.GetString("emailTextEdit.Properties.NullValuePrompt");
            this.emailTextEdit.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.emailTextEdit_InvalidValue);
            this.emailTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.emailTextEdit_Validating);
            // 
            // emailLabelControl
            // 
            resources.ApplyResources(this.emailLabelControl, "emailLabelControl");
            this.emailLabelControl.Name = "emailLabelControl";
            // 
            // languageImageComboBoxEdit
            // 
            resources.ApplyResources(this.languageImageComboBoxEdit, "languageImageComboBoxEdit");
            this.languageImageComboBoxEdit.Name = "languageImageComboBoxEdit";
            this.languageImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("languageImageComboBoxEdit.Properties.Buttons"))))}
            );
            this.languageImageComboBoxEdit.SelectedValueChanged += new System.EventHandler(this.languageImageComboBoxEdit_SelectedValueChanged);
            this.languageImageComboBoxEdit.TextChanged += new System.EventHandler(this.languageImageComboBoxEdit_TextChanged);
            // 
            // flagsImageCollection
            // 
            this.flagsImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("flagsImageCollection.ImageStream")));
            this.flagsImageCollection.Images.SetKeyName(0, "English_language_icon.png");
            this.flagsImageCollection.Images.SetKeyName(1, "Spain-Flag.png");
            // 
            // languageAlertControl
            // 
            this.languageAlertControl.AllowHotTrack = false;
            this.languageAlertControl.AutoFormDelay = 3000;
            this.languageAlertControl.FormLocation = DevExpress.XtraBars.Alerter.AlertFormLocation.BottomLeft;
            this.languageAlertControl.FormShowingEffect = DevExpress.XtraBars.Alerter.AlertFormShowingEffect.SlideHorizontal;
            // 
            // languageToolTipController
            // 
            this.languageToolTipController.AutoPopDelay = 3000;
            this.languageToolTipController.Rounded = true;
            this.languageToolTipController.ShowBeak = true;
            this.languageToolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightTop;
            this.languageToolTipController.CalcSize += new DevExpress.Utils.ToolTipControllerCalcSizeEventHandler(this.languageToolTipController_CalcSize);
            // 
            // minHdSpaceUserControl
            // 
            resources.ApplyResources(this.minHdSpaceUserControl, "minHdSpaceUserControl");
            this.minHdSpaceUserControl.MinFreeSpaceOnDriveInGB = 20;
            this.minHdSpaceUserControl.MinFreeSpaceOnDriveInPercents = 10D;
            this.minHdSpaceUserControl.MinFreeSpaceOnTempDriveInGB = 20;
            this.minHdSpaceUserControl.MinFreeSpaceOnTempDriveInPercents = 10D;
            this.minHdSpaceUserControl.Name = "minHdSpaceUserControl";
            // 
            // langLabelControl
            // 
            resources.ApplyResources(this.langLabelControl, "langLabelControl");
            this.langLabelControl.Name = "langLabelControl";
            // 
            // spaceLabelControl
            // 
            this.spaceLabelControl.Appearance.Options.UseTextOptions = true;
            this.spaceLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spaceLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.spaceLabelControl, "spaceLabelControl");
            this.spaceLabelControl.Name = "spaceLabelControl";
            // 
            // closeAppButton
            // 
            this.closeAppButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            resources.ApplyResources(this.closeAppButton, "closeAppButton");
            this.closeAppButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("closeAppButton.ImageOptions.Image")));
            this.closeAppButton.Name = "closeAppButton";
            this.closeAppButton.Click += new System.EventHandler(this.closeAppButton_Click);
            // 
            // pathErrorProvider
            // 
            this.pathErrorProvider.ContainerControl = this;
            // 
            // dataPathTextEdit
            // 
            resources.ApplyResources(this.dataPathTextEdit, "dataPathTextEdit");
            this.dataPathTextEdit.Name = "dataPathTextEdit";
            this.dataPathTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("dataPathTextEdit.Properties.AutoHeight")));
            this.dataPathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dataPathTextEdit.Properties.Mask.EditMask = resources.GetString("dataPathTextEdit.Properties.Mask.EditMask");
            this.dataPathTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dataPathTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.dataPathTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dataPathTextEdit.Properties.Mask.SaveLiteral")));
            this.dataPathTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dataPathTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.dataPathTextEdit.Properties.NullValuePrompt = resources.GetString("dataPathTextEdit.Properties.NullValuePrompt");
            this.dataPathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dataPathTextEdit_ButtonClick);
            this.dataPathTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.pathTextEdit_Validating);
            // 
            // tempDataPathTextEdit
            // 
            resources.ApplyResources(this.tempDataPathTextEdit, "tempDataPathTextEdit");
            this.tempDataPathTextEdit.Name = "tempDataPathTextEdit";
            this.tempDataPathTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("tempDataPathTextEdit.Properties.AutoHeight")));
            this.tempDataPathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tempDataPathTextEdit.Properties.Mask.EditMask = resources.GetString("tempDataPathTextEdit.Properties.Mask.EditMask");
            this.tempDataPathTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tempDataPathTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.tempDataPathTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tempDataPathTextEdit.Properties.Mask.SaveLiteral")));
            this.tempDataPathTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tempDataPathTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.tempDataPathTextEdit.Properties.NullValuePrompt = resources.GetString("tempDataPathTextEdit.Properties.NullValuePrompt");
            this.tempDataPathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tempDataPathTextEdit_ButtonClick);
            this.tempDataPathTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.pathTextEdit_Validating);
            // 
            // autoUpdateLabel
            // 
            this.autoUpdateLabel.Appearance.Options.UseTextOptions = true;
            this.autoUpdateLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.autoUpdateLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.autoUpdateLabel, "autoUpdateLabel");
            this.autoUpdateLabel.Name = "autoUpdateLabel";
            // 
            // updatesToggleSwitch
            // 
            resources.ApplyResources(this.updatesToggleSwitch, "updatesToggleSwitch");
            this.updatesToggleSwitch.Name = "updatesToggleSwitch";
            this.updatesToggleSwitch.Properties.OffText = resources.GetString("updatesToggleSwitch.Properties.OffText");
            this.updatesToggleSwitch.Properties.OnText = resources.GetString("updatesToggleSwitch.Properties.OnText");
            this.updatesToggleSwitch.Toggled += new System.EventHandler(this.updatesToggleSwitch_Toggled);
            // 
            // projectsPathTextEdit
            // 
            resources.ApplyResources(this.projectsPathTextEdit, "projectsPathTextEdit");
            this.projectsPathTextEdit.Name = "projectsPathTextEdit";
            this.projectsPathTextEdit.Properties.AutoHeight = ((bool)(resources.GetObject("projectsPathTextEdit.Properties.AutoHeight")));
            this.projectsPathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.projectsPathTextEdit.Properties.Mask.EditMask = resources.GetString("projectsPathTextEdit.Properties.Mask.EditMask");
            this.projectsPathTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("projectsPathTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.projectsPathTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("projectsPathTextEdit.Properties.Mask.SaveLiteral")));
            this.projectsPathTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("projectsPathTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.projectsPathTextEdit.Properties.NullValuePrompt = resources.GetString("projectsPathTextEdit.Properties.NullValuePrompt");
            this.projectsPathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.projectsPathTextEdit_ButtonClick);
            this.projectsPathTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.pathTextEdit_Validating);
            // 
            // projectsPathLabelControl
            // 
            resources.ApplyResources(this.projectsPathLabelControl, "projectsPathLabelControl");
            this.projectsPathLabelControl.Name = "projectsPathLabelControl";
            // 
            // ApplicationSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.updatesToggleSwitch);
            this.Controls.Add(this.autoUpdateLabel);
            this.Controls.Add(this.addressPanel);
            this.Controls.Add(this.spaceLabelControl);
            this.Controls.Add(this.langLabelControl);
            this.Controls.Add(this.minHdSpaceUserControl);
            this.Controls.Add(this.emailTextEdit);
            this.Controls.Add(this.emailLabelControl);
            this.Controls.Add(this.skinLabelControl);
            this.Controls.Add(this.skinsComboBoxEdit);
            this.Controls.Add(this.tempDataPathLabelControl);
            this.Controls.Add(this.projectsPathLabelControl);
            this.Controls.Add(this.dataPathLabelControl);
            this.Controls.Add(this.languageImageComboBoxEdit);
            this.Controls.Add(this.projectsPathTextEdit);
            this.Controls.Add(this.dataPathTextEdit);
            this.Controls.Add(this.tempDataPathTextEdit);
            this.Name = "ApplicationSettingsForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ApplicationSettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.ApplicationSettingsForm_Load);
            this.Controls.SetChildIndex(this.tempDataPathTextEdit, 0);
            this.Controls.SetChildIndex(this.dataPathTextEdit, 0);
            this.Controls.SetChildIndex(this.projectsPathTextEdit, 0);
            this.Controls.SetChildIndex(this.languageImageComboBoxEdit, 0);
            this.Controls.SetChildIndex(this.dataPathLabelControl, 0);
            this.Controls.SetChildIndex(this.projectsPathLabelControl, 0);
            this.Controls.SetChildIndex(this.tempDataPathLabelControl, 0);
            this.Controls.SetChildIndex(this.skinsComboBoxEdit, 0);
            this.Controls.SetChildIndex(this.skinLabelControl, 0);
            this.Controls.SetChildIndex(this.emailLabelControl, 0);
            this.Controls.SetChildIndex(this.emailTextEdit, 0);
            this.Controls.SetChildIndex(this.minHdSpaceUserControl, 0);
            this.Controls.SetChildIndex(this.langLabelControl, 0);
            this.Controls.SetChildIndex(this.spaceLabelControl, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.addressPanel, 0);
            this.Controls.SetChildIndex(this.autoUpdateLabel, 0);
            this.Controls.SetChildIndex(this.updatesToggleSwitch, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinsComboBoxEdit.Properties)).EndInit();
            this.addressPanel.ResumeLayout(false);
            this.addressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressDataPathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoDataPathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagsImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempDataPathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updatesToggleSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectsPathTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
