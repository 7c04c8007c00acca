namespace gardelio.DataTransformationGUI.ProperCase
{
    partial class ProperCaseOptionsControl
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DelimitersTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.DelimitersLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.OptionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.ExceptionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.IgnoreExceptionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ExceptionsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.ActionsRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.ActionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.TopPanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.DelimitersTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsGroupControl)).BeginInit();
            this.OptionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExceptionsGroupControl)).BeginInit();
            this.ExceptionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IgnoreExceptionsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExceptionsMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionsRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionsGroupControl)).BeginInit();
            this.ActionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).BeginInit();
            this.TopPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // DelimitersTextEdit
            // 
            this.DelimitersTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.DelimitersTextEdit.EditValue = " ,;";
            this.DelimitersTextEdit.Location = new System.Drawing.Point(72, 32);
            this.DelimitersTextEdit.Name = "DelimitersTextEdit";
            this.DelimitersTextEdit.Size = new System.Drawing.Size(237, 20);
            this.DelimitersTextEdit.TabIndex = 0;
            this.DelimitersTextEdit.EditValueChanged += new System.EventHandler(this.DelimitersTextEdit_EditValueChanged);
            // 
            // DelimitersLabelControl
            // 
            this.DelimitersLabelControl.Location = new System.Drawing.Point(16, 35);
            this.DelimitersLabelControl.Name = "DelimitersLabelControl";
            this.DelimitersLabelControl.Size = new System.Drawing.Size(50, 13);
            this.DelimitersLabelControl.TabIndex = 1;
            this.DelimitersLabelControl.Text = "Delimiters:";
            // 
            // OptionsGroupControl
            // 
            this.OptionsGroupControl.Controls.Add(this.IgnoreExceptionsCheckEdit);
            this.OptionsGroupControl.Controls.Add(this.DelimitersTextEdit);
            this.OptionsGroupControl.Controls.Add(this.DelimitersLabelControl);
            this.OptionsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OptionsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.OptionsGroupControl.Name = "OptionsGroupControl";
            this.OptionsGroupControl.Size = new System.Drawing.Size(323, 104);
            this.OptionsGroupControl.TabIndex = 2;
            this.OptionsGroupControl.Text = "Settings";
            // 
            // ExceptionsGroupControl
            // 
            this.ExceptionsGroupControl.Controls.Add(this.ExceptionsMemoEdit);
            this.ExceptionsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExceptionsGroupControl.Location = new System.Drawing.Point(0, 104);
            this.ExceptionsGroupControl.Name = "ExceptionsGroupControl";
            this.ExceptionsGroupControl.Size = new System.Drawing.Size(491, 264);
            this.ExceptionsGroupControl.TabIndex = 3;
            this.ExceptionsGroupControl.Text = "Exceptions";
            // 
            // IgnoreExceptionsCheckEdit
            // 
            this.IgnoreExceptionsCheckEdit.EditValue = true;
            this.IgnoreExceptionsCheckEdit.Location = new System.Drawing.Point(72, 67);
            this.IgnoreExceptionsCheckEdit.Name = "IgnoreExceptionsCheckEdit";
            this.IgnoreExceptionsCheckEdit.Properties.Caption = "Ignore Case When Match Exceptions";
            this.IgnoreExceptionsCheckEdit.Size = new System.Drawing.Size(211, 19);
            this.IgnoreExceptionsCheckEdit.TabIndex = 2;
            this.IgnoreExceptionsCheckEdit.CheckedChanged += new System.EventHandler(this.IgnoreExceptionsCheckEdit_CheckedChanged);
            // 
            // ExceptionsMemoEdit
            // 
            this.ExceptionsMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExceptionsMemoEdit.Location = new System.Drawing.Point(2, 20);
            this.ExceptionsMemoEdit.Name = "ExceptionsMemoEdit";
            this.ExceptionsMemoEdit.Size = new System.Drawing.Size(487, 242);
            this.ExceptionsMemoEdit.TabIndex = 0;
            this.ExceptionsMemoEdit.EditValueChanged += new System.EventHandler(this.ExceptionsMemoEdit_EditValueChanged);
            // 
            // ActionsRadioGroup
            // 
            this.ActionsRadioGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionsRadioGroup.Location = new System.Drawing.Point(2, 20);
            this.ActionsRadioGroup.Name = "ActionsRadioGroup";
            this.ActionsRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Convert to Upper Case"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Convert to Lower Case"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Leave Case as It Is")});
            this.ActionsRadioGroup.Size = new System.Drawing.Size(164, 82);
            this.ActionsRadioGroup.TabIndex = 3;
            this.ActionsRadioGroup.EditValueChanged += new System.EventHandler(this.ActionsRadioGroup_EditValueChanged);
            // 
            // ActionsGroupControl
            // 
            this.ActionsGroupControl.Controls.Add(this.ActionsRadioGroup);
            this.ActionsGroupControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.ActionsGroupControl.Location = new System.Drawing.Point(323, 0);
            this.ActionsGroupControl.Name = "ActionsGroupControl";
            this.ActionsGroupControl.Size = new System.Drawing.Size(168, 104);
            this.ActionsGroupControl.TabIndex = 4;
            this.ActionsGroupControl.Text = "Action on Exception";
            // 
            // TopPanelControl
            // 
            this.TopPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.TopPanelControl.Controls.Add(this.OptionsGroupControl);
            this.TopPanelControl.Controls.Add(this.ActionsGroupControl);
            this.TopPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanelControl.Location = new System.Drawing.Point(0, 0);
            this.TopPanelControl.Name = "TopPanelControl";
            this.TopPanelControl.Size = new System.Drawing.Size(491, 104);
            this.TopPanelControl.TabIndex = 5;
            // 
            // ProperCaseOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExceptionsGroupControl);
            this.Controls.Add(this.TopPanelControl);
            this.Name = "ProperCaseOptionsControl";
            this.Size = new System.Drawing.Size(491, 368);
            ((System.ComponentModel.ISupportInitialize)(this.DelimitersTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsGroupControl)).EndInit();
            this.OptionsGroupControl.ResumeLayout(false);
            this.OptionsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExceptionsGroupControl)).EndInit();
            this.ExceptionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IgnoreExceptionsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExceptionsMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionsRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionsGroupControl)).EndInit();
            this.ActionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopPanelControl)).EndInit();
            this.TopPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit DelimitersTextEdit;
        private DevExpress.XtraEditors.LabelControl DelimitersLabelControl;
        private DevExpress.XtraEditors.GroupControl OptionsGroupControl;
        private DevExpress.XtraEditors.CheckEdit IgnoreExceptionsCheckEdit;
        private DevExpress.XtraEditors.GroupControl ExceptionsGroupControl;
        private DevExpress.XtraEditors.MemoEdit ExceptionsMemoEdit;
        private DevExpress.XtraEditors.RadioGroup ActionsRadioGroup;
        private DevExpress.XtraEditors.GroupControl ActionsGroupControl;
        private DevExpress.XtraEditors.PanelControl TopPanelControl;
    }
}
