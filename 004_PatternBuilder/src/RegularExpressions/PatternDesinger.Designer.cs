namespace PatternBuilder.RegularExpressions
{
    partial class PatternDesinger
    {
        private void InitializeComponent()
        {
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.categoryLabel = new DevExpress.XtraEditors.LabelControl();
            this.categoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.expressionLabel = new DevExpress.XtraEditors.LabelControl();
            this.expressionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.modeTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.constructorPage = new DevExpress.XtraTab.XtraTabPage();
            this.testPage = new DevExpress.XtraTab.XtraTabPage();
            this.generatePage = new DevExpress.XtraTab.XtraTabPage();
            this.libraryLabel = new DevExpress.XtraEditors.LabelControl();
            this.libraryListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.addPartButton = new DevExpress.XtraEditors.SimpleButton();
            this.addAlternativeButton = new DevExpress.XtraEditors.SimpleButton();
            this.removePartButton = new DevExpress.XtraEditors.SimpleButton();
            this.partsLabel = new DevExpress.XtraEditors.LabelControl();
            this.partsListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.workspacePanel = new DevExpress.XtraEditors.PanelControl();
            this.noWorkspaceLabel = new DevExpress.XtraEditors.LabelControl();
            this.sampleLabel = new DevExpress.XtraEditors.LabelControl();
            this.sampleTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.testButton = new DevExpress.XtraEditors.SimpleButton();
            this.testResultLabel = new DevExpress.XtraEditors.LabelControl();
            this.samplesLabel = new DevExpress.XtraEditors.LabelControl();
            this.samplesMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.generateButton = new DevExpress.XtraEditors.SimpleButton();
            this.generatedListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.useGeneratedButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // pattern fields
            // 
            Place(this.nameLabel, "nameLabel", "Name:", 12, 15, 80);
            Place(this.nameTextEdit, "nameTextEdit", null, 100, 12, 250);
            Place(this.categoryLabel, "categoryLabel", "Category:", 370, 15, 70);
            Place(this.categoryTextEdit, "categoryTextEdit", null, 445, 12, 245);
            Place(this.descriptionLabel, "descriptionLabel", "Description:", 12, 43, 80);
            Place(this.descriptionTextEdit, "descriptionTextEdit", null, 100, 40, 590);
            Place(this.expressionLabel, "expressionLabel", "Expression:", 12, 71, 80);
            Place(this.expressionMemoEdit, "expressionMemoEdit", null, 100, 68, 590);
            this.expressionMemoEdit.Size = new System.Drawing.Size(590, 40);
            // 
            // modeTabControl
            // 
            this.modeTabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.modeTabControl.Location = new System.Drawing.Point(12, 116);
            this.modeTabControl.Name = "modeTabControl";
            this.modeTabControl.Size = new System.Drawing.Size(678, 330);
            this.modeTabControl.TabPages.Add(this.constructorPage);
            this.modeTabControl.TabPages.Add(this.testPage);
            this.modeTabControl.TabPages.Add(this.generatePage);
            this.constructorPage.Name = "constructorPage";
            this.constructorPage.Text = "Construct";
            this.constructorPage.Tag = ModePatternControlType.Constructor;
            this.testPage.Name = "testPage";
            this.testPage.Text = "Test";
            this.testPage.Tag = ModePatternControlType.Test;
            this.generatePage.Name = "generatePage";
            this.generatePage.Text = "Generate";
            this.generatePage.Tag = ModePatternControlType.Generate;
            // 
            // constructorPage
            // 
            Place(this.libraryLabel, "libraryLabel", "Library patterns:", 6, 6, 160, this.constructorPage);
            Place(this.libraryListBox, "libraryListBox", null, 6, 24, 160, this.constructorPage);
            this.libraryListBox.Size = new System.Drawing.Size(160, 270);
            Place(this.addPartButton, "addPartButton", "Add part", 172, 24, 110, this.constructorPage);
            Place(this.addAlternativeButton, "addAlternativeButton", "Add alternative", 172, 52, 110, this.constructorPage);
            Place(this.removePartButton, "removePartButton", "Remove part", 172, 80, 110, this.constructorPage);
            Place(this.partsLabel, "partsLabel", "Parts:", 288, 6, 150, this.constructorPage);
            Place(this.partsListBox, "partsListBox", null, 288, 24, 150, this.constructorPage);
            this.partsListBox.Size = new System.Drawing.Size(150, 270);
            this.workspacePanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Place(this.workspacePanel, "workspacePanel", null, 444, 6, 222, this.constructorPage);
            this.workspacePanel.Size = new System.Drawing.Size(222, 288);
            Place(this.noWorkspaceLabel, "noWorkspaceLabel", "Drawing the parts needs WPF.", 6, 6, 200, this.workspacePanel);
            this.noWorkspaceLabel.AutoSize = false;
            this.noWorkspaceLabel.Size = new System.Drawing.Size(200, 60);
            this.addPartButton.Click += new System.EventHandler(this.AddPartButton_Click);
            this.addAlternativeButton.Click += new System.EventHandler(this.AddPartButton_Click);
            this.removePartButton.Click += new System.EventHandler(this.RemovePartButton_Click);
            // 
            // testPage
            // 
            Place(this.sampleLabel, "sampleLabel", "Sample:", 6, 9, 60, this.testPage);
            Place(this.sampleTextEdit, "sampleTextEdit", null, 70, 6, 480, this.testPage);
            Place(this.testButton, "testButton", "Test", 560, 5, 90, this.testPage);
            Place(this.testResultLabel, "testResultLabel", string.Empty, 70, 36, 480, this.testPage);
            this.testButton.Click += new System.EventHandler(this.TestButton_Click);
            // 
            // generatePage
            // 
            Place(this.samplesLabel, "samplesLabel", "Sample values (one a line):", 6, 6, 260, this.generatePage);
            Place(this.samplesMemoEdit, "samplesMemoEdit", null, 6, 24, 260, this.generatePage);
            this.samplesMemoEdit.Size = new System.Drawing.Size(260, 270);
            Place(this.generateButton, "generateButton", "Generate", 272, 24, 90, this.generatePage);
            Place(this.generatedListBox, "generatedListBox", null, 368, 24, 298, this.generatePage);
            this.generatedListBox.Size = new System.Drawing.Size(298, 240);
            Place(this.useGeneratedButton, "useGeneratedButton", "Use", 368, 270, 90, this.generatePage);
            this.generateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            this.useGeneratedButton.Click += new System.EventHandler(this.UseGeneratedButton_Click);
            // 
            // PatternDesinger
            // 
            this.OkButton.Location = new System.Drawing.Point(534, 456);
            this.CancelButton.Location = new System.Drawing.Point(615, 456);
            this.ClientSize = new System.Drawing.Size(702, 491);
            this.Controls.Add(this.modeTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "PatternDesinger";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Place(System.Windows.Forms.Control control, string name, string text, int left, int top, int width,
            System.Windows.Forms.Control parent = null)
        {
            control.Name = name;
            if (text != null)
            {
                control.Text = text;
            }

            control.Location = new System.Drawing.Point(left, top);
            control.Size = new System.Drawing.Size(width, control is DevExpress.XtraEditors.SimpleButton ? 23 : control is DevExpress.XtraEditors.LabelControl ? 15 : 20);
            (parent ?? this).Controls.Add(control);
        }

        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraEditors.LabelControl categoryLabel;
        private DevExpress.XtraEditors.TextEdit categoryTextEdit;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.TextEdit descriptionTextEdit;
        private DevExpress.XtraEditors.LabelControl expressionLabel;
        private DevExpress.XtraEditors.MemoEdit expressionMemoEdit;
        private DevExpress.XtraTab.XtraTabControl modeTabControl;
        private DevExpress.XtraTab.XtraTabPage constructorPage;
        private DevExpress.XtraTab.XtraTabPage testPage;
        private DevExpress.XtraTab.XtraTabPage generatePage;
        private DevExpress.XtraEditors.LabelControl libraryLabel;
        private DevExpress.XtraEditors.ListBoxControl libraryListBox;
        private DevExpress.XtraEditors.SimpleButton addPartButton;
        private DevExpress.XtraEditors.SimpleButton addAlternativeButton;
        private DevExpress.XtraEditors.SimpleButton removePartButton;
        private DevExpress.XtraEditors.LabelControl partsLabel;
        private DevExpress.XtraEditors.ListBoxControl partsListBox;
        private DevExpress.XtraEditors.PanelControl workspacePanel;
        private DevExpress.XtraEditors.LabelControl noWorkspaceLabel;
        private DevExpress.XtraEditors.LabelControl sampleLabel;
        private DevExpress.XtraEditors.TextEdit sampleTextEdit;
        private DevExpress.XtraEditors.SimpleButton testButton;
        private DevExpress.XtraEditors.LabelControl testResultLabel;
        private DevExpress.XtraEditors.LabelControl samplesLabel;
        private DevExpress.XtraEditors.MemoEdit samplesMemoEdit;
        private DevExpress.XtraEditors.SimpleButton generateButton;
        private DevExpress.XtraEditors.ListBoxControl generatedListBox;
        private DevExpress.XtraEditors.SimpleButton useGeneratedButton;
    }
}
