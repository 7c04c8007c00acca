/*
 * Modal picker for a reader's data source: either a table or view chosen from a grid of schema
 * objects, or a custom SQL command typed on a second tab. The constructor preselects whichever the
 * reader's current configuration uses. OK or a grid double-click runs SetDataSource, which
 * resolves the choice and writes schema, table and SQL back onto the reader when it is a DbHelper.
 * SchemaName, ObjectName and SelectCmd carry the result to the caller after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Data;
using gardelio.Globalization;
using gardelio.GridModified;
using gardelio.XtraGridHelper;

namespace VelviNex.Connectors
{
    /// <summary>
    /// ObjectSelector
    /// </summary>
    public class ObjectSelector : gardelio.Forms.OkCancelForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iReader">data source engine or reader.</param>
        /// <param name="objectTable">binding of data source objects.</param>
        /// <param name="enableCustomSql">enable custom sql or not</param>
        public ObjectSelector(IReader iReader, DataTable objectTable, bool enableCustomSql)
        {
            _objectTable = objectTable;
            _iReader = iReader;
            InitializeComponent();
            objectsGridControl.DataSource = objectTable;
            customSqlXtraTabPage.PageVisible = enableCustomSql;
            // Upper-cases the caller's table columns in place, so the fixed "TABLE_SCHEMA",
            // "TABLE_NAME" and "TABLE_TYPE" lookups and grid field names match whatever casing the
            // provider returned.
            foreach (DataColumn dc in objectTable.Columns)
            {
                dc.ColumnName = dc.ColumnName.ToUpper();
            }
            ReaderConfiguration rc = iReader.GetConfiguration();
            // Writes into the SQL memo, so this must run after InitializeComponent.
            SelectCmd = rc.SelectCmd;
            if (string.IsNullOrEmpty(SelectCmd))
            {
                int rowHandle = -1;
                for (int i = 0; i < objectTable.Rows.Count; i++)
                {
                    DataRow dr = objectTable.Rows[i];
                    // Rows with a null schema or name are skipped, because the string casts below
                    // would throw on DBNull.
                    if (dr["TABLE_SCHEMA"] == DBNull.Value)
                        continue;
                    if (dr["TABLE_NAME"] == DBNull.Value)
                        continue;

                    // Uses exact, case-sensitive string equality; the loop index of the matching
                    // table row becomes the grid row handle.
                    if ((string) dr["TABLE_SCHEMA"] == rc.SchemaName &&
                        (string) dr["TABLE_NAME"] == rc.TableName)
                    {
                        rowHandle = i;
                        break;
                    }
                }
                if (rowHandle != -1)
                {
                    // Focuses the matching row and scrolls it to the top so the current table is
                    // visible. Without a match, the grid keeps its default focus.
                    objectsGridView.FocusedRowHandle = rowHandle;
                    objectsGridView.TopRowIndex = rowHandle;
                    return;
                }
            }
            else
            {
                // A configured custom SQL opens the dialog on the SQL tab, and the table grid is
                // not searched.
                xtraTabControl.SelectedTabPage = customSqlXtraTabPage;
                return;
            }
        }

        /// <summary>
        /// Get or set fields data.
        /// </summary>
        public string SchemaName { get; set; }

        /// <summary>
        /// Get or set table name data.
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// Get or set select data.
        /// </summary>
        public string SelectCmd
        {
            // Returns null when the memo holds no value.
            get => sqlMemoEdit.EditValue?.ToString();
            set => sqlMemoEdit.EditValue = value;
        }

        /// <summary>
        /// is use custom sql or not
        /// </summary>
        public bool IsCustomSql => !string.IsNullOrEmpty(SelectCmd) && !string.IsNullOrWhiteSpace(SelectCmd);

        /// <summary>
        /// is typing after loading checked
        /// </summary>
        public bool AutoTypeAfterLoading => checkEditAutoTypeAfterLoading.Checked;

        private bool SetTable()
        {
            var success = false;
            // Fails when the focused handle is not a data row according to
            // MiscRoutines.IsDataRowHandle, and SchemaName and ObjectName are then left unchanged.
            if (MiscRoutines.IsDataRowHandle(objectsGridView.FocusedRowHandle))
            {
                // Converts the grid handle to a table row index, since sorting or filtering in the
                // grid can make the two differ.
                var rowIndex = objectsGridView.GetDataSourceRowIndex(objectsGridView.FocusedRowHandle);
                var schemaName = _objectTable.Rows[rowIndex]["TABLE_SCHEMA"];
                var objectName = _objectTable.Rows[rowIndex]["TABLE_NAME"];
                // DBNull becomes an empty string rather than null.
                SchemaName = schemaName != DBNull.Value ? (string)schemaName : "";
                ObjectName = objectName != DBNull.Value ? (string)objectName : "";
                success = true;
            }
            return success;
        }

        private void SetDataSource()
        {
            if (IsCustomSql)
            {
                // With custom SQL present, the user is asked whether to discard it. Yes clears the
                // SQL, returns to the table tab and keeps the dialog open. No proceeds with the
                // SQL, and SchemaName and ObjectName keep whatever earlier values they had, null
                // at first.
                var dr = XtraMessageBox.Show(Localizer.PopUps.CustomSqlDefined.Text + "\n\n",
                        Localizer.PopUps.CustomSqlDefined.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    SelectCmd = "";
                    xtraTabControl.SelectedTabPage = selectTableXtraTabPage;
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            else if (!this.SetTable())
            {
                // Neither custom SQL nor a table row is selected, so the dialog stays open.
                XtraMessageBox.Show("Please select a table", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }
            // Only a DbHelper reader receives the selection here; other readers rely on the caller
            // reading the properties.
            var db = _iReader as DbHelper;
            if (db != null)
            {
                db.SchemaName = SchemaName;
                db.TableName = ObjectName;
                db.SelectCmd = SelectCmd;
            }
            // Closes the modal dialog with OK, then pumps pending window messages.
            DialogResult = DialogResult.OK;
            Application.DoEvents();
        }

        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            SetDataSource();
        }

        private void objectsGridView_DoubleClick(object sender, EventArgs e)
        {
            SetDataSource();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::VelviNex.Connectors.ObjectSelector));
            this.objectsGridControl = new DevExpress.XtraGrid.GridControl();
            this.objectsGridView = new gardelio.GridModified.XtraGridModified();
            this.schemaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.selectTableXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.customSqlXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.sqlMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEditAutoTypeAfterLoading = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.selectTableXtraTabPage.SuspendLayout();
            this.customSqlXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoTypeAfterLoading.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // objectsGridControl
            // 
            resources.ApplyResources(this.objectsGridControl, "objectsGridControl");
            this.objectsGridControl.MainView = this.objectsGridView;
            this.objectsGridControl.Name = "objectsGridControl";
            this.objectsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.objectsGridView});
            // 
            // objectsGridView
            // 
            this.objectsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.schemaGridColumn,
            this.nameGridColumn,
            this.typeGridColumn});
            this.objectsGridView.GridControl = this.objectsGridControl;
            this.objectsGridView.GridSelectionControl = null;
            this.objectsGridView.Name = "objectsGridView";
            this.objectsGridView.OptionsView.ShowAutoFilterRow = true;
            this.objectsGridView.OptionsView.ShowGroupPanel = false;
            this.objectsGridView.DoubleClick += new System.EventHandler(this.objectsGridView_DoubleClick);
            // 
            // schemaGridColumn
            // 
            resources.ApplyResources(this.schemaGridColumn, "schemaGridColumn");
            this.schemaGridColumn.FieldName = "TABLE_SCHEMA";
            this.schemaGridColumn.Name = "schemaGridColumn";
            this.schemaGridColumn.OptionsColumn.AllowEdit = false;
            this.schemaGridColumn.OptionsColumn.AllowFocus = false;
            this.schemaGridColumn.OptionsColumn.ReadOnly = true;
            // 
            // nameGridColumn
            // 
            resources.ApplyResources(this.nameGridColumn, "nameGridColumn");
            this.nameGridColumn.FieldName = "TABLE_NAME";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.OptionsColumn.AllowEdit = false;
            this.nameGridColumn.OptionsColumn.AllowFocus = false;
            this.nameGridColumn.OptionsColumn.ReadOnly = true;
            // 
            // typeGridColumn
            // 
            resources.ApplyResources(this.typeGridColumn, "typeGridColumn");
            this.typeGridColumn.FieldName = "TABLE_TYPE";
            this.typeGridColumn.Name = "typeGridColumn";
            this.typeGridColumn.OptionsColumn.AllowEdit = false;
            this.typeGridColumn.OptionsColumn.AllowFocus = false;
            this.typeGridColumn.OptionsColumn.ReadOnly = true;
            // 
            // xtraTabControl
            // 
            resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.selectTableXtraTabPage;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.selectTableXtraTabPage,
            this.customSqlXtraTabPage});
            // 
            // selectTableXtraTabPage
            // 
            this.selectTableXtraTabPage.Controls.Add(this.objectsGridControl);
            this.selectTableXtraTabPage.Name = "selectTableXtraTabPage";
            resources.ApplyResources(this.selectTableXtraTabPage, "selectTableXtraTabPage");
            // 
            // customSqlXtraTabPage
            // 
            this.customSqlXtraTabPage.Controls.Add(this.sqlMemoEdit);
            this.customSqlXtraTabPage.Name = "customSqlXtraTabPage";
            resources.ApplyResources(this.customSqlXtraTabPage, "customSqlXtraTabPage");
            // 
            // sqlMemoEdit
            // 
            resources.ApplyResources(this.sqlMemoEdit, "sqlMemoEdit");
            this.sqlMemoEdit.Name = "sqlMemoEdit";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.checkEditAutoTypeAfterLoading);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // checkEditAutoTypeAfterLoading
            // 
            resources.ApplyResources(this.checkEditAutoTypeAfterLoading, "checkEditAutoTypeAfterLoading");
            this.checkEditAutoTypeAfterLoading.Name = "checkEditAutoTypeAfterLoading";
            this.checkEditAutoTypeAfterLoading.Properties.Caption = resources.GetString("checkEditAutoTypeAfterLoading.Properties.Caption");
            // 
            // ObjectSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.panelControl1);
            this.Name = "ObjectSelector";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.xtraTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.selectTableXtraTabPage.ResumeLayout(false);
            this.customSqlXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sqlMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoTypeAfterLoading.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Members

        /// <summary>
        /// The same table bound to the grid, with its column names already upper-cased; SetTable
        /// reads the chosen row from it.
        /// </summary>
        private readonly DataTable _objectTable;
        /// <summary>
        /// Supplies the initial configuration and receives the final selection when it is a
        /// DbHelper.
        /// </summary>
        private readonly IReader _iReader;

        #endregion

        #region Fields

        private IContainer components;

        private DevExpress.XtraGrid.GridControl objectsGridControl;
        private XtraGridModified objectsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn schemaGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn typeGridColumn;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage selectTableXtraTabPage;
        private DevExpress.XtraTab.XtraTabPage customSqlXtraTabPage;
        private DevExpress.XtraEditors.MemoEdit sqlMemoEdit;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoTypeAfterLoading;
        #endregion
    }
}
