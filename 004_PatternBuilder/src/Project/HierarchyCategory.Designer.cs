namespace PatternBuilder.Project
{
	partial class HierarchyCategory
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeListLookUpEdit1 = new DevExpress.XtraEditors.TreeListLookUpEdit();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlLookUpEdit = new DevExpress.XtraEditors.TreeListLookUpEdit();
			this.tlLookUp = new DevExpress.XtraTreeList.TreeList();
			this.columnCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tlLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tlLookUp)).BeginInit();
			this.SuspendLayout();
			// 
			// treeListLookUpEdit1
			// 
			this.treeListLookUpEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.treeListLookUpEdit1.Location = new System.Drawing.Point(77, -25);
			this.treeListLookUpEdit1.Name = "treeListLookUpEdit1";
			this.treeListLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.treeListLookUpEdit1.Properties.NullText = "";
			this.treeListLookUpEdit1.Properties.PopupSizeable = false;
			this.treeListLookUpEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.treeListLookUpEdit1.Properties.TreeList = this.treeList1;
			this.treeListLookUpEdit1.Size = new System.Drawing.Size(89, 20);
			this.treeListLookUpEdit1.TabIndex = 1;
			// 
			// treeList1
			// 
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
			this.treeList1.Location = new System.Drawing.Point(76, -25);
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsBehavior.EnableFiltering = true;
			this.treeList1.Size = new System.Drawing.Size(400, 200);
			this.treeList1.TabIndex = 0;
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "Name";
			this.treeListColumn1.FieldName = "Name";
			this.treeListColumn1.MinWidth = 33;
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			// 
			// tlLookUpEdit
			// 
			this.tlLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlLookUpEdit.Location = new System.Drawing.Point(0, 0);
			this.tlLookUpEdit.Name = "tlLookUpEdit";
			this.tlLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tlLookUpEdit.Properties.NullText = "";
			this.tlLookUpEdit.Properties.PopupSizeable = false;
			this.tlLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.tlLookUpEdit.Properties.TreeList = this.tlLookUp;
			this.tlLookUpEdit.Size = new System.Drawing.Size(250, 20);
			this.tlLookUpEdit.TabIndex = 2;
			this.tlLookUpEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.tlLookUpEdit_CloseUp);
			this.tlLookUpEdit.Leave += new System.EventHandler(this.tlLookUpEdit_Leave);
			this.tlLookUpEdit.Validated += new System.EventHandler(this.tlLookUpEdit_Validated);
			// 
			// tlLookUp
			// 
			this.tlLookUp.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.columnCategory});
			this.tlLookUp.Location = new System.Drawing.Point(0, 0);
			this.tlLookUp.Name = "tlLookUp";
			this.tlLookUp.OptionsBehavior.EnableFiltering = true;
			this.tlLookUp.Size = new System.Drawing.Size(400, 200);
			this.tlLookUp.TabIndex = 0;
			// 
			// columnCategory
			// 
			this.columnCategory.Caption = "Name";
			this.columnCategory.FieldName = "Name";
			this.columnCategory.MinWidth = 33;
			this.columnCategory.Name = "columnCategory";
			this.columnCategory.Visible = true;
			this.columnCategory.VisibleIndex = 0;
			// 
			// HierarchyCategory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlLookUpEdit);
			this.Controls.Add(this.treeListLookUpEdit1);
			this.Name = "HierarchyCategory";
			this.Size = new System.Drawing.Size(250, 20);
			((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tlLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tlLookUp)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.TreeListLookUpEdit treeListLookUpEdit1;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraEditors.TreeListLookUpEdit tlLookUpEdit;
		private DevExpress.XtraTreeList.TreeList tlLookUp;
		private DevExpress.XtraTreeList.Columns.TreeListColumn columnCategory;
	}
}
