using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using gardelio.GridModified;
using gardelio.XtraGridHelper;

namespace gardelio.ConnectorsGUI.Salesforce
{
    public partial class SfMappingForm
    {
        private IContainer components = null;
        private GridControl mappingGridControl;
        private XtraGridModified mappingGridView;
        private RadioGroup exportTypeRadioGroup;
        private SimpleButton suggestMappingSimpleButton;
        private PictureBox sfLogoPictureBox;
        private ToolTipController exportTypeToolTipController;
        private XtraScrollableControl scrollableControl;
        private GroupBox mappingGroupBox;
        private PanelControl mappingPanel;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private LabelControl exportTypelabel;
        private StyleController fontStyle;
        private LabelControl infoLabel;
        private GridSelectionControl gridSelectionControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(SfMappingForm));
            sfLogoPictureBox = new PictureBox();
            exportTypeRadioGroup = new RadioGroup();
            fontStyle = new StyleController(components);
            exportTypeToolTipController = new ToolTipController(components);
            scrollableControl = new XtraScrollableControl();
            mappingGridControl = new GridControl();
            mappingGridView = new XtraGridModified();
            gridSelectionControl = new GridSelectionControl();
            mappingGroupBox = new GroupBox();
            mappingPanel = new PanelControl();
            suggestMappingSimpleButton = new SimpleButton();
            headerPanel = new PanelControl();
            infoLabel = new LabelControl();
            footerPanel = new PanelControl();
            exportTypelabel = new LabelControl();
            ((ISupportInitialize)okCancelPanelControl).BeginInit();
            okCancelPanelControl.SuspendLayout();
            ((ISupportInitialize)sfLogoPictureBox).BeginInit();
            ((ISupportInitialize)exportTypeRadioGroup.Properties).BeginInit();
            ((ISupportInitialize)fontStyle).BeginInit();
            scrollableControl.SuspendLayout();
            ((ISupportInitialize)mappingGridControl).BeginInit();
            ((ISupportInitialize)mappingGridView).BeginInit();
            mappingGroupBox.SuspendLayout();
            ((ISupportInitialize)mappingPanel).BeginInit();
            mappingPanel.SuspendLayout();
            ((ISupportInitialize)headerPanel).BeginInit();
            headerPanel.SuspendLayout();
            ((ISupportInitialize)footerPanel).BeginInit();
            footerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            cancelSimpleButton.ImageOptions.Image = (Image)resources.GetObject("cancelSimpleButton.ImageOptions.Image");
            resources.ApplyResources(cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            ok_SimpleButton.ImageOptions.Image = (Image)resources.GetObject("ok_SimpleButton.ImageOptions.Image");
            resources.ApplyResources(ok_SimpleButton, "ok_SimpleButton");
            // 
            // sfLogoPictureBox
            // 
            resources.ApplyResources(sfLogoPictureBox, "sfLogoPictureBox");
            sfLogoPictureBox.Name = "sfLogoPictureBox";
            sfLogoPictureBox.TabStop = false;
            // 
            // exportTypeRadioGroup
            // 
            resources.ApplyResources(exportTypeRadioGroup, "exportTypeRadioGroup");
            exportTypeRadioGroup.Name = "exportTypeRadioGroup";
            exportTypeRadioGroup.Properties.Appearance.BackColor = (Color)resources.GetObject("exportTypeRadioGroup.Properties.Appearance.BackColor");
            exportTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            exportTypeRadioGroup.Properties.BorderStyle = BorderStyles.UltraFlat;
            exportTypeRadioGroup.Properties.Columns = 3;
            exportTypeRadioGroup.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(resources.GetObject("exportTypeRadioGroup.Properties.Items"),
                    resources.GetString("exportTypeRadioGroup.Properties.Items1"),
                    (bool)resources.GetObject("exportTypeRadioGroup.Properties.Items2"),
                    resources.GetString("exportTypeRadioGroup.Properties.Items3")),
                new RadioGroupItem(resources.GetObject("exportTypeRadioGroup.Properties.Items4"),
                    resources.GetString("exportTypeRadioGroup.Properties.Items5"),
                    (bool)resources.GetObject("exportTypeRadioGroup.Properties.Items6"),
                    resources.GetString("exportTypeRadioGroup.Properties.Items7"))
            });
            exportTypeRadioGroup.StyleController = fontStyle;
            exportTypeRadioGroup.ToolTipController = exportTypeToolTipController;
            exportTypeRadioGroup.SelectedIndexChanged += exportTypeRadioGroup_SelectedIndexChanged;
            // 
            // fontStyle
            // 
            fontStyle.Appearance.Font = (Font)resources.GetObject("fontStyle.Appearance.Font");
            fontStyle.Appearance.Options.UseFont = true;
            fontStyle.BorderStyle = BorderStyles.NoBorder;
            // 
            // exportTypeToolTipController
            // 
            exportTypeToolTipController.GetActiveObjectInfo += exportTypeToolTipController_GetActiveObjectInfo;
            // 
            // scrollableControl
            // 
            scrollableControl.Controls.Add(mappingGridControl);
            scrollableControl.Controls.Add(gridSelectionControl);
            resources.ApplyResources(scrollableControl, "scrollableControl");
            scrollableControl.Name = "scrollableControl";
            // 
            // mappingGridControl
            // 
            resources.ApplyResources(mappingGridControl, "mappingGridControl");
            mappingGridControl.MainView = mappingGridView;
            mappingGridControl.Name = "mappingGridControl";
            mappingGridControl.ViewCollection.AddRange(new BaseView[] { mappingGridView });
            // 
            // mappingGridView
            // 
            mappingGridView.Appearance.HeaderPanel.Font = (Font)resources.GetObject("mappingGridView.Appearance.HeaderPanel.Font");
            mappingGridView.Appearance.HeaderPanel.Options.UseFont = true;
            mappingGridView.GridControl = mappingGridControl;
            mappingGridView.GridSelectionControl = gridSelectionControl;
            mappingGridView.Name = "mappingGridView";
            mappingGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            mappingGridView.OptionsView.ShowGroupPanel = false;
            // 
            // gridSelectionControl
            // 
            gridSelectionControl.ColumnsMapper = (List<int>)resources.GetObject("gridSelectionControl.ColumnsMapper");
            resources.ApplyResources(gridSelectionControl, "gridSelectionControl");
            gridSelectionControl.GridView = mappingGridView;
            gridSelectionControl.Name = "gridSelectionControl";
            // 
            // mappingGroupBox
            // 
            mappingGroupBox.Controls.Add(scrollableControl);
            mappingGroupBox.Controls.Add(mappingPanel);
            resources.ApplyResources(mappingGroupBox, "mappingGroupBox");
            mappingGroupBox.ForeColor = Color.FromArgb(64, 64, 64);
            mappingGroupBox.Name = "mappingGroupBox";
            mappingGroupBox.TabStop = false;
            // 
            // mappingPanel
            // 
            mappingPanel.Controls.Add(suggestMappingSimpleButton);
            resources.ApplyResources(mappingPanel, "mappingPanel");
            mappingPanel.Name = "mappingPanel";
            // 
            // suggestMappingSimpleButton
            // 
            suggestMappingSimpleButton.Appearance.Font = (Font)resources.GetObject("suggestMappingSimpleButton.Appearance.Font");
            suggestMappingSimpleButton.Appearance.Options.UseFont = true;
            suggestMappingSimpleButton.ButtonStyle = BorderStyles.HotFlat;
            suggestMappingSimpleButton.ImageOptions.Image = (Image)resources.GetObject("suggestMappingSimpleButton.ImageOptions.Image");
            suggestMappingSimpleButton.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            suggestMappingSimpleButton.ImageOptions.ImageToTextIndent = 10;
            resources.ApplyResources(suggestMappingSimpleButton, "suggestMappingSimpleButton");
            suggestMappingSimpleButton.Name = "suggestMappingSimpleButton";
            suggestMappingSimpleButton.Click += suggestMappingSimpleButton_Click;
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = BorderStyles.NoBorder;
            headerPanel.Controls.Add(infoLabel);
            headerPanel.Controls.Add(sfLogoPictureBox);
            resources.ApplyResources(headerPanel, "headerPanel");
            headerPanel.Name = "headerPanel";
            // 
            // infoLabel
            // 
            infoLabel.Appearance.Options.UseTextOptions = true;
            infoLabel.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            resources.ApplyResources(infoLabel, "infoLabel");
            infoLabel.Name = "infoLabel";
            infoLabel.StyleController = fontStyle;
            // 
            // footerPanel
            // 
            footerPanel.Controls.Add(exportTypelabel);
            footerPanel.Controls.Add(exportTypeRadioGroup);
            resources.ApplyResources(footerPanel, "footerPanel");
            footerPanel.Name = "footerPanel";
            // 
            // exportTypelabel
            // 
            resources.ApplyResources(exportTypelabel, "exportTypelabel");
            exportTypelabel.Name = "exportTypelabel";
            exportTypelabel.StyleController = fontStyle;
            // 
            // SfMappingForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mappingGroupBox);
            Controls.Add(footerPanel);
            Controls.Add(headerPanel);
            Name = "SfMappingForm";
            Controls.SetChildIndex(okCancelPanelControl, 0);
            Controls.SetChildIndex(headerPanel, 0);
            Controls.SetChildIndex(footerPanel, 0);
            Controls.SetChildIndex(mappingGroupBox, 0);
            ((ISupportInitialize)okCancelPanelControl).EndInit();
            okCancelPanelControl.ResumeLayout(false);
            ((ISupportInitialize)sfLogoPictureBox).EndInit();
            ((ISupportInitialize)exportTypeRadioGroup.Properties).EndInit();
            ((ISupportInitialize)fontStyle).EndInit();
            scrollableControl.ResumeLayout(false);
            ((ISupportInitialize)mappingGridControl).EndInit();
            ((ISupportInitialize)mappingGridView).EndInit();
            mappingGroupBox.ResumeLayout(false);
            ((ISupportInitialize)mappingPanel).EndInit();
            mappingPanel.ResumeLayout(false);
            ((ISupportInitialize)headerPanel).EndInit();
            headerPanel.ResumeLayout(false);
            ((ISupportInitialize)footerPanel).EndInit();
            footerPanel.ResumeLayout(false);
            footerPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
