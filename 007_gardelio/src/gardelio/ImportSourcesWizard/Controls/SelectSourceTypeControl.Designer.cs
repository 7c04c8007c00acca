namespace gardelio.ImportSourcesWizard.Controls {
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;

    partial class SelectSourceTypeControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSourceTypeControl));
            this.LeftPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.CategoryAccordionControl = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.FilesAccordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.SelectedItemGoupControl = new DevExpress.XtraEditors.GroupControl();
            this.SourceTypeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.SourceCategoryLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.SelectedSourcePicuteBox = new System.Windows.Forms.PictureBox();
            this.FilesXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SelectSourceTabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.LeftPanelControl)).BeginInit();
            this.LeftPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryAccordionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedItemGoupControl)).BeginInit();
            this.SelectedItemGoupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedSourcePicuteBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectSourceTabControl)).BeginInit();
            this.SelectSourceTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // LeftPanelControl
            // 
            resources.ApplyResources(this.LeftPanelControl, "LeftPanelControl");
            this.LeftPanelControl.Controls.Add(this.CategoryAccordionControl);
            this.LeftPanelControl.Controls.Add(this.SelectedItemGoupControl);
            this.LeftPanelControl.Name = "LeftPanelControl";
            // 
            // CategoryAccordionControl
            // 
            resources.ApplyResources(this.CategoryAccordionControl, "CategoryAccordionControl");
            // 
            // 
            // 
            this.CategoryAccordionControl.Appearance.Group.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Disabled.Font")));
            this.CategoryAccordionControl.Appearance.Group.Disabled.FontSizeDelta = ((int)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Disabled.FontSizeDelta")));
            this.CategoryAccordionControl.Appearance.Group.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Disabled.FontStyleDelta")));
            this.CategoryAccordionControl.Appearance.Group.Disabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Disabled.GradientMode")));
            this.CategoryAccordionControl.Appearance.Group.Disabled.Image = ((System.Drawing.Image)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Disabled.Image")));
            this.CategoryAccordionControl.Appearance.Group.Disabled.Options.UseFont = true;
            // 
            // 
            // 
            this.CategoryAccordionControl.Appearance.Group.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Hovered.Font")));
            this.CategoryAccordionControl.Appearance.Group.Hovered.FontSizeDelta = ((int)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Hovered.FontSizeDelta")));
            this.CategoryAccordionControl.Appearance.Group.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Hovered.FontStyleDelta")));
            this.CategoryAccordionControl.Appearance.Group.Hovered.ForeColor = ((System.Drawing.Color)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Hovered.ForeColor")));
            this.CategoryAccordionControl.Appearance.Group.Hovered.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Hovered.GradientMode")));
            this.CategoryAccordionControl.Appearance.Group.Hovered.Image = ((System.Drawing.Image)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Hovered.Image")));
            this.CategoryAccordionControl.Appearance.Group.Hovered.Options.UseFont = true;
            this.CategoryAccordionControl.Appearance.Group.Hovered.Options.UseForeColor = true;
            // 
            // 
            // 
            this.CategoryAccordionControl.Appearance.Group.Normal.Font = ((System.Drawing.Font)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Normal.Font")));
            this.CategoryAccordionControl.Appearance.Group.Normal.FontSizeDelta = ((int)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Normal.FontSizeDelta")));
            this.CategoryAccordionControl.Appearance.Group.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Normal.FontStyleDelta")));
            this.CategoryAccordionControl.Appearance.Group.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Normal.ForeColor")));
            this.CategoryAccordionControl.Appearance.Group.Normal.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Normal.GradientMode")));
            this.CategoryAccordionControl.Appearance.Group.Normal.Image = ((System.Drawing.Image)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Normal.Image")));
            this.CategoryAccordionControl.Appearance.Group.Normal.Options.UseFont = true;
            this.CategoryAccordionControl.Appearance.Group.Normal.Options.UseForeColor = true;
            // 
            // 
            // 
            this.CategoryAccordionControl.Appearance.Group.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Pressed.Font")));
            this.CategoryAccordionControl.Appearance.Group.Pressed.FontSizeDelta = ((int)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Pressed.FontSizeDelta")));
            this.CategoryAccordionControl.Appearance.Group.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Pressed.FontStyleDelta")));
            this.CategoryAccordionControl.Appearance.Group.Pressed.ForeColor = ((System.Drawing.Color)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Pressed.ForeColor")));
            this.CategoryAccordionControl.Appearance.Group.Pressed.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Pressed.GradientMode")));
            this.CategoryAccordionControl.Appearance.Group.Pressed.Image = ((System.Drawing.Image)(resources.GetObject("CategoryAccordionControl.Appearance.Group.Pressed.Image")));
            this.CategoryAccordionControl.Appearance.Group.Pressed.Options.UseFont = true;
            this.CategoryAccordionControl.Appearance.Group.Pressed.Options.UseForeColor = true;
            this.CategoryAccordionControl.DistanceBetweenRootGroups = 5;
            this.CategoryAccordionControl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.FilesAccordionControlElement});
            this.CategoryAccordionControl.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.CategoryAccordionControl.Name = "CategoryAccordionControl";
            this.CategoryAccordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Hidden;
            this.CategoryAccordionControl.ShowFilterControl = DevExpress.XtraBars.Navigation.ShowFilterControl.Always;
            this.CategoryAccordionControl.ShowGroupExpandButtons = false;
            this.CategoryAccordionControl.ShowItemExpandButtons = false;
            // 
            // FilesAccordionControlElement
            // 
            resources.ApplyResources(this.FilesAccordionControlElement, "FilesAccordionControlElement");
            this.FilesAccordionControlElement.Name = "FilesAccordionControlElement";
            // 
            // SelectedItemGoupControl
            // 
            resources.ApplyResources(this.SelectedItemGoupControl, "SelectedItemGoupControl");
            this.SelectedItemGoupControl.Controls.Add(this.SourceTypeLabelControl);
            this.SelectedItemGoupControl.Controls.Add(this.SourceCategoryLabelControl);
            this.SelectedItemGoupControl.Controls.Add(this.SelectedSourcePicuteBox);
            this.SelectedItemGoupControl.Name = "SelectedItemGoupControl";
            // 
            // SourceTypeLabelControl
            // 
            resources.ApplyResources(this.SourceTypeLabelControl, "SourceTypeLabelControl");
            this.SourceTypeLabelControl.Name = "SourceTypeLabelControl";
            // 
            // SourceCategoryLabelControl
            // 
            resources.ApplyResources(this.SourceCategoryLabelControl, "SourceCategoryLabelControl");
            this.SourceCategoryLabelControl.Name = "SourceCategoryLabelControl";
            // 
            // SelectedSourcePicuteBox
            // 
            resources.ApplyResources(this.SelectedSourcePicuteBox, "SelectedSourcePicuteBox");
            this.SelectedSourcePicuteBox.Name = "SelectedSourcePicuteBox";
            this.SelectedSourcePicuteBox.TabStop = false;
            // 
            // FilesXtraTabPage
            // 
            resources.ApplyResources(this.FilesXtraTabPage, "FilesXtraTabPage");
            this.FilesXtraTabPage.Name = "FilesXtraTabPage";
            // 
            // SelectSourceTabControl
            // 
            resources.ApplyResources(this.SelectSourceTabControl, "SelectSourceTabControl");
            this.SelectSourceTabControl.Name = "SelectSourceTabControl";
            this.SelectSourceTabControl.SelectedTabPage = this.FilesXtraTabPage;
            this.SelectSourceTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.FilesXtraTabPage});
            // 
            // SelectSourceTypeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SelectSourceTabControl);
            this.Controls.Add(this.LeftPanelControl);
            this.Name = "SelectSourceTypeControl";
            ((System.ComponentModel.ISupportInitialize)(this.LeftPanelControl)).EndInit();
            this.LeftPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CategoryAccordionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedItemGoupControl)).EndInit();
            this.SelectedItemGoupControl.ResumeLayout(false);
            this.SelectedItemGoupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedSourcePicuteBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectSourceTabControl)).EndInit();
            this.SelectSourceTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl LeftPanelControl;
        private DevExpress.XtraBars.Navigation.AccordionControl CategoryAccordionControl;
        private DevExpress.XtraBars.Navigation.AccordionControlElement FilesAccordionControlElement;
        private DevExpress.XtraEditors.GroupControl SelectedItemGoupControl;
        private DevExpress.XtraEditors.LabelControl SourceTypeLabelControl;
        private DevExpress.XtraEditors.LabelControl SourceCategoryLabelControl;
        private System.Windows.Forms.PictureBox SelectedSourcePicuteBox;
        private XtraTabPage FilesXtraTabPage;
        private XtraTabControl SelectSourceTabControl;
    }
}
