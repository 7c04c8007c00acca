using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using gardelio.AddressVerification;
using gardelio.AddressVerificationGUI;
using gardelio.Properties;
using gardelio.Wizard;
using gardelio.WaitForms;
using gardelio.Data.DataTransformation;
using VelviNex.SchedulerNamespace;
using gardelio.DataProfileGUI;
using gardelio.Matching;
using gardelio.Matching.Controls;
using gardelio.Matching.Forms;
using gardelio.Matching.Project;
using gardelio.DataSourcesGUI;

namespace gardelio
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.XtraBars.Alerter.AlertButton alertButton1 = new DevExpress.XtraBars.Alerter.AlertButton();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.saveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.newBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.openBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeProjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExceptionMonitorBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.settingsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.startXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.mainStartPanel = new DevExpress.XtraEditors.PanelControl();
            this.projectListPanel = new DevExpress.XtraEditors.PanelControl();
            this.projectsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.projectListControl = new gardelio.Matching.Project.ProjectListControl();
            this.standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.projectBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.projectBar = new DevExpress.XtraBars.Bar();
            this.newProjectButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.openProjectButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.removeProjectButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.projectHistoryButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.runProjectButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.refreshListButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.settingsButtonItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.contactUsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.licensingGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.registrationLabel = new DevExpress.XtraEditors.LabelControl();
            this.registrationSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonStyle = new DevExpress.XtraEditors.StyleController(this.components);
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.welcomeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.infoHyperlinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.dataImportXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.dataSourcesControl = new gardelio.DataSourcesGUI.DataSourcesControl();
            this.dataProfileXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.dataProfileControl = new gardelio.DataProfileGUI.DataProfileControl();
            this.addressVerificationXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.addressVerificationSettingsControl = new gardelio.AddressVerificationGUI.AddressVerificationSettingsControl();
            this.avPromotionRichEdit = new DevExpress.XtraRichEdit.RichEditControl();
            this.standardizationXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.transformationControl = new gardelio.Data.DataTransformation.TransformationControl();
            this.dataSourcesToMatchXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.matchingDataSourcePairsControl = new gardelio.Matching.MatchingDataSourcePairsControl();
            this.scenarioXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.matchDefinitionBuilderControl = new gardelio.Matching.Forms.MatchDefinitionBuilderControl();
            this.deduplicationResultsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.matchingResultsControl = new gardelio.Matching.Controls.MatchingResultsControl();
            this.survivorXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.survivorshipControl = new gardelio.Matching.Controls.SurvivorshipControl();
            this.finalExportXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.finalExportControl = new gardelio.Matching.Controls.FinalExportControl();
            this.schedulerXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.schedulerControl = new VelviNex.SchedulerNamespace.SchedulerControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.progressUserControl = new gardelio.WaitForms.ProgressUserControl();
            this.trickProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.nextBackCancelControl = new gardelio.Wizard.NextBackCancelControl();
            this.menuAccordionControl = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.resizeAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.projectAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.newProjectAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.openProjectAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.closeProjectAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator1 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.appSettingsAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.dataAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.profileAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.addressAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.transformationAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.configAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.definitionsAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.resultsAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.overwriteAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.exportAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.schedulerAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.menuSharedImageCollection = new DevExpress.Utils.SharedImageCollection(this.components);
            this.tabCaptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.errorToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.mainAlertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
            this.mainXtraTabControl.SuspendLayout();
            this.startXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainStartPanel)).BeginInit();
            this.mainStartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectListPanel)).BeginInit();
            this.projectListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectsGroupControl)).BeginInit();
            this.projectsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensingGroupControl)).BeginInit();
            this.licensingGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.dataImportXtraTabPage.SuspendLayout();
            this.dataProfileXtraTabPage.SuspendLayout();
            this.addressVerificationXtraTabPage.SuspendLayout();
            this.standardizationXtraTabPage.SuspendLayout();
            this.dataSourcesToMatchXtraTabPage.SuspendLayout();
            this.scenarioXtraTabPage.SuspendLayout();
            this.deduplicationResultsXtraTabPage.SuspendLayout();
            this.survivorXtraTabPage.SuspendLayout();
            this.finalExportXtraTabPage.SuspendLayout();
            this.schedulerXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trickProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuAccordionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuSharedImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuSharedImageCollection.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.DrawGroupCaptions = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.saveBarButtonItem,
            this.aboutBarButtonItem,
            this.newBarButtonItem,
            this.openBarButtonItem,
            this.saveAsBarButtonItem,
            this.helpBarButtonItem,
            this.closeProjectBarButtonItem,
            this.ExceptionMonitorBarButtonItem,
            this.renameBarButtonItem,
            this.settingsBarButtonItem,
            this.barButtonItem3});
            this.ribbon.MaxItemId = 74;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.QuickToolbarItemLinks.Add(this.newBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.openBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.saveBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.saveAsBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.renameBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.closeProjectBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.helpBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.aboutBarButtonItem);
            this.ribbon.QuickToolbarItemLinks.Add(this.settingsBarButtonItem);
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
            this.helpProvider.SetShowHelp(this.ribbon, ((bool)(resources.GetObject("ribbon.ShowHelp"))));
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // saveBarButtonItem
            // 
            resources.ApplyResources(this.saveBarButtonItem, "saveBarButtonItem");
            this.saveBarButtonItem.Id = 2;
            this.saveBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveBarButtonItem.ImageOptions.Image")));
            this.saveBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("saveBarButtonItem.ImageOptions.LargeImage")));
            this.saveBarButtonItem.Name = "saveBarButtonItem";
            this.saveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveBarButtonItem_ItemClick);
            // 
            // aboutBarButtonItem
            // 
            resources.ApplyResources(this.aboutBarButtonItem, "aboutBarButtonItem");
            this.aboutBarButtonItem.Id = 3;
            this.aboutBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("aboutBarButtonItem.ImageOptions.Image")));
            this.aboutBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("aboutBarButtonItem.ImageOptions.LargeImage")));
            this.aboutBarButtonItem.Name = "aboutBarButtonItem";
            this.aboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aboutBarButtonItem_ItemClick);
            // 
            // newBarButtonItem
            // 
            resources.ApplyResources(this.newBarButtonItem, "newBarButtonItem");
            this.newBarButtonItem.Id = 4;
            this.newBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("newBarButtonItem.ImageOptions.Image")));
            this.newBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("newBarButtonItem.ImageOptions.LargeImage")));
            this.newBarButtonItem.Name = "newBarButtonItem";
            this.newBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newBarButtonItem_ItemClick);
            // 
            // openBarButtonItem
            // 
            resources.ApplyResources(this.openBarButtonItem, "openBarButtonItem");
            this.openBarButtonItem.Id = 5;
            this.openBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("openBarButtonItem.ImageOptions.Image")));
            this.openBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("openBarButtonItem.ImageOptions.LargeImage")));
            this.openBarButtonItem.Name = "openBarButtonItem";
            this.openBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openBarButtonItem_ItemClick);
            // 
            // saveAsBarButtonItem
            // 
            resources.ApplyResources(this.saveAsBarButtonItem, "saveAsBarButtonItem");
            this.saveAsBarButtonItem.Id = 6;
            this.saveAsBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveAsBarButtonItem.ImageOptions.Image")));
            this.saveAsBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("saveAsBarButtonItem.ImageOptions.LargeImage")));
            this.saveAsBarButtonItem.Name = "saveAsBarButtonItem";
            this.saveAsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsBarButtonItem_ItemClick);
            // 
            // helpBarButtonItem
            // 
            resources.ApplyResources(this.helpBarButtonItem, "helpBarButtonItem");
            this.helpBarButtonItem.Id = 7;
            this.helpBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("helpBarButtonItem.ImageOptions.Image")));
            this.helpBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("helpBarButtonItem.ImageOptions.LargeImage")));
            this.helpBarButtonItem.Name = "helpBarButtonItem";
            this.helpBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpBarButtonItem_ItemClick);
            // 
            // closeProjectBarButtonItem
            // 
            resources.ApplyResources(this.closeProjectBarButtonItem, "closeProjectBarButtonItem");
            this.closeProjectBarButtonItem.Id = 8;
            this.closeProjectBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("closeProjectBarButtonItem.ImageOptions.Image")));
            this.closeProjectBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("closeProjectBarButtonItem.ImageOptions.LargeImage")));
            this.closeProjectBarButtonItem.Name = "closeProjectBarButtonItem";
            this.closeProjectBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.closeProjectBarButtonItem_ItemClick);
            // 
            // ExceptionMonitorBarButtonItem
            // 
            this.ExceptionMonitorBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ExceptionMonitorBarButtonItem.Enabled = false;
            this.ExceptionMonitorBarButtonItem.Id = 9;
            this.ExceptionMonitorBarButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("ExceptionMonitorBarButtonItem.ImageOptions.DisabledImage")));
            this.ExceptionMonitorBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ExceptionMonitorBarButtonItem.ImageOptions.Image")));
            this.ExceptionMonitorBarButtonItem.Name = "ExceptionMonitorBarButtonItem";
            this.ExceptionMonitorBarButtonItem.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExceptionMonitorBarButtonItem_ItemDoubleClick);
            // 
            // renameBarButtonItem
            // 
            resources.ApplyResources(this.renameBarButtonItem, "renameBarButtonItem");
            this.renameBarButtonItem.Id = 10;
            this.renameBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("renameBarButtonItem.ImageOptions.Image")));
            this.renameBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("renameBarButtonItem.ImageOptions.LargeImage")));
            this.renameBarButtonItem.Name = "renameBarButtonItem";
            this.renameBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renameBarButtonItem_ItemClick);
            // 
            // settingsBarButtonItem
            // 
            resources.ApplyResources(this.settingsBarButtonItem, "settingsBarButtonItem");
            this.settingsBarButtonItem.Id = 13;
            this.settingsBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsBarButtonItem.ImageOptions.Image")));
            this.settingsBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("settingsBarButtonItem.ImageOptions.LargeImage")));
            this.settingsBarButtonItem.Name = "settingsBarButtonItem";
            this.settingsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.settingsBarButtonItem_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 15;
            this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.ribbonPageGroup1,
            this.ribbonPageGroup3});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            this.ribbonPage1.Visible = false;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.newBarButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.openBarButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.saveBarButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.closeProjectBarButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.helpBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.aboutBarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";

            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.settingsBarButtonItem);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.ExceptionMonitorBarButtonItem);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.helpProvider.SetShowHelp(this.ribbonStatusBar, ((bool)(resources.GetObject("ribbonStatusBar.ShowHelp"))));
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.newBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.openBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.renameBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.saveBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.saveAsBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.closeProjectBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.helpBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.aboutBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.settingsBarButtonItem);
            this.applicationMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.SmallImagesText;
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            // 
            // barButtonGroup1
            // 
            resources.ApplyResources(this.barButtonGroup1, "barButtonGroup1");
            this.barButtonGroup1.Id = 11;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 12;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // mainXtraTabControl
            // 
            this.mainXtraTabControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mainXtraTabControl.Appearance.BackColor")));
            this.mainXtraTabControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.mainXtraTabControl, "mainXtraTabControl");
            this.mainXtraTabControl.Name = "mainXtraTabControl";
            this.mainXtraTabControl.SelectedTabPage = this.startXtraTabPage;
            this.helpProvider.SetShowHelp(this.mainXtraTabControl, ((bool)(resources.GetObject("mainXtraTabControl.ShowHelp"))));
            this.mainXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.startXtraTabPage,
            this.dataImportXtraTabPage,
            this.dataProfileXtraTabPage,
            this.addressVerificationXtraTabPage,
            this.standardizationXtraTabPage,
            this.dataSourcesToMatchXtraTabPage,
            this.scenarioXtraTabPage,
            this.deduplicationResultsXtraTabPage,
            this.survivorXtraTabPage,
            this.finalExportXtraTabPage,
            this.schedulerXtraTabPage});
            this.mainXtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.mainXtraTabControl_SelectedPageChanged);
            this.mainXtraTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.mainXtraTabControl_SelectedPageChanging);
            // 
            // startXtraTabPage
            // 
            this.startXtraTabPage.Controls.Add(this.mainStartPanel);
            this.startXtraTabPage.Name = "startXtraTabPage";
            this.helpProvider.SetShowHelp(this.startXtraTabPage, ((bool)(resources.GetObject("startXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.startXtraTabPage, "startXtraTabPage");
            // 
            // mainStartPanel
            // 
            this.mainStartPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mainStartPanel.Appearance.BackColor")));
            this.mainStartPanel.Appearance.Options.UseBackColor = true;
            this.mainStartPanel.Controls.Add(this.projectListPanel);
            this.mainStartPanel.Controls.Add(this.headerPanel);
            resources.ApplyResources(this.mainStartPanel, "mainStartPanel");
            this.mainStartPanel.Name = "mainStartPanel";
            this.helpProvider.SetShowHelp(this.mainStartPanel, ((bool)(resources.GetObject("mainStartPanel.ShowHelp"))));
            // 
            // projectListPanel
            // 
            this.projectListPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("projectListPanel.Appearance.BackColor")));
            this.projectListPanel.Appearance.Options.UseBackColor = true;
            this.projectListPanel.Controls.Add(this.projectsGroupControl);
            this.projectListPanel.Controls.Add(this.licensingGroupControl);
            resources.ApplyResources(this.projectListPanel, "projectListPanel");
            this.projectListPanel.Name = "projectListPanel";
            this.helpProvider.SetShowHelp(this.projectListPanel, ((bool)(resources.GetObject("projectListPanel.ShowHelp"))));
            // 
            // projectsGroupControl
            // 
            this.projectsGroupControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("projectsGroupControl.Appearance.Font")));
            this.projectsGroupControl.Appearance.Options.UseFont = true;
            this.projectsGroupControl.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("projectsGroupControl.AppearanceCaption.Font")));
            this.projectsGroupControl.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("projectsGroupControl.AppearanceCaption.ForeColor")));
            this.projectsGroupControl.AppearanceCaption.Options.UseFont = true;
            this.projectsGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.projectsGroupControl.Controls.Add(this.projectListControl);
            this.projectsGroupControl.Controls.Add(this.standaloneBarDockControl);
            this.projectsGroupControl.Controls.Add(this.contactUsLabelControl);
            resources.ApplyResources(this.projectsGroupControl, "projectsGroupControl");
            this.projectsGroupControl.Name = "projectsGroupControl";
            this.helpProvider.SetShowHelp(this.projectsGroupControl, ((bool)(resources.GetObject("projectsGroupControl.ShowHelp"))));
            // 
            // projectListControl
            // 
            resources.ApplyResources(this.projectListControl, "projectListControl");
            this.projectListControl.LastOpenedProjectFullName = "";
            this.projectListControl.LastOpenedProjectName = "";
            this.projectListControl.Name = "projectListControl";
            this.projectListControl.OpenProjectName = null;
            this.helpProvider.SetShowHelp(this.projectListControl, ((bool)(resources.GetObject("projectListControl.ShowHelp"))));
            // 
            // standaloneBarDockControl
            // 
            this.standaloneBarDockControl.CausesValidation = false;
            resources.ApplyResources(this.standaloneBarDockControl, "standaloneBarDockControl");
            this.standaloneBarDockControl.Manager = this.projectBarManager;
            this.standaloneBarDockControl.Name = "standaloneBarDockControl";
            this.helpProvider.SetShowHelp(this.standaloneBarDockControl, ((bool)(resources.GetObject("standaloneBarDockControl.ShowHelp"))));
            // 
            // projectBarManager
            // 
            this.projectBarManager.AllowCustomization = false;
            this.projectBarManager.AllowQuickCustomization = false;
            this.projectBarManager.AllowShowToolbarsPopup = false;
            this.projectBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.projectBar});
            this.projectBarManager.DockControls.Add(this.barDockControlTop);
            this.projectBarManager.DockControls.Add(this.barDockControlBottom);
            this.projectBarManager.DockControls.Add(this.barDockControlLeft);
            this.projectBarManager.DockControls.Add(this.barDockControlRight);
            this.projectBarManager.DockControls.Add(this.standaloneBarDockControl);
            this.projectBarManager.Form = this;
            this.projectBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.newProjectButtonItem,
            this.openProjectButtonItem,
            this.removeProjectButtonItem,
            this.projectHistoryButtonItem,
            this.refreshListButtonItem,
            this.settingsButtonItem,
            this.barButtonItem4,
            this.barStaticItem1,
            this.runProjectButtonItem});
            this.projectBarManager.MaxItemId = 10;
            // 
            // projectBar
            // 
            this.projectBar.BarItemHorzIndent = 5;
            this.projectBar.BarName = "Tools";
            this.projectBar.DockCol = 0;
            this.projectBar.DockRow = 0;
            this.projectBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.projectBar.FloatLocation = new System.Drawing.Point(515, 540);
            this.projectBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newProjectButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.openProjectButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeProjectButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.projectHistoryButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.runProjectButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshListButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.settingsButtonItem)});

            this.projectBar.OptionsBar.DrawBorder = false;
            this.projectBar.OptionsBar.DrawDragBorder = false;
            this.projectBar.OptionsBar.UseWholeRow = true;
            this.projectBar.StandaloneBarDockControl = this.standaloneBarDockControl;
            resources.ApplyResources(this.projectBar, "projectBar");
            // 
            // newProjectButtonItem
            // 
            resources.ApplyResources(this.newProjectButtonItem, "newProjectButtonItem");
            this.newProjectButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.newProjectButtonItem.Id = 0;
            this.newProjectButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("newProjectButtonItem.ImageOptions.LargeImage")));
            this.newProjectButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("newProjectButtonItem.ItemAppearance.Normal.Font")));
            this.newProjectButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.newProjectButtonItem.Name = "newProjectButtonItem";
            this.newProjectButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newProjectButtonItem_ItemClick);
            // 
            // openProjectButtonItem
            // 
            resources.ApplyResources(this.openProjectButtonItem, "openProjectButtonItem");
            this.openProjectButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.openProjectButtonItem.Id = 1;
            this.openProjectButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("openProjectButtonItem.ImageOptions.LargeImage")));
            this.openProjectButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("openProjectButtonItem.ItemAppearance.Normal.Font")));
            this.openProjectButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.openProjectButtonItem.Name = "openProjectButtonItem";
            this.openProjectButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openProjectButtonItem_ItemClick);
            // 
            // removeProjectButtonItem
            // 
            resources.ApplyResources(this.removeProjectButtonItem, "removeProjectButtonItem");
            this.removeProjectButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.removeProjectButtonItem.Id = 2;
            this.removeProjectButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("removeProjectButtonItem.ImageOptions.LargeImage")));
            this.removeProjectButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("removeProjectButtonItem.ItemAppearance.Normal.Font")));
            this.removeProjectButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.removeProjectButtonItem.Name = "removeProjectButtonItem";
            this.removeProjectButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeProjectButtonItem_ItemClick);
            // 
            // projectHistoryButtonItem
            // 
            resources.ApplyResources(this.projectHistoryButtonItem, "projectHistoryButtonItem");
            this.projectHistoryButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.projectHistoryButtonItem.Id = 3;
            this.projectHistoryButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("projectHistoryButtonItem.ImageOptions.LargeImage")));
            this.projectHistoryButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("projectHistoryButtonItem.ItemAppearance.Normal.Font")));
            this.projectHistoryButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.projectHistoryButtonItem.Name = "projectHistoryButtonItem";
            this.projectHistoryButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.projectHistoryButtonItem_ItemClick);
            // 
            // runProjectButtonItem
            // 
            this.runProjectButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.runProjectButtonItem, "runProjectButtonItem");
            this.runProjectButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.runProjectButtonItem.Id = 11;
            this.runProjectButtonItem.ImageOptions.ImageUri.Uri = "Forward";
            this.runProjectButtonItem.ImageOptions.LargeImage = global::gardelio.Properties.Resources.add_all_columns;
            this.runProjectButtonItem.MinSize = new System.Drawing.Size(90, 0);
            this.runProjectButtonItem.Name = "runProjectButtonItem";
            this.runProjectButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.runProjectButtonItem_ItemClick);
            // 
            // refreshListButtonItem
            // 
            this.refreshListButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.refreshListButtonItem, "refreshListButtonItem");
            this.refreshListButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.refreshListButtonItem.Id = 4;
            this.refreshListButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("refreshListButtonItem.ImageOptions.LargeImage")));
            this.refreshListButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("refreshListButtonItem.ItemAppearance.Normal.Font")));
            this.refreshListButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.refreshListButtonItem.Name = "refreshListButtonItem";
            this.refreshListButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.refreshListButtonItem_ItemClick);
            // 
            // settingsButtonItem
            // 
            this.settingsButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.settingsButtonItem, "settingsButtonItem");
            this.settingsButtonItem.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Bottom;
            this.settingsButtonItem.Id = 5;
            this.settingsButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("settingsButtonItem.ImageOptions.LargeImage")));
            this.settingsButtonItem.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("settingsButtonItem.ItemAppearance.Normal.Font")));
            this.settingsButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.settingsButtonItem.Name = "settingsButtonItem";
            this.settingsButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.settingsButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.projectBarManager;
            this.helpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.projectBarManager;
            this.helpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.projectBarManager;
            this.helpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.projectBarManager;
            this.helpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 7;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 9;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // contactUsLabelControl
            // 
            this.contactUsLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("contactUsLabelControl.Appearance.Font")));
            this.contactUsLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("contactUsLabelControl.Appearance.ForeColor")));
            this.contactUsLabelControl.Appearance.Options.UseFont = true;
            this.contactUsLabelControl.Appearance.Options.UseForeColor = true;
            this.contactUsLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.contactUsLabelControl, "contactUsLabelControl");
            this.contactUsLabelControl.Name = "contactUsLabelControl";
            this.helpProvider.SetShowHelp(this.contactUsLabelControl, ((bool)(resources.GetObject("contactUsLabelControl.ShowHelp"))));
            this.contactUsLabelControl.Click += new System.EventHandler(this.contactUsLlabelControl_Click);
            // 
            // licensingGroupControl
            // 
            this.licensingGroupControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("licensingGroupControl.Appearance.BackColor")));
            this.licensingGroupControl.Appearance.Options.UseBackColor = true;
            this.licensingGroupControl.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("licensingGroupControl.AppearanceCaption.Font")));
            this.licensingGroupControl.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("licensingGroupControl.AppearanceCaption.ForeColor")));
            this.licensingGroupControl.AppearanceCaption.Options.UseFont = true;
            this.licensingGroupControl.AppearanceCaption.Options.UseForeColor = true;
            this.licensingGroupControl.Controls.Add(this.registrationLabel);
            this.licensingGroupControl.Controls.Add(this.registrationSimpleButton);
            resources.ApplyResources(this.licensingGroupControl, "licensingGroupControl");
            this.licensingGroupControl.Name = "licensingGroupControl";
            this.helpProvider.SetShowHelp(this.licensingGroupControl, ((bool)(resources.GetObject("licensingGroupControl.ShowHelp"))));
            // 
            // registrationLabel
            // 
            this.registrationLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("registrationLabel.Appearance.Font")));
            this.registrationLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.registrationLabel, "registrationLabel");
            this.registrationLabel.Name = "registrationLabel";
            this.helpProvider.SetShowHelp(this.registrationLabel, ((bool)(resources.GetObject("registrationLabel.ShowHelp"))));
            // 
            // registrationSimpleButton
            // 
            this.registrationSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.registrationSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("registrationSimpleButton.ImageOptions.Image")));
            this.registrationSimpleButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.registrationSimpleButton.ImageOptions.ImageToTextIndent = 15;
            resources.ApplyResources(this.registrationSimpleButton, "registrationSimpleButton");
            this.registrationSimpleButton.Name = "registrationSimpleButton";
            this.helpProvider.SetShowHelp(this.registrationSimpleButton, ((bool)(resources.GetObject("registrationSimpleButton.ShowHelp"))));
            this.registrationSimpleButton.StyleController = this.buttonStyle;
            this.registrationSimpleButton.Click += new System.EventHandler(this.registrationSimpleButton_Click);
            // 
            // buttonStyle
            // 
            this.buttonStyle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("buttonStyle.Appearance.Font")));
            this.buttonStyle.Appearance.Options.UseFont = true;
            this.buttonStyle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // headerPanel
            // 
            this.headerPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("headerPanel.Appearance.BackColor")));
            this.headerPanel.Appearance.Options.UseBackColor = true;
            this.headerPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.headerPanel, "headerPanel");
            this.headerPanel.Name = "headerPanel";
            this.helpProvider.SetShowHelp(this.headerPanel, ((bool)(resources.GetObject("headerPanel.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.logoPictureBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.welcomeLabelControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.infoHyperlinkLabel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.tableLayoutPanel1.SetRowSpan(this.logoPictureBox, 2);
            this.helpProvider.SetShowHelp(this.logoPictureBox, ((bool)(resources.GetObject("logoPictureBox.ShowHelp"))));
            this.logoPictureBox.TabStop = false;
            // 
            // welcomeLabelControl
            // 
            this.welcomeLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("welcomeLabelControl.Appearance.Font")));
            this.welcomeLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("welcomeLabelControl.Appearance.ForeColor")));
            this.welcomeLabelControl.Appearance.Options.UseFont = true;
            this.welcomeLabelControl.Appearance.Options.UseForeColor = true;
            this.welcomeLabelControl.Appearance.Options.UseTextOptions = true;
            this.welcomeLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.welcomeLabelControl.AutoEllipsis = true;
            resources.ApplyResources(this.welcomeLabelControl, "welcomeLabelControl");
            this.welcomeLabelControl.Name = "welcomeLabelControl";
            this.helpProvider.SetShowHelp(this.welcomeLabelControl, ((bool)(resources.GetObject("welcomeLabelControl.ShowHelp"))));
            // 
            // infoHyperlinkLabel
            // 
            this.infoHyperlinkLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("infoHyperlinkLabel.Appearance.Font")));
            this.infoHyperlinkLabel.Appearance.Options.UseFont = true;
            this.infoHyperlinkLabel.Appearance.Options.UseTextOptions = true;
            this.infoHyperlinkLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.infoHyperlinkLabel, "infoHyperlinkLabel");
            this.infoHyperlinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.infoHyperlinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.infoHyperlinkLabel.Name = "infoHyperlinkLabel";
            this.helpProvider.SetShowHelp(this.infoHyperlinkLabel, ((bool)(resources.GetObject("infoHyperlinkLabel.ShowHelp"))));
            this.infoHyperlinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.infoHyperlinkLabel_HyperlinkClick);
            // 
            // dataImportXtraTabPage
            // 
            this.dataImportXtraTabPage.Controls.Add(this.dataSourcesControl);
            this.dataImportXtraTabPage.Name = "dataImportXtraTabPage";
            this.helpProvider.SetShowHelp(this.dataImportXtraTabPage, ((bool)(resources.GetObject("dataImportXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.dataImportXtraTabPage, "dataImportXtraTabPage");
            // 
            // dataSourcesControl
            // 
            this.dataSourcesControl.BooleanImages = ((System.Collections.Generic.Dictionary<bool, System.Drawing.Image>)(resources.GetObject("dataSourcesControl.BooleanImages")));
            resources.ApplyResources(this.dataSourcesControl, "dataSourcesControl");
            this.dataSourcesControl.Name = "dataSourcesControl";
            this.dataSourcesControl.ProjectInfo = null;
            this.helpProvider.SetShowHelp(this.dataSourcesControl, ((bool)(resources.GetObject("dataSourcesControl.ShowHelp"))));
            // 
            // dataProfileXtraTabPage
            // 
            this.dataProfileXtraTabPage.Controls.Add(this.dataProfileControl);
            this.dataProfileXtraTabPage.Name = "dataProfileXtraTabPage";
            this.helpProvider.SetShowHelp(this.dataProfileXtraTabPage, ((bool)(resources.GetObject("dataProfileXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.dataProfileXtraTabPage, "dataProfileXtraTabPage");
            // 
            // dataProfileControl
            // 
            resources.ApplyResources(this.dataProfileControl, "dataProfileControl");
            this.dataProfileControl.Name = "dataProfileControl";
            this.helpProvider.SetShowHelp(this.dataProfileControl, ((bool)(resources.GetObject("dataProfileControl.ShowHelp"))));
            // 
            // addressVerificationXtraTabPage
            // 
            this.addressVerificationXtraTabPage.Controls.Add(this.addressVerificationSettingsControl);
            this.addressVerificationXtraTabPage.Controls.Add(this.avPromotionRichEdit);
            this.addressVerificationXtraTabPage.Name = "addressVerificationXtraTabPage";
            this.helpProvider.SetShowHelp(this.addressVerificationXtraTabPage, ((bool)(resources.GetObject("addressVerificationXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.addressVerificationXtraTabPage, "addressVerificationXtraTabPage");
            // 
            // addressVerificationSettingsControl
            // 
            this.addressVerificationSettingsControl.AddressVerificationSettings = new AddressVerificationSettings();
            resources.ApplyResources(this.addressVerificationSettingsControl, "addressVerificationSettingsControl");
            this.addressVerificationSettingsControl.Name = "addressVerificationSettingsControl";

            this.addressVerificationSettingsControl.ProjectInfo = null;
            this.helpProvider.SetShowHelp(this.addressVerificationSettingsControl, ((bool)(resources.GetObject("addressVerificationSettingsControl.ShowHelp"))));
            // 
            // avPromotionRichEdit
            // 
            this.avPromotionRichEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.avPromotionRichEdit.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("avPromotionRichEdit.Appearance.Text.Font")));
            this.avPromotionRichEdit.Appearance.Text.Options.UseFont = true;
            this.avPromotionRichEdit.Appearance.Text.Options.UseTextOptions = true;
            this.avPromotionRichEdit.Appearance.Text.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.avPromotionRichEdit.Appearance.Text.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.avPromotionRichEdit.AutoSizeMode = DevExpress.XtraRichEdit.AutoSizeMode.Vertical;
            resources.ApplyResources(this.avPromotionRichEdit, "avPromotionRichEdit");
            this.avPromotionRichEdit.MenuManager = this.ribbon;
            this.avPromotionRichEdit.Name = "avPromotionRichEdit";
            this.avPromotionRichEdit.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.avPromotionRichEdit.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.avPromotionRichEdit.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.avPromotionRichEdit, ((bool)(resources.GetObject("avPromotionRichEdit.ShowHelp"))));
            this.avPromotionRichEdit.Views.SimpleView.BackColor = System.Drawing.Color.LemonChiffon;
            this.avPromotionRichEdit.Views.SimpleView.Padding = new System.Windows.Forms.Padding(10);
            // 
            // standardizationXtraTabPage
            // 
            this.standardizationXtraTabPage.Controls.Add(this.transformationControl);
            this.standardizationXtraTabPage.Name = "standardizationXtraTabPage";
            this.helpProvider.SetShowHelp(this.standardizationXtraTabPage, ((bool)(resources.GetObject("standardizationXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.standardizationXtraTabPage, "standardizationXtraTabPage");
            // 
            // transformationControl
            // 
            resources.ApplyResources(this.transformationControl, "transformationControl");
            this.transformationControl.Name = "transformationControl";
            this.helpProvider.SetShowHelp(this.transformationControl, ((bool)(resources.GetObject("transformationControl.ShowHelp"))));
            // 
            // dataSourcesToMatchXtraTabPage
            // 
            this.dataSourcesToMatchXtraTabPage.Controls.Add(this.matchingDataSourcePairsControl);
            this.dataSourcesToMatchXtraTabPage.Name = "dataSourcesToMatchXtraTabPage";
            this.helpProvider.SetShowHelp(this.dataSourcesToMatchXtraTabPage, ((bool)(resources.GetObject("dataSourcesToMatchXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.dataSourcesToMatchXtraTabPage, "dataSourcesToMatchXtraTabPage");
            // 
            // matchingDataSourcePairsControl
            // 
            resources.ApplyResources(this.matchingDataSourcePairsControl, "matchingDataSourcePairsControl");
            this.matchingDataSourcePairsControl.Name = "matchingDataSourcePairsControl";
            this.helpProvider.SetShowHelp(this.matchingDataSourcePairsControl, ((bool)(resources.GetObject("matchingDataSourcePairsControl.ShowHelp"))));
            // 
            // scenarioXtraTabPage
            // 
            this.scenarioXtraTabPage.Controls.Add(this.matchDefinitionBuilderControl);
            this.scenarioXtraTabPage.Name = "scenarioXtraTabPage";
            this.helpProvider.SetShowHelp(this.scenarioXtraTabPage, ((bool)(resources.GetObject("scenarioXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.scenarioXtraTabPage, "scenarioXtraTabPage");
            // 
            // matchDefinitionBuilderControl
            // 
            resources.ApplyResources(this.matchDefinitionBuilderControl, "matchDefinitionBuilderControl");
            this.matchDefinitionBuilderControl.Name = "matchDefinitionBuilderControl";
            this.helpProvider.SetShowHelp(this.matchDefinitionBuilderControl, ((bool)(resources.GetObject("matchDefinitionBuilderControl.ShowHelp"))));
            // 
            // deduplicationResultsXtraTabPage
            // 
            this.deduplicationResultsXtraTabPage.Controls.Add(this.matchingResultsControl);
            this.deduplicationResultsXtraTabPage.Name = "deduplicationResultsXtraTabPage";
            this.helpProvider.SetShowHelp(this.deduplicationResultsXtraTabPage, ((bool)(resources.GetObject("deduplicationResultsXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.deduplicationResultsXtraTabPage, "deduplicationResultsXtraTabPage");
            // 
            // matchingResultsControl
            // 
            resources.ApplyResources(this.matchingResultsControl, "matchingResultsControl");
            this.matchingResultsControl.MatchEngine = null;
            this.matchingResultsControl.Name = "matchingResultsControl";
            this.helpProvider.SetShowHelp(this.matchingResultsControl, ((bool)(resources.GetObject("matchingResultsControl.ShowHelp"))));
            // 
            // survivorXtraTabPage
            // 
            this.survivorXtraTabPage.Controls.Add(this.survivorshipControl);
            this.survivorXtraTabPage.Name = "survivorXtraTabPage";
            this.helpProvider.SetShowHelp(this.survivorXtraTabPage, ((bool)(resources.GetObject("survivorXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.survivorXtraTabPage, "survivorXtraTabPage");
            // 
            // survivorshipControl
            // 
            this.survivorshipControl.ActiveTab = gardelio.Matching.Controls.SurvivorshipControl.ActiveTabPage.Master;
            resources.ApplyResources(this.survivorshipControl, "survivorshipControl");
            this.survivorshipControl.MasterRecordDeterminant = null;
            this.survivorshipControl.MatchEngine = null;
            this.survivorshipControl.Name = "survivorshipControl";
            this.survivorshipControl.ProjectInfo = null;
            this.survivorshipControl.ResultsOverwritter = null;
            this.helpProvider.SetShowHelp(this.survivorshipControl, ((bool)(resources.GetObject("survivorshipControl.ShowHelp"))));
            // 
            // finalExportXtraTabPage
            // 
            this.finalExportXtraTabPage.Controls.Add(this.finalExportControl);
            this.finalExportXtraTabPage.Name = "finalExportXtraTabPage";
            this.helpProvider.SetShowHelp(this.finalExportXtraTabPage, ((bool)(resources.GetObject("finalExportXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.finalExportXtraTabPage, "finalExportXtraTabPage");
            // 
            // finalExportControl
            // 
            resources.ApplyResources(this.finalExportControl, "finalExportControl");
            this.finalExportControl.MatchEngine = null;
            this.finalExportControl.Name = "finalExportControl";
            this.finalExportControl.ProjectInfo = null;
            this.helpProvider.SetShowHelp(this.finalExportControl, ((bool)(resources.GetObject("finalExportControl.ShowHelp"))));
            // 
            // schedulerXtraTabPage
            // 
            this.schedulerXtraTabPage.Controls.Add(this.schedulerControl);
            this.schedulerXtraTabPage.Name = "schedulerXtraTabPage";
            this.helpProvider.SetShowHelp(this.schedulerXtraTabPage, ((bool)(resources.GetObject("schedulerXtraTabPage.ShowHelp"))));
            resources.ApplyResources(this.schedulerXtraTabPage, "schedulerXtraTabPage");
            // 
            // schedulerControl
            // 
            this.schedulerControl.CurrentProjectInfo = null;
            resources.ApplyResources(this.schedulerControl, "schedulerControl");
            this.schedulerControl.Name = "schedulerControl";
            this.schedulerControl.ProjectSaved = true;
            this.helpProvider.SetShowHelp(this.schedulerControl, ((bool)(resources.GetObject("schedulerControl.ShowHelp"))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this.helpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
            // 
            // progressUserControl
            // 
            this.progressUserControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("progressUserControl.Appearance.BackColor")));
            this.progressUserControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.progressUserControl, "progressUserControl");
            this.progressUserControl.Name = "progressUserControl";
            this.progressUserControl.Orientation = gardelio.WaitForms.ProgressUserControl.Orientations.Horizontal;
            this.helpProvider.SetShowHelp(this.progressUserControl, ((bool)(resources.GetObject("progressUserControl.ShowHelp"))));
            // 
            // trickProgressBarControl
            // 
            resources.ApplyResources(this.trickProgressBarControl, "trickProgressBarControl");
            this.trickProgressBarControl.MenuManager = this.ribbon;
            this.trickProgressBarControl.Name = "trickProgressBarControl";
            this.helpProvider.SetShowHelp(this.trickProgressBarControl, ((bool)(resources.GetObject("trickProgressBarControl.ShowHelp"))));
            this.trickProgressBarControl.ShowProgressInTaskBar = true;
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // nextBackCancelControl
            // 
            this.nextBackCancelControl.BackEnabled = true;
            resources.ApplyResources(this.nextBackCancelControl, "nextBackCancelControl");
            this.nextBackCancelControl.IsVisible = true;
            this.nextBackCancelControl.Name = "nextBackCancelControl";
            this.nextBackCancelControl.NextEnabled = false;
            this.nextBackCancelControl.NextVisible = true;
            this.helpProvider.SetShowHelp(this.nextBackCancelControl, ((bool)(resources.GetObject("nextBackCancelControl.ShowHelp"))));
            this.nextBackCancelControl.NextClick += new System.EventHandler(this.nextBackCancelControl_NextClick);
            this.nextBackCancelControl.BackClick += new System.EventHandler(this.nextBackCancelControl_BackClick);
            this.nextBackCancelControl.CancelClick += new System.EventHandler(this.nextBackCancelControl_CancelClick);
            // 
            // menuAccordionControl
            // 
            this.menuAccordionControl.Appearance.Group.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Group.Disabled.Font")));
            this.menuAccordionControl.Appearance.Group.Disabled.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Group.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Group.Hovered.Font")));
            this.menuAccordionControl.Appearance.Group.Hovered.ForeColor = ((System.Drawing.Color)(resources.GetObject("menuAccordionControl.Appearance.Group.Hovered.ForeColor")));
            this.menuAccordionControl.Appearance.Group.Hovered.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Group.Hovered.Options.UseForeColor = true;
            this.menuAccordionControl.Appearance.Group.Normal.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Group.Normal.Font")));
            this.menuAccordionControl.Appearance.Group.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("menuAccordionControl.Appearance.Group.Normal.ForeColor")));
            this.menuAccordionControl.Appearance.Group.Normal.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Group.Normal.Options.UseForeColor = true;
            this.menuAccordionControl.Appearance.Group.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Group.Pressed.Font")));
            this.menuAccordionControl.Appearance.Group.Pressed.ForeColor = ((System.Drawing.Color)(resources.GetObject("menuAccordionControl.Appearance.Group.Pressed.ForeColor")));
            this.menuAccordionControl.Appearance.Group.Pressed.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Group.Pressed.Options.UseForeColor = true;
            this.menuAccordionControl.Appearance.Item.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Item.Disabled.Font")));
            this.menuAccordionControl.Appearance.Item.Disabled.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Item.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Item.Hovered.Font")));
            this.menuAccordionControl.Appearance.Item.Hovered.ForeColor = ((System.Drawing.Color)(resources.GetObject("menuAccordionControl.Appearance.Item.Hovered.ForeColor")));
            this.menuAccordionControl.Appearance.Item.Hovered.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Item.Hovered.Options.UseForeColor = true;
            this.menuAccordionControl.Appearance.Item.Normal.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Item.Normal.Font")));
            this.menuAccordionControl.Appearance.Item.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("menuAccordionControl.Appearance.Item.Normal.ForeColor")));
            this.menuAccordionControl.Appearance.Item.Normal.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Item.Normal.Options.UseForeColor = true;
            this.menuAccordionControl.Appearance.Item.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("menuAccordionControl.Appearance.Item.Pressed.Font")));
            this.menuAccordionControl.Appearance.Item.Pressed.ForeColor = ((System.Drawing.Color)(resources.GetObject("menuAccordionControl.Appearance.Item.Pressed.ForeColor")));
            this.menuAccordionControl.Appearance.Item.Pressed.Options.UseFont = true;
            this.menuAccordionControl.Appearance.Item.Pressed.Options.UseForeColor = true;
            this.menuAccordionControl.Appearance.ItemWithContainer.Disabled.Options.UseFont = true;
            this.menuAccordionControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.menuAccordionControl.DistanceBetweenRootGroups = 5;
            resources.ApplyResources(this.menuAccordionControl, "menuAccordionControl");
            this.menuAccordionControl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.resizeAccordionControlElement,
            this.projectAccordionControlElement,
            this.dataAccordionControlElement,
            this.profileAccordionControlElement,
            this.addressAccordionControlElement,
            this.transformationAccordionControlElement,
            this.configAccordionControlElement,
            this.definitionsAccordionControlElement,
            this.resultsAccordionControlElement,
            this.overwriteAccordionControlElement,
            this.exportAccordionControlElement,
            this.schedulerAccordionControlElement});
            this.menuAccordionControl.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.menuAccordionControl.Images = this.menuSharedImageCollection;
            this.menuAccordionControl.Name = "menuAccordionControl";
            this.menuAccordionControl.OptionsMinimizing.AllowMinimizing = true;
            this.menuAccordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Hidden;
            this.menuAccordionControl.ShowFilterControl = DevExpress.XtraBars.Navigation.ShowFilterControl.Auto;
            this.menuAccordionControl.ShowGroupExpandButtons = false;
            this.helpProvider.SetShowHelp(this.menuAccordionControl, ((bool)(resources.GetObject("menuAccordionControl.ShowHelp"))));
            this.menuAccordionControl.ShowItemExpandButtons = false;
            this.menuAccordionControl.ElementClick += new DevExpress.XtraBars.Navigation.ElementClickEventHandler(this.menuAccordionControl_ElementClick);
            // 
            // resizeAccordionControlElement
            // 
            this.resizeAccordionControlElement.HeaderTemplate.AddRange(new DevExpress.XtraBars.Navigation.HeaderElementInfo[] {
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Indent),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Image),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Text),
            new DevExpress.XtraBars.Navigation.HeaderElementInfo(DevExpress.XtraBars.Navigation.HeaderElementType.Button, DevExpress.XtraBars.Navigation.HeaderElementAlignment.Far)});
            resources.ApplyResources(this.resizeAccordionControlElement, "resizeAccordionControlElement");
            this.resizeAccordionControlElement.ImageOptions.ImageIndex = 12;
            this.resizeAccordionControlElement.Name = "resizeAccordionControlElement";
            // 
            // projectAccordionControlElement
            // 
            this.projectAccordionControlElement.Appearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("projectAccordionControlElement.Appearance.Normal.Font")));
            this.projectAccordionControlElement.Appearance.Normal.Options.UseFont = true;
            this.projectAccordionControlElement.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.newProjectAccordionControlElement,
            this.openProjectAccordionControlElement,
            this.closeProjectAccordionControlElement,
            this.accordionControlSeparator1,
            this.appSettingsAccordionControlElement});
            this.projectAccordionControlElement.Expanded = true;
            resources.ApplyResources(this.projectAccordionControlElement, "projectAccordionControlElement");
            this.projectAccordionControlElement.ImageOptions.ImageIndex = 1;
            this.projectAccordionControlElement.Name = "projectAccordionControlElement";
            // 
            // newProjectAccordionControlElement
            // 
            this.newProjectAccordionControlElement.Name = "newProjectAccordionControlElement";
            this.newProjectAccordionControlElement.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.newProjectAccordionControlElement, "newProjectAccordionControlElement");
            this.newProjectAccordionControlElement.Click += new System.EventHandler(this.newProjectAccordionControlElement_Click);
            // 
            // openProjectAccordionControlElement
            // 
            this.openProjectAccordionControlElement.Name = "openProjectAccordionControlElement";
            this.openProjectAccordionControlElement.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.openProjectAccordionControlElement, "openProjectAccordionControlElement");
            this.openProjectAccordionControlElement.Visible = false;
            this.openProjectAccordionControlElement.Click += new System.EventHandler(this.openProjectAccordionControlElement_Click);
            // 
            // closeProjectAccordionControlElement
            // 
            this.closeProjectAccordionControlElement.Name = "closeProjectAccordionControlElement";
            this.closeProjectAccordionControlElement.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.closeProjectAccordionControlElement, "closeProjectAccordionControlElement");
            this.closeProjectAccordionControlElement.Click += new System.EventHandler(this.closeProjectAccordionControlElement_Click);
            // 
            // accordionControlSeparator1
            // 
            this.accordionControlSeparator1.Name = "accordionControlSeparator1";
            // 
            // appSettingsAccordionControlElement
            // 
            this.appSettingsAccordionControlElement.Name = "appSettingsAccordionControlElement";
            this.appSettingsAccordionControlElement.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(this.appSettingsAccordionControlElement, "appSettingsAccordionControlElement");
            this.appSettingsAccordionControlElement.Click += new System.EventHandler(this.appSettingsAccordionControlElement_Click);
            // 
            // dataAccordionControlElement
            // 
            this.dataAccordionControlElement.Expanded = true;
            resources.ApplyResources(this.dataAccordionControlElement, "dataAccordionControlElement");
            this.dataAccordionControlElement.ImageOptions.ImageIndex = 2;
            this.dataAccordionControlElement.Name = "dataAccordionControlElement";
            // 
            // profileAccordionControlElement
            // 
            resources.ApplyResources(this.profileAccordionControlElement, "profileAccordionControlElement");
            this.profileAccordionControlElement.ImageOptions.ImageIndex = 3;
            this.profileAccordionControlElement.Name = "profileAccordionControlElement";
            // 
            // addressAccordionControlElement
            // 
            resources.ApplyResources(this.addressAccordionControlElement, "addressAccordionControlElement");
            this.addressAccordionControlElement.ImageOptions.ImageIndex = 4;
            this.addressAccordionControlElement.Name = "addressAccordionControlElement";
            // 
            // transformationAccordionControlElement
            // 
            this.transformationAccordionControlElement.Appearance.Hovered.Options.UseTextOptions = true;
            this.transformationAccordionControlElement.Appearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.transformationAccordionControlElement, "transformationAccordionControlElement");
            this.transformationAccordionControlElement.ImageOptions.ImageIndex = 5;
            this.transformationAccordionControlElement.Name = "transformationAccordionControlElement";
            // 
            // configAccordionControlElement
            // 
            resources.ApplyResources(this.configAccordionControlElement, "configAccordionControlElement");
            this.configAccordionControlElement.ImageOptions.ImageIndex = 6;
            this.configAccordionControlElement.Name = "configAccordionControlElement";
            // 
            // definitionsAccordionControlElement
            // 
            resources.ApplyResources(this.definitionsAccordionControlElement, "definitionsAccordionControlElement");
            this.definitionsAccordionControlElement.ImageOptions.ImageIndex = 7;
            this.definitionsAccordionControlElement.Name = "definitionsAccordionControlElement";
            // 
            // resultsAccordionControlElement
            // 
            resources.ApplyResources(this.resultsAccordionControlElement, "resultsAccordionControlElement");
            this.resultsAccordionControlElement.ImageOptions.ImageIndex = 8;
            this.resultsAccordionControlElement.Name = "resultsAccordionControlElement";
            // 
            // overwriteAccordionControlElement
            // 
            resources.ApplyResources(this.overwriteAccordionControlElement, "overwriteAccordionControlElement");
            this.overwriteAccordionControlElement.ImageOptions.ImageIndex = 9;
            this.overwriteAccordionControlElement.Name = "overwriteAccordionControlElement";
            // 
            // exportAccordionControlElement
            // 
            resources.ApplyResources(this.exportAccordionControlElement, "exportAccordionControlElement");
            this.exportAccordionControlElement.ImageOptions.ImageIndex = 10;
            this.exportAccordionControlElement.Name = "exportAccordionControlElement";
            // 
            // schedulerAccordionControlElement
            // 
            resources.ApplyResources(this.schedulerAccordionControlElement, "schedulerAccordionControlElement");
            this.schedulerAccordionControlElement.ImageOptions.ImageIndex = 11;
            this.schedulerAccordionControlElement.Name = "schedulerAccordionControlElement";
            // 
            // menuSharedImageCollection
            // 
            this.menuSharedImageCollection.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("menuSharedImageCollection.ImageSource.ImageStream")));
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(0, "hide_32.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(1, "0.Project Management.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(2, "1.Data Import.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(3, "2.Data Profile.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(4, "3.Address Verification.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(5, "4.Data Cleansing.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(6, "5.Match Configuration.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(7, "6.Match Definitions.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(8, "7.Match Results.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(9, "8.Merge and Survivorship.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(10, "9.Final Export.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(11, "10.Scheduler.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(12, "left_arrow_32.png");
            this.menuSharedImageCollection.ImageSource.Images.SetKeyName(13, "right_arrow_32.png");
            this.menuSharedImageCollection.ParentControl = this;
            // 
            // tabCaptionLabelControl
            // 
            this.tabCaptionLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("tabCaptionLabelControl.Appearance.Font")));
            this.tabCaptionLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("tabCaptionLabelControl.Appearance.ForeColor")));
            this.tabCaptionLabelControl.Appearance.Options.UseFont = true;
            this.tabCaptionLabelControl.Appearance.Options.UseForeColor = true;
            this.tabCaptionLabelControl.Appearance.Options.UseTextOptions = true;
            this.tabCaptionLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.tabCaptionLabelControl, "tabCaptionLabelControl");
            this.tabCaptionLabelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tabCaptionLabelControl.Name = "tabCaptionLabelControl";
            this.helpProvider.SetShowHelp(this.tabCaptionLabelControl, ((bool)(resources.GetObject("tabCaptionLabelControl.ShowHelp"))));
            this.tabCaptionLabelControl.UseMnemonic = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabCaptionLabelControl);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            this.helpProvider.SetShowHelp(this.panelControl1, ((bool)(resources.GetObject("panelControl1.ShowHelp"))));
            // 
            // mainAlertControl
            // 
            this.mainAlertControl.AutoHeight = true;
            alertButton1.Hint = "Click this button to download and install the new version of VelviNex Enterprise";
            alertButton1.Image = global::gardelio.Properties.Resources.download_icon_24;
            alertButton1.Name = "downloadAlertButton";
            this.mainAlertControl.Buttons.Add(alertButton1);
            this.mainAlertControl.FormMaxCount = 1;
            this.mainAlertControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mainAlertControl.ShowPinButton = false;
            this.mainAlertControl.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.mainAlertControl_AlertClick);
            this.mainAlertControl.ButtonClick += new DevExpress.XtraBars.Alerter.AlertButtonClickEventHandler(this.mainAlertControl_ButtonClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // MainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MainForm.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainXtraTabControl);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.menuAccordionControl);
            this.Controls.Add(this.nextBackCancelControl);
            this.Controls.Add(this.trickProgressBarControl);
            this.Controls.Add(this.progressUserControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Ribbon = this.ribbon;
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.StatusBar = this.ribbonStatusBar;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.startXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainStartPanel)).EndInit();
            this.mainStartPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectListPanel)).EndInit();
            this.projectListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectsGroupControl)).EndInit();
            this.projectsGroupControl.ResumeLayout(false);
            this.projectsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensingGroupControl)).EndInit();
            this.licensingGroupControl.ResumeLayout(false);
            this.licensingGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.dataImportXtraTabPage.ResumeLayout(false);
            this.dataProfileXtraTabPage.ResumeLayout(false);
            this.addressVerificationXtraTabPage.ResumeLayout(false);
            this.standardizationXtraTabPage.ResumeLayout(false);
            this.dataSourcesToMatchXtraTabPage.ResumeLayout(false);
            this.scenarioXtraTabPage.ResumeLayout(false);
            this.scenarioXtraTabPage.PerformLayout();
            this.deduplicationResultsXtraTabPage.ResumeLayout(false);
            this.survivorXtraTabPage.ResumeLayout(false);
            this.finalExportXtraTabPage.ResumeLayout(false);
            this.schedulerXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trickProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuAccordionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuSharedImageCollection.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuSharedImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
