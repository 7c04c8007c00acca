namespace PatternBuilder.RegularExpressions
{
    partial class RegexpCreateDialog
    {
        private void InitializeComponent()
        {
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.categoryLabel = new DevExpress.XtraEditors.LabelControl();
            this.categoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.expressionLabel = new DevExpress.XtraEditors.LabelControl();
            this.expressionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.exampleLabel = new DevExpress.XtraEditors.LabelControl();
            this.exampleTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionTextEdit = new DevExpress.XtraEditors.MemoEdit();
            this.SuspendLayout();
            AddField(this.nameLabel, "nameLabel", "Name:", this.nameTextEdit, "nameTextEdit", 12);
            AddField(this.categoryLabel, "categoryLabel", "Category:", this.categoryTextEdit, "categoryTextEdit", 40);
            AddField(this.expressionLabel, "expressionLabel", "Expression:", this.expressionTextEdit, "expressionTextEdit", 68);
            AddField(this.exampleLabel, "exampleLabel", "Example:", this.exampleTextEdit, "exampleTextEdit", 96);
            AddField(this.descriptionLabel, "descriptionLabel", "Description:", this.descriptionTextEdit, "descriptionTextEdit", 124);
            this.descriptionTextEdit.Size = new System.Drawing.Size(340, 52);
            this.OkButton.Location = new System.Drawing.Point(296, 188);
            this.CancelButton.Location = new System.Drawing.Point(377, 188);
            this.ClientSize = new System.Drawing.Size(464, 223);
            this.Name = "RegexpCreateDialog";
            this.Text = "Pattern";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddField(DevExpress.XtraEditors.LabelControl label, string labelName, string caption,
            DevExpress.XtraEditors.TextEdit edit, string editName, int top)
        {
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Name = labelName;
            label.Size = new System.Drawing.Size(90, 13);
            label.Text = caption;
            edit.Location = new System.Drawing.Point(112, top);
            edit.Name = editName;
            edit.Size = new System.Drawing.Size(340, 20);
            edit.TabIndex = top;
            this.Controls.Add(label);
            this.Controls.Add(edit);
        }

        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraEditors.LabelControl categoryLabel;
        private DevExpress.XtraEditors.TextEdit categoryTextEdit;
        private DevExpress.XtraEditors.LabelControl expressionLabel;
        private DevExpress.XtraEditors.TextEdit expressionTextEdit;
        private DevExpress.XtraEditors.LabelControl exampleLabel;
        private DevExpress.XtraEditors.TextEdit exampleTextEdit;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.MemoEdit descriptionTextEdit;
    }
}
