namespace gardelio.Data.DataTransformation {
    partial class MergeFieldsEditorForm {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeFieldsEditorForm));
            this.availableFieldsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.availableFieldsGridControl = new DevExpress.XtraGrid.GridControl();
            this.availableFieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mergedFieldsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.mergedFieldsGridControl = new DevExpress.XtraGrid.GridControl();
            this.mergedFieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.removeMergedFieldsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addMergedFieldSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.fieldsInGroupGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.fieldsToMergeGridControl = new DevExpress.XtraGrid.GridControl();
            this.fieldsToMergeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.addRemovePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.removeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addFieldSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleimiterGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.onlyFirstNotEmptyValuesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.delimiterTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.delimiterRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.delimiterLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.splitterControl3 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGroupControl)).BeginInit();
            this.availableFieldsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergedFieldsGroupControl)).BeginInit();
            this.mergedFieldsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mergedFieldsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergedFieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsInGroupGroupControl)).BeginInit();
            this.fieldsInGroupGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsToMergeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsToMergeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addRemovePanelControl)).BeginInit();
            this.addRemovePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deleimiterGroupControl)).BeginInit();
            this.deleimiterGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onlyFirstNotEmptyValuesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // availableFieldsGroupControl
            // 
            this.availableFieldsGroupControl.Controls.Add(this.availableFieldsGridControl);
            resources.ApplyResources(this.availableFieldsGroupControl, "availableFieldsGroupControl");
            this.availableFieldsGroupControl.Name = "availableFieldsGroupControl";
            // 
            // availableFieldsGridControl
            // 
            resources.ApplyResources(this.availableFieldsGridControl, "availableFieldsGridControl");
            this.availableFieldsGridControl.MainView = this.availableFieldsGridView;
            this.availableFieldsGridControl.Name = "availableFieldsGridControl";
            this.availableFieldsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.availableFieldsGridView});
            // 
            // availableFieldsGridView
            // 
            this.availableFieldsGridView.GridControl = this.availableFieldsGridControl;
            this.availableFieldsGridView.Name = "availableFieldsGridView";
            this.availableFieldsGridView.OptionsBehavior.Editable = false;
            this.availableFieldsGridView.OptionsBehavior.ReadOnly = true;
            this.availableFieldsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.availableFieldsGridView.OptionsCustomization.AllowColumnResizing = false;
            this.availableFieldsGridView.OptionsCustomization.AllowFilter = false;
            this.availableFieldsGridView.OptionsCustomization.AllowGroup = false;
            this.availableFieldsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.availableFieldsGridView.OptionsCustomization.AllowSort = false;
            this.availableFieldsGridView.OptionsView.ShowColumnHeaders = false;
            this.availableFieldsGridView.OptionsView.ShowGroupPanel = false;
            this.availableFieldsGridView.DoubleClick += new System.EventHandler(this.availableFieldsGridView_DoubleClick);
            // 
            // mergedFieldsGroupControl
            // 
            this.mergedFieldsGroupControl.Controls.Add(this.mergedFieldsGridControl);
            this.mergedFieldsGroupControl.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.mergedFieldsGroupControl, "mergedFieldsGroupControl");
            this.mergedFieldsGroupControl.Name = "mergedFieldsGroupControl";
            // 
            // mergedFieldsGridControl
            // 
            resources.ApplyResources(this.mergedFieldsGridControl, "mergedFieldsGridControl");
            this.mergedFieldsGridControl.MainView = this.mergedFieldsGridView;
            this.mergedFieldsGridControl.Name = "mergedFieldsGridControl";
            this.mergedFieldsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mergedFieldsGridView});
            // 
            // mergedFieldsGridView
            // 
            this.mergedFieldsGridView.GridControl = this.mergedFieldsGridControl;
            this.mergedFieldsGridView.Name = "mergedFieldsGridView";
            this.mergedFieldsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mergedFieldsGridView.OptionsCustomization.AllowColumnResizing = false;
            this.mergedFieldsGridView.OptionsCustomization.AllowFilter = false;
            this.mergedFieldsGridView.OptionsCustomization.AllowGroup = false;
            this.mergedFieldsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mergedFieldsGridView.OptionsCustomization.AllowSort = false;
            this.mergedFieldsGridView.OptionsView.ShowColumnHeaders = false;
            this.mergedFieldsGridView.OptionsView.ShowGroupPanel = false;
            this.mergedFieldsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mergedFieldsGridView_FocusedRowChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.removeMergedFieldsSimpleButton);
            this.panelControl2.Controls.Add(this.addMergedFieldSimpleButton);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // removeMergedFieldsSimpleButton
            // 
            this.removeMergedFieldsSimpleButton.Appearance.Options.UseTextOptions = true;
            this.removeMergedFieldsSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.removeMergedFieldsSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.removeMergedFieldsSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeMergedFieldsSimpleButton.ImageOptions.Image")));
            this.removeMergedFieldsSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.removeMergedFieldsSimpleButton, "removeMergedFieldsSimpleButton");
            this.removeMergedFieldsSimpleButton.Name = "removeMergedFieldsSimpleButton";
            this.removeMergedFieldsSimpleButton.Click += new System.EventHandler(this.removeMergedFieldsSimpleButton_Click);
            // 
            // addMergedFieldSimpleButton
            // 
            this.addMergedFieldSimpleButton.Appearance.Options.UseTextOptions = true;
            this.addMergedFieldSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.addMergedFieldSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.addMergedFieldSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addMergedFieldSimpleButton.ImageOptions.Image")));
            this.addMergedFieldSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.addMergedFieldSimpleButton, "addMergedFieldSimpleButton");
            this.addMergedFieldSimpleButton.Name = "addMergedFieldSimpleButton";
            this.addMergedFieldSimpleButton.Click += new System.EventHandler(this.addMergedFieldSimpleButton_Click);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // fieldsInGroupGroupControl
            // 
            this.fieldsInGroupGroupControl.Controls.Add(this.fieldsToMergeGridControl);
            resources.ApplyResources(this.fieldsInGroupGroupControl, "fieldsInGroupGroupControl");
            this.fieldsInGroupGroupControl.Name = "fieldsInGroupGroupControl";
            // 
            // fieldsToMergeGridControl
            // 
            resources.ApplyResources(this.fieldsToMergeGridControl, "fieldsToMergeGridControl");
            this.fieldsToMergeGridControl.MainView = this.fieldsToMergeGridView;
            this.fieldsToMergeGridControl.Name = "fieldsToMergeGridControl";
            this.fieldsToMergeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.fieldsToMergeGridView});
            // 
            // fieldsToMergeGridView
            // 
            this.fieldsToMergeGridView.GridControl = this.fieldsToMergeGridControl;
            this.fieldsToMergeGridView.Name = "fieldsToMergeGridView";
            this.fieldsToMergeGridView.OptionsBehavior.Editable = false;
            this.fieldsToMergeGridView.OptionsBehavior.ReadOnly = true;
            this.fieldsToMergeGridView.OptionsCustomization.AllowColumnMoving = false;
            this.fieldsToMergeGridView.OptionsCustomization.AllowColumnResizing = false;
            this.fieldsToMergeGridView.OptionsCustomization.AllowFilter = false;
            this.fieldsToMergeGridView.OptionsCustomization.AllowGroup = false;
            this.fieldsToMergeGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.fieldsToMergeGridView.OptionsCustomization.AllowSort = false;
            this.fieldsToMergeGridView.OptionsView.ShowColumnHeaders = false;
            this.fieldsToMergeGridView.OptionsView.ShowGroupPanel = false;
            this.fieldsToMergeGridView.DoubleClick += new System.EventHandler(this.fieldsToMergeGridView_DoubleClick);
            // 
            // addRemovePanelControl
            // 
            this.addRemovePanelControl.Controls.Add(this.removeSimpleButton);
            this.addRemovePanelControl.Controls.Add(this.addFieldSimpleButton);
            this.addRemovePanelControl.Controls.Add(this.cancelSimpleButton);
            this.addRemovePanelControl.Controls.Add(this.okSimpleButton);
            resources.ApplyResources(this.addRemovePanelControl, "addRemovePanelControl");
            this.addRemovePanelControl.Name = "addRemovePanelControl";
            // 
            // removeSimpleButton
            // 
            this.removeSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.removeSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeSimpleButton.ImageOptions.Image")));
            this.removeSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.removeSimpleButton, "removeSimpleButton");
            this.removeSimpleButton.Name = "removeSimpleButton";
            this.removeSimpleButton.Click += new System.EventHandler(this.removeSimpleButton_Click);
            // 
            // addFieldSimpleButton
            // 
            this.addFieldSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.addFieldSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addFieldSimpleButton.ImageOptions.Image")));
            this.addFieldSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.addFieldSimpleButton, "addFieldSimpleButton");
            this.addFieldSimpleButton.Name = "addFieldSimpleButton";
            this.addFieldSimpleButton.Click += new System.EventHandler(this.addFieldSimpleButton_Click);
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.Appearance.Options.UseTextOptions = true;
            this.cancelSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cancelSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            // 
            // okSimpleButton
            // 
            resources.ApplyResources(this.okSimpleButton, "okSimpleButton");
            this.okSimpleButton.Appearance.Options.UseTextOptions = true;
            this.okSimpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.okSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.okSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("okSimpleButton.ImageOptions.Image")));
            this.okSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // deleimiterGroupControl
            // 
            this.deleimiterGroupControl.Controls.Add(this.labelControl2);
            this.deleimiterGroupControl.Controls.Add(this.labelControl1);
            this.deleimiterGroupControl.Controls.Add(this.onlyFirstNotEmptyValuesSpinEdit);
            this.deleimiterGroupControl.Controls.Add(this.delimiterTextEdit);
            this.deleimiterGroupControl.Controls.Add(this.delimiterRadioGroup);
            resources.ApplyResources(this.deleimiterGroupControl, "deleimiterGroupControl");
            this.deleimiterGroupControl.Name = "deleimiterGroupControl";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // onlyFirstNotEmptyValuesSpinEdit
            // 
            resources.ApplyResources(this.onlyFirstNotEmptyValuesSpinEdit, "onlyFirstNotEmptyValuesSpinEdit");
            this.onlyFirstNotEmptyValuesSpinEdit.Name = "onlyFirstNotEmptyValuesSpinEdit";
            this.onlyFirstNotEmptyValuesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("onlyFirstNotEmptyValuesSpinEdit.Properties.Buttons"))))});
            this.onlyFirstNotEmptyValuesSpinEdit.Properties.IsFloatValue = false;
            this.onlyFirstNotEmptyValuesSpinEdit.Properties.Mask.EditMask = resources.GetString("onlyFirstNotEmptyValuesSpinEdit.Properties.Mask.EditMask");
            this.onlyFirstNotEmptyValuesSpinEdit.EditValueChanged += new System.EventHandler(this.onlyFirstNotEmptyValuesSpinEdit_EditValueChanged);
            // 
            // delimiterTextEdit
            // 
            resources.ApplyResources(this.delimiterTextEdit, "delimiterTextEdit");
            this.delimiterTextEdit.Name = "delimiterTextEdit";
            this.delimiterTextEdit.EditValueChanged += new System.EventHandler(this.delimiterTextEdit_EditValueChanged);
            // 
            // delimiterRadioGroup
            // 
            resources.ApplyResources(this.delimiterRadioGroup, "delimiterRadioGroup");
            this.delimiterRadioGroup.Name = "delimiterRadioGroup";
            this.delimiterRadioGroup.Properties.Columns = 3;
            this.delimiterRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("delimiterRadioGroup.Properties.Items"))), resources.GetString("delimiterRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("delimiterRadioGroup.Properties.Items2"))), resources.GetString("delimiterRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("delimiterRadioGroup.Properties.Items4"))), resources.GetString("delimiterRadioGroup.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("delimiterRadioGroup.Properties.Items6"))), resources.GetString("delimiterRadioGroup.Properties.Items7")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("delimiterRadioGroup.Properties.Items8"))), resources.GetString("delimiterRadioGroup.Properties.Items9"))});
            this.delimiterRadioGroup.SelectedIndexChanged += new System.EventHandler(this.delimiterRadioGroup_SelectedIndexChanged);
            // 
            // delimiterLabelControl
            // 
            resources.ApplyResources(this.delimiterLabelControl, "delimiterLabelControl");
            this.delimiterLabelControl.Name = "delimiterLabelControl";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.fieldsInGroupGroupControl);
            this.panelControl4.Controls.Add(this.splitterControl2);
            this.panelControl4.Controls.Add(this.addRemovePanelControl);
            this.panelControl4.Controls.Add(this.splitterControl3);
            this.panelControl4.Controls.Add(this.availableFieldsGroupControl);
            this.panelControl4.Controls.Add(this.deleimiterGroupControl);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // splitterControl2
            // 
            resources.ApplyResources(this.splitterControl2, "splitterControl2");
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.TabStop = false;
            // 
            // splitterControl3
            // 
            resources.ApplyResources(this.splitterControl3, "splitterControl3");
            this.splitterControl3.Name = "splitterControl3";
            this.splitterControl3.TabStop = false;
            //
            // MergeFieldsEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.mergedFieldsGroupControl);
            this.Name = "MergeFieldsEditorForm";
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGroupControl)).EndInit();
            this.availableFieldsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableFieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergedFieldsGroupControl)).EndInit();
            this.mergedFieldsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mergedFieldsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergedFieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsInGroupGroupControl)).EndInit();
            this.fieldsInGroupGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsToMergeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsToMergeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addRemovePanelControl)).EndInit();
            this.addRemovePanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deleimiterGroupControl)).EndInit();
            this.deleimiterGroupControl.ResumeLayout(false);
            this.deleimiterGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onlyFirstNotEmptyValuesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delimiterRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl availableFieldsGroupControl;
        private DevExpress.XtraEditors.GroupControl mergedFieldsGroupControl;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton removeMergedFieldsSimpleButton;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.GroupControl fieldsInGroupGroupControl;
        private DevExpress.XtraEditors.PanelControl addRemovePanelControl;
        private DevExpress.XtraEditors.SimpleButton removeSimpleButton;
        private DevExpress.XtraEditors.SimpleButton addFieldSimpleButton;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private DevExpress.XtraEditors.SimpleButton okSimpleButton;
        private DevExpress.XtraGrid.GridControl mergedFieldsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mergedFieldsGridView;
        private DevExpress.XtraGrid.GridControl availableFieldsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView availableFieldsGridView;
        private DevExpress.XtraGrid.GridControl fieldsToMergeGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView fieldsToMergeGridView;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.GroupControl deleimiterGroupControl;
        private DevExpress.XtraEditors.RadioGroup delimiterRadioGroup;
        private DevExpress.XtraEditors.TextEdit delimiterTextEdit;
        private DevExpress.XtraEditors.SpinEdit onlyFirstNotEmptyValuesSpinEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl delimiterLabelControl;
        private DevExpress.XtraEditors.SimpleButton addMergedFieldSimpleButton;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SplitterControl splitterControl3;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
    }
}
