namespace VelviNex.SchedulerNamespace
{
    partial class SchedulerControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerControl));
            this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.addTaskSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeTaskSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.scheduleSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.tasksGridControl = new DevExpress.XtraGrid.GridControl();
            this.tasksGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.projectFileGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.projectFileButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.executionsDayGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.executionsTimeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.startOnProjectDetectGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.exportCleanedDataGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exportFormattedDataGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exportMatchedDataGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exportDataProfileGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exportSummaryReportGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.summaryReportFileNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.summaryReportFileButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.exportTargetButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.bulkCopyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.taskStateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lastRunGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.executionReportGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.calendarSchedulerControl = new DevExpress.XtraScheduler.SchedulerControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            this.splitContainerControl.Panel1.SuspendLayout();
            this.splitContainerControl.Panel2.SuspendLayout();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectFileButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryReportFileButtonEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.scheduleSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.removeTaskSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.addTaskSimpleButton);
            resources.ApplyResources(this.buttonsPanelControl, "buttonsPanelControl");
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            // 
            // addTaskSimpleButton
            // 
            resources.ApplyResources(this.addTaskSimpleButton, "addTaskSimpleButton");
            this.addTaskSimpleButton.Name = "addTaskSimpleButton";
            this.addTaskSimpleButton.Click += new System.EventHandler(this.addTaskSimpleButton_Click);
            // 
            // removeTaskSimpleButton
            // 
            resources.ApplyResources(this.removeTaskSimpleButton, "removeTaskSimpleButton");
            this.removeTaskSimpleButton.Name = "removeTaskSimpleButton";
            this.removeTaskSimpleButton.Click += new System.EventHandler(this.removeTaskSimpleButton_Click);
            // 
            // scheduleSimpleButton
            // 
            resources.ApplyResources(this.scheduleSimpleButton, "scheduleSimpleButton");
            this.scheduleSimpleButton.Name = "scheduleSimpleButton";
            this.scheduleSimpleButton.Click += new System.EventHandler(this.scheduleSimpleButton_Click);
            // 
            // splitContainerControl
            // 
            resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.tasksGridControl);
            this.splitContainerControl.Panel2.Controls.Add(this.calendarSchedulerControl);
            this.splitContainerControl.SplitterPosition = 220;
            // 
            // tasksGridControl
            // 
            resources.ApplyResources(this.tasksGridControl, "tasksGridControl");
            this.tasksGridControl.MainView = this.tasksGridView;
            this.tasksGridControl.Name = "tasksGridControl";
            this.tasksGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.projectFileButtonEdit,
            this.checkEdit,
            this.summaryReportFileButtonEdit,
            this.exportTargetButtonEdit});
            this.tasksGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tasksGridView});
            // 
            // tasksGridView
            // 
            this.tasksGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.projectFileGridColumn,
            this.descriptionGridColumn,
            this.executionsDayGridColumn,
            this.executionsTimeGridColumn,
            this.stateGridColumn,
            this.startOnProjectDetectGridColumn,
            this.exportCleanedDataGridColumn,
            this.exportFormattedDataGridColumn,
            this.exportMatchedDataGridColumn,
            this.exportDataProfileGridColumn,
            this.exportSummaryReportGridColumn,
            this.summaryReportFileNameGridColumn,
            this.bulkCopyGridColumn,
            this.taskStateGridColumn,
            this.lastRunGridColumn,
            this.executionReportGridColumn});
            this.tasksGridView.GridControl = this.tasksGridControl;
            this.tasksGridView.Name = "tasksGridView";
            this.tasksGridView.OptionsView.ColumnAutoWidth = false;
            this.tasksGridView.OptionsView.ShowGroupPanel = false;
            this.tasksGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.tasksGridView_CustomDrawCell);
            this.tasksGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.tasksGridView_ShowingEditor);
            this.tasksGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.tasksGridView_CellValueChanged);
            this.tasksGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.tasksGridView_FocusedRowChanged);
            // 
            // projectFileGridColumn
            // 
            resources.ApplyResources(this.projectFileGridColumn, "projectFileGridColumn");
            this.projectFileGridColumn.ColumnEdit = this.projectFileButtonEdit;
            this.projectFileGridColumn.FieldName = "ProjectFileName";
            this.projectFileGridColumn.Name = "projectFileGridColumn";
            // 
            // projectFileButtonEdit
            // 
            this.projectFileButtonEdit.Name = "projectFileButtonEdit";
            this.projectFileButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.projectFileButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.projectFileButtonEdit_ButtonClick);
            // 
            // descriptionGridColumn
            // 
            resources.ApplyResources(this.descriptionGridColumn, "descriptionGridColumn");
            this.descriptionGridColumn.ColumnEdit = this.exportTargetButtonEdit;
            this.descriptionGridColumn.FieldName = "Description";
            this.descriptionGridColumn.Name = "descriptionGridColumn";
            // 
            // exportTargetButtonEdit
            // 
            this.exportTargetButtonEdit.Name = "exportTargetButtonEdit";
            this.exportTargetButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.exportTargetButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.exportTargetButtonEdit_ButtonClick);
            // 
            // executionsDayGridColumn
            // 
            resources.ApplyResources(this.executionsDayGridColumn, "executionsDayGridColumn");
            this.executionsDayGridColumn.FieldName = "ExecutionsDay";
            this.executionsDayGridColumn.Name = "executionsDayGridColumn";
            // 
            // executionsTimeGridColumn
            // 
            resources.ApplyResources(this.executionsTimeGridColumn, "executionsTimeGridColumn");
            this.executionsTimeGridColumn.FieldName = "ExecutionsTime";
            this.executionsTimeGridColumn.Name = "executionsTimeGridColumn";
            // 
            // stateGridColumn
            // 
            resources.ApplyResources(this.stateGridColumn, "stateGridColumn");
            this.stateGridColumn.FieldName = "State";
            this.stateGridColumn.Name = "stateGridColumn";
            this.stateGridColumn.OptionsColumn.AllowEdit = false;
            // 
            // startOnProjectDetectGridColumn
            // 
            resources.ApplyResources(this.startOnProjectDetectGridColumn, "startOnProjectDetectGridColumn");
            this.startOnProjectDetectGridColumn.ColumnEdit = this.checkEdit;
            this.startOnProjectDetectGridColumn.FieldName = "StartOnProjectDetect";
            this.startOnProjectDetectGridColumn.Name = "startOnProjectDetectGridColumn";
            // 
            // checkEdit
            // 
            this.checkEdit.Name = "checkEdit";
            // 
            // exportCleanedDataGridColumn
            // 
            resources.ApplyResources(this.exportCleanedDataGridColumn, "exportCleanedDataGridColumn");
            this.exportCleanedDataGridColumn.ColumnEdit = this.checkEdit;
            this.exportCleanedDataGridColumn.FieldName = "ExportCleanedData";
            this.exportCleanedDataGridColumn.Name = "exportCleanedDataGridColumn";
            // 
            // exportFormattedDataGridColumn
            // 
            resources.ApplyResources(this.exportFormattedDataGridColumn, "exportFormattedDataGridColumn");
            this.exportFormattedDataGridColumn.ColumnEdit = this.checkEdit;
            this.exportFormattedDataGridColumn.FieldName = "ExportFormattedData";
            this.exportFormattedDataGridColumn.Name = "exportFormattedDataGridColumn";
            // 
            // exportMatchedDataGridColumn
            // 
            resources.ApplyResources(this.exportMatchedDataGridColumn, "exportMatchedDataGridColumn");
            this.exportMatchedDataGridColumn.ColumnEdit = this.checkEdit;
            this.exportMatchedDataGridColumn.FieldName = "ExportMatchedData";
            this.exportMatchedDataGridColumn.Name = "exportMatchedDataGridColumn";
            // 
            // exportDataProfileGridColumn
            // 
            resources.ApplyResources(this.exportDataProfileGridColumn, "exportDataProfileGridColumn");
            this.exportDataProfileGridColumn.ColumnEdit = this.checkEdit;
            this.exportDataProfileGridColumn.FieldName = "ExportDataProfile";
            this.exportDataProfileGridColumn.Name = "exportDataProfileGridColumn";
            // 
            // exportSummaryReportGridColumn
            // 
            resources.ApplyResources(this.exportSummaryReportGridColumn, "exportSummaryReportGridColumn");
            this.exportSummaryReportGridColumn.ColumnEdit = this.checkEdit;
            this.exportSummaryReportGridColumn.FieldName = "ExportSummaryReport";
            this.exportSummaryReportGridColumn.Name = "exportSummaryReportGridColumn";
            // 
            // summaryReportFileNameGridColumn
            // 
            resources.ApplyResources(this.summaryReportFileNameGridColumn, "summaryReportFileNameGridColumn");
            this.summaryReportFileNameGridColumn.ColumnEdit = this.summaryReportFileButtonEdit;
            this.summaryReportFileNameGridColumn.FieldName = "SummaryReportFileName";
            this.summaryReportFileNameGridColumn.Name = "summaryReportFileNameGridColumn";
            // 
            // summaryReportFileButtonEdit
            // 
            this.summaryReportFileButtonEdit.Name = "summaryReportFileButtonEdit";
            this.summaryReportFileButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.summaryReportFileButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.summaryReportFileButtonEdit_ButtonClick);
            // 
            // bulkCopyGridColumn
            // 
            resources.ApplyResources(this.bulkCopyGridColumn, "bulkCopyGridColumn");
            this.bulkCopyGridColumn.ColumnEdit = this.checkEdit;
            this.bulkCopyGridColumn.FieldName = "BulkCopy";
            this.bulkCopyGridColumn.Name = "bulkCopyGridColumn";
            // 
            // taskStateGridColumn
            // 
            resources.ApplyResources(this.taskStateGridColumn, "taskStateGridColumn");
            this.taskStateGridColumn.FieldName = "TaskState";
            this.taskStateGridColumn.Name = "taskStateGridColumn";
            this.taskStateGridColumn.OptionsColumn.AllowEdit = false;
            // 
            // lastRunGridColumn
            // 
            resources.ApplyResources(this.lastRunGridColumn, "lastRunGridColumn");
            this.lastRunGridColumn.FieldName = "LastRun";
            this.lastRunGridColumn.Name = "lastRunGridColumn";
            this.lastRunGridColumn.OptionsColumn.AllowEdit = false;
            // 
            // executionReportGridColumn
            // 
            resources.ApplyResources(this.executionReportGridColumn, "executionReportGridColumn");
            this.executionReportGridColumn.FieldName = "ExecutionReport";
            this.executionReportGridColumn.Name = "executionReportGridColumn";
            this.executionReportGridColumn.OptionsColumn.AllowEdit = false;
            // 
            // calendarSchedulerControl
            // 
            this.calendarSchedulerControl.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
            resources.ApplyResources(this.calendarSchedulerControl, "calendarSchedulerControl");
            this.calendarSchedulerControl.Name = "calendarSchedulerControl";
            this.calendarSchedulerControl.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(this.calendarSchedulerControl_EditAppointmentFormShowing);
            this.calendarSchedulerControl.InitAppointmentDisplayText += new DevExpress.XtraScheduler.AppointmentDisplayTextEventHandler(this.calendarSchedulerControl_InitAppointmentDisplayText);
            // 
            // SchedulerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.buttonsPanelControl);
            this.Name = "SchedulerControl";
            this.Load += new System.EventHandler(this.SchedulerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            this.splitContainerControl.Panel1.ResumeLayout(false);
            this.splitContainerControl.Panel2.ResumeLayout(false);
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectFileButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryReportFileButtonEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl buttonsPanelControl;
        private DevExpress.XtraEditors.SimpleButton addTaskSimpleButton;
        private DevExpress.XtraEditors.SimpleButton removeTaskSimpleButton;
        private DevExpress.XtraEditors.SimpleButton scheduleSimpleButton;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraGrid.GridControl tasksGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView tasksGridView;
        private DevExpress.XtraGrid.Columns.GridColumn projectFileGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit projectFileButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn executionsDayGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn executionsTimeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn stateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn startOnProjectDetectGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit;
        private DevExpress.XtraGrid.Columns.GridColumn exportCleanedDataGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn exportFormattedDataGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn exportMatchedDataGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn exportDataProfileGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn exportSummaryReportGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn summaryReportFileNameGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit summaryReportFileButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit exportTargetButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn bulkCopyGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn taskStateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn lastRunGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn executionReportGridColumn;
        private DevExpress.XtraScheduler.SchedulerControl calendarSchedulerControl;
    }
}
