/*
 * Shows an agent scheduler's tasks in a read-only DevExpress grid. FillGrid turns the scheduler
 * into a list of TaskInfo through the helper and hands that list to BindDataSource on the UI
 * thread. BindDataSource rebuilds every column from scratch and then binds the list. When the form
 * loads, the view switches to fixed, content-fitted column widths and becomes read-only. The
 * StartDate column carries a button that opens a SchedulerInfoDialog for the focused task, and
 * cell drawing replaces an unset LastRun date with placeholder text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VelviNexEnterpriseAgent.Dialogs {
    public partial class TaskListDialog : DevExpress.XtraEditors.XtraForm {
        public TaskListDialog() {
            InitializeComponent();
            // Runs after InitializeComponent, so these size and position values override whatever
            // the designer resources applied.
            InitWindow();
        }

        public void FillGrid(DmeScheduler.AgentScheduler scheduler) {
            // The list is built on the calling thread, which may be a background thread; only the
            // binding below has to run on the UI thread.
            List<Entities.TaskInfo> tasks = Helpers.TaskInfoListHelper.GetTaskInfoList(scheduler);

            if (InvokeRequired)
            {
                // Invoke is synchronous, so FillGrid returns only after the grid has been rebound.
                Invoke(new MethodInvoker(delegate
                {
                    this.BindDataSource(tasks);
                }));
            }
            else
            {
                BindDataSource(tasks);
            } 
        }

        /// <summary>
        /// Name and FieldName are the same string, so each column binds to the TaskInfo property of
        /// that name, and CustomDrawCell can find a column by that name.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn AddNewColumnToTaskGrid(string columnName, string columnCaption) {
            var column = new DevExpress.XtraGrid.Columns.GridColumn {
                Name = columnName,
                Caption = columnCaption,
                FieldName = columnName,
                Visible = true
            };

            tasksGridView.Columns.Add(column);
            return column;
        }

        private void AddStatusColumnToTaskGrid() {
            var column = new DevExpress.XtraGrid.Columns.GridColumn();
            
            // PictureStoreMode.Image makes the cell render its bound Status value as an image
            // instead of text.
            column.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit {
                PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image
            };
            column.Name = "Status";
            column.FieldName = "Status";
            // A single space gives the icon column an empty-looking header.
            column.Caption = " "; 
            column.Visible = true;
            tasksGridView.Columns.Add(column);
        }

        public void BindDataSource(List<Entities.TaskInfo> tasks) {
            // Clearing first means repeated calls rebuild the same column set instead of adding
            // duplicates.
            tasksGridView.Columns.Clear();

            // Set the panel row height. 
            tasksGridView.ColumnPanelRowHeight = 60;

            // Set WordWrap to word. 
            tasksGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

            //Status
            AddStatusColumnToTaskGrid();

            //Project Name
            AddNewColumnToTaskGrid("ProjectName", Globalization.Localizer.TaskListDialog.Columns.ProjectName);

            //Determine if a task is scheduled or not
            var scheduleColumn = AddNewColumnToTaskGrid("StartDate", Globalization.Localizer.TaskListDialog.Columns.StartDate);
            var buttonItem = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit {
                Name = "buttonEditRecurrence"
            };
            // The handler is attached to a new repository item on each rebind, so every set of
            // rebuilt columns gets its own button wiring.
            buttonItem.ButtonClick += this.GridView_EditButtonClick;
            scheduleColumn.ColumnEdit = buttonItem;

            //Upcoming Run Time
            AddNewColumnToTaskGrid("StartTime", Globalization.Localizer.TaskListDialog.Columns.StartTime);

            //Last Time Ran
            AddNewColumnToTaskGrid("LastRun", Globalization.Localizer.TaskListDialog.Columns.LastRun);

            //Export cleaned data
            AddNewColumnToTaskGrid("ExportCleanedData", Globalization.Localizer.TaskListDialog.Columns.ExportCleanedData);

            //Final export path
            AddNewColumnToTaskGrid("ExportFormattedData", Globalization.Localizer.TaskListDialog.Columns.FinalExport);

            //Export matched data
            AddNewColumnToTaskGrid("ExportMatchedData", Globalization.Localizer.TaskListDialog.Columns.ExportMatchedData);

            //Export data profile
            AddNewColumnToTaskGrid("ExportDataProfile", Globalization.Localizer.TaskListDialog.Columns.ExportDataProfile);

            //Export summary report export
            AddNewColumnToTaskGrid("ExportSummaryReport", Globalization.Localizer.TaskListDialog.Columns.ExportSummaryReport);

            //Cleanup&Matching Ops Enabled
            AddNewColumnToTaskGrid("Settings", Globalization.Localizer.TaskListDialog.Columns.Settings);

            //Task State
            AddNewColumnToTaskGrid("TaskState", Globalization.Localizer.TaskListDialog.Columns.TaskState);

            //Notes
            AddNewColumnToTaskGrid("ExecutionReport", Globalization.Localizer.TaskListDialog.Columns.Notes);

            //Project file
            AddNewColumnToTaskGrid("ProjectFile", Globalization.Localizer.TaskListDialog.Columns.ProjectFile);

            //Update DataSource
            tasksGrid.DataSource = null; //Clear prior data source binding

            tasksGrid.DataSource = tasks;
        }


        private void TaskListDialog_Load(object sender, EventArgs e) {
            // Best-fit widths are measured from the columns and rows present at load time, so the
            // grid must already be filled before the form is shown for the widths to reflect the
            // data.
            this.FitAppearance();
        }

        private void GridView_EditButtonClick(object sender, EventArgs e) {
            // The pattern match skips the click when no row is focused or the focused row is not a
            // TaskInfo; tasks without a defined scheduler open nothing.
            if (this.tasksGridView.GetFocusedRow() is Entities.TaskInfo task) {
                if (task.SchedulerDefined) {
                    var schedulerInfoDialog = new SchedulerInfoDialog(task.SchedulerStorage);
                    // ShowDialog is modal, so this dialog waits until the scheduler info window is
                    // closed.
                    schedulerInfoDialog.ShowDialog();
                }
            }
        }

        private void InitWindow() {
            this.Width = 800;
            this.Height = 600;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void FitAppearance() {
            tasksGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            // Turning off auto width lets the columns keep their fitted widths, and the
            // always-visible horizontal scrollbar handles any overflow past 800 pixels.
            tasksGridView.OptionsView.ColumnAutoWidth = false;
            tasksGridView.BestFitColumns();
            tasksGridView.OptionsBehavior.ReadOnly = true;
        }

        private void tasksGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.Column.Name == "LastRun") {
                // DateTime.MinValue marks a task that has never run; only the displayed text
                // changes, and the underlying cell value stays the same.
                if ((DateTime)e.CellValue == DateTime.MinValue) {
                    e.DisplayText = "Not Executed";
                }
            }
        }

    }
}
