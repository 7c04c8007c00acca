/*
 * Provides a DevExpress user control for picking one data source type from a grid drop-down. At
 * construction it loads a DataSourceHierarchy and flattens the items of every category into one
 * list. DisableSources may then remove items from that list by type. The list is bound to the
 * editor only when the control loads, and the current SelectedSource becomes the editor's starting
 * value. When the user changes the value, SelectedSource is updated and SelectedSourceChanged is
 * raised.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.DataSources;

namespace gardelio.ConnectorsGUI
{
	public class SourceTypeSelectorControl : XtraUserControl
	{
		/// <summary>
		/// Starts as MsSql. It is written into the editor on Load and replaced each time the editor
		/// value changes.
		/// </summary>
		private SourceDb _selectedSource = SourceDb.MsSql;
		private bool _forExport;
		private GridLookUpEdit SourceTypesLookUpEdit;
		private IContainer components;
		private GroupControl SelectSourceGroupControl;
		private GridColumn GridColumnIcon;
		private GridColumn GridColumnType;
		private GridColumn GridColumnDescription;

		private readonly DataSourceHierarchy _sourceHierarchy = new DataSourceHierarchy();

		/// <summary>
		/// Holds the items of every hierarchy category minus any that DisableSources removed.
		/// BindData hands this same list instance to the editor as its data source.
		/// </summary>
		private readonly System.Collections.Generic.List<DataSourceItem> _sourceItems = new System.Collections.Generic.List<DataSourceItem>();

		public SourceTypeSelectorControl()
		{
			this.InitializeComponent();
			this.InitDataSourceHierarchy();
		}

		public event EventHandler<EventArgs> SelectedSourceChanged;

		public SourceDb SelectedSource
		{
			get
			{
				return this._selectedSource;
			}
			set
			{
				this._selectedSource = value;
			}
		}

		public bool ForExport
		{
			get
			{
				return this._forExport;
			}
			set
			{
				this._forExport = value;
			}
		}

		/// <summary>
		/// Removes every item whose Type is in the given collection; a null argument leaves the
		/// list as it is. The dialog calls this from its constructor, so the removal happens before
		/// the control loads and binds.
		/// </summary>
		public void DisableSources(System.Collections.Generic.IEnumerable<SourceDb> sourcesToDisable)
		{
			if (sourcesToDisable == null)
			{
				return;
			}
			System.Collections.Generic.HashSet<SourceDb> disabledSources = new System.Collections.Generic.HashSet<SourceDb>(sourcesToDisable);
			this._sourceItems.RemoveAll((DataSourceItem si) => disabledSources.Contains(si.Type));
		}

		private void InitDataSourceHierarchy()
		{
			this._sourceHierarchy.Init(false);
			this._sourceItems.Clear();
			this._sourceItems.AddRange(this._sourceHierarchy.Hierarchy.SelectMany((DataSourceCategory c) => c.Items));
		}

		private void BindData()
		{
			this.SourceTypesLookUpEdit.Properties.DataSource = this._sourceItems;
			this.SourceTypesLookUpEdit.Properties.ValueMember = "Type";
			this.SourceTypesLookUpEdit.Properties.DisplayMember = "Caption";
			// The editor value is the SourceDb itself. Because ValueMember is "Type", that value
			// is matched against each item's Type and shown by its Caption.
			this.SourceTypesLookUpEdit.EditValue = this.SelectedSource;
			this.SourceTypesLookUpEdit.Properties.BestFitMode = BestFitMode.BestFit;
			this.SourceTypesLookUpEdit.Properties.View.BestFitColumns();
		}

		protected void OnSelectedSourceChanged()
		{
            EventHandler<EventArgs> selectedSourceChanged = this.SelectedSourceChanged;
			if (selectedSourceChanged != null)
			{
				selectedSourceChanged(this, EventArgs.Empty);
			}
		}

		private void SourceTypeSelectorControl_Load(object sender, System.EventArgs e)
		{
			this.BindData();
		}

		private void SourceTypesLookUpEdit_EditValueChanged(object sender, System.EventArgs e)
		{
			// With ValueMember set to "Type", EditValue holds the chosen item's SourceDb, so the
			// cast reads the new selection.
			this.SelectedSource = (SourceDb)this.SourceTypesLookUpEdit.EditValue;
			this.OnSelectedSourceChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.SourceTypesLookUpEdit = new GridLookUpEdit();
            this.gridLookUpEdit1View = new GridView();
            this.GridColumnIcon = new GridColumn();
            this.GridColumnType = new GridColumn();
            this.GridColumnDescription = new GridColumn();
            this.SelectSourceGroupControl = new GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.SourceTypesLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SelectSourceGroupControl)).BeginInit();
			this.SelectSourceGroupControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// SourceTypesLookUpEdit
			// 
			this.SourceTypesLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.SourceTypesLookUpEdit.Location = new System.Drawing.Point(17, 41);
			this.SourceTypesLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.SourceTypesLookUpEdit.Name = "SourceTypesLookUpEdit";
			this.SourceTypesLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
			this.SourceTypesLookUpEdit.Properties.View = this.gridLookUpEdit1View;
			this.SourceTypesLookUpEdit.Size = new System.Drawing.Size(547, 22);
			this.SourceTypesLookUpEdit.TabIndex = 0;
			this.SourceTypesLookUpEdit.EditValueChanged += new System.EventHandler(this.SourceTypesLookUpEdit_EditValueChanged);
			// 
			// gridLookUpEdit1View
			// 
			this.gridLookUpEdit1View.Columns.AddRange(new GridColumn[] {
            this.GridColumnIcon,
            this.GridColumnType,
            this.GridColumnDescription});
			this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			// 
			// GridColumnIcon
			// 
			this.GridColumnIcon.Caption = "Icon";
			this.GridColumnIcon.FieldName = "LargeIcon";
			this.GridColumnIcon.Name = "GridColumnIcon";
			this.GridColumnIcon.Visible = true;
			this.GridColumnIcon.VisibleIndex = 0;
			this.GridColumnIcon.Width = 25;
			// 
			// GridColumnType
			// 
			this.GridColumnType.Caption = "Type";
			this.GridColumnType.FieldName = "Type";
			this.GridColumnType.Name = "GridColumnType";
			this.GridColumnType.Visible = true;
			this.GridColumnType.VisibleIndex = 1;
			// 
			// GridColumnDescription
			// 
			this.GridColumnDescription.Caption = "Description";
			this.GridColumnDescription.FieldName = "Caption";
			this.GridColumnDescription.Name = "GridColumnDescription";
			this.GridColumnDescription.Visible = true;
			this.GridColumnDescription.VisibleIndex = 2;
			this.GridColumnDescription.Width = 284;
			// 
			// SelectSourceGroupControl
			// 
			this.SelectSourceGroupControl.AutoSize = true;
			this.SelectSourceGroupControl.Controls.Add(this.SourceTypesLookUpEdit);
			this.SelectSourceGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SelectSourceGroupControl.Location = new System.Drawing.Point(0, 0);
			this.SelectSourceGroupControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.SelectSourceGroupControl.Name = "SelectSourceGroupControl";
			this.SelectSourceGroupControl.Size = new System.Drawing.Size(583, 86);
			this.SelectSourceGroupControl.TabIndex = 1;
			this.SelectSourceGroupControl.Text = "Select Data Source Type";
			// 
			// SourceTypeSelectorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SelectSourceGroupControl);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "SourceTypeSelectorControl";
			this.Size = new System.Drawing.Size(583, 86);
			this.Load += new System.EventHandler(this.SourceTypeSelectorControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.SourceTypesLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SelectSourceGroupControl)).EndInit();
			this.SelectSourceGroupControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        private GridView gridLookUpEdit1View;
    }
}
