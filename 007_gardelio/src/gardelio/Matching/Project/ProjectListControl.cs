/*
 * Lists the project files in the application's projects folder in a read-only grid. The list comes
 * from ProjectList and is bound through a VirtualListDynamic wrapper. A FileSystemWatcher on
 * *.dmeproj files reloads the list through Reload, which moves the work onto the UI thread.
 * Double-clicking a row raises OnProjectSelected with the focused project's full path and records
 * it as the last opened project. Focus changes and entering the grid are reported through
 * OnFocusedRowChanged and OnProjectListActivated. Two cell-draw handlers mark projects whose
 * description isn't loaded and highlight the row named by OpenProjectName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using log4net;

using VelviNex.Project.Descriptors;
using VelviNex.Project.Helpers;

using gardelio.App;
using gardelio.Data;
using gardelio.GlobalizationGUI;
using gardelio.IO;
using gardelio.ProjectGUI;
using gardelio.XtraGridHelper;

namespace gardelio.Matching.Project {
    public class ProjectListControl: XtraUserControl, IActivatable {
        /// <summary>
        /// Shown in the description column in place of the cell value when the hidden column 4
        /// holds false.
        /// </summary>
        private const string DescriptionNotLoadedText = "{not loaded}";
        private readonly ProjectList _projectList = new ProjectList();
        private static ILog Log = LogManager.GetLogger(typeof(ProjectListControl));
        public delegate void OnProjectSelectedDelegate(string selectedProjectFullName);
        public delegate void OnFocusedRowChangedDelegate(bool isFocusOnTheProject);
        /// <summary>
        /// Null when the projects folder isn't accessible or after StopWatcher; RestartWatcher
        /// checks this to decide whether to create one.
        /// </summary>
        FileSystemWatcher _watcher;

        private System.ComponentModel.IContainer components;
        private GridControl projectGridControl;
        private GridView projectGridView;

        /// <summary>
        /// OnProjectSelected event handler
        /// </summary>
        public OnProjectSelectedDelegate OnProjectSelected;
        public OnFocusedRowChangedDelegate OnFocusedRowChanged;
        public Action<bool> OnProjectListActivated;

        /// <summary>
        /// constructor
        /// </summary>
        public ProjectListControl() {
            InitializeComponent();
            // In the designer only the layout is built: no watcher, project loading or grid setup
            // runs.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) {return;}

            InitWatcher();

            InitProjectList();
            // Grid setup indexes Columns[2] to Columns[4], which come from the data source bound
            // by InitProjectList, so the order matters.
            InitProjectGridView();
        }

        private void ProjectGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            // Applies only to data rows and to the column at visible index 1; any non-bool flag,
            // including null, leaves the cell as it is drawn.
            if (MiscRoutines.IsDataRowHandle(e.RowHandle) && e.Column.VisibleIndex == 1) {
                var descriptionLoaded = projectGridView.GetRowCellValue(e.RowHandle, projectGridView.Columns[4]);
                if ((descriptionLoaded is bool) && !(bool)descriptionLoaded) {
                    e.DisplayText = DescriptionNotLoadedText;
                    e.Appearance.BackColor = System.Drawing.Color.LightYellow;
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Italic);
                }
            }
        }

        /// <summary>
        /// Full project file name
        /// </summary>
        public string SelectedProjectFullName {
            get {
                var result = string.Empty;
                if (!string.IsNullOrEmpty(SelectedProjectName)) {
                    // For example, a selected name "Demo" gives Demo.dmeproj inside the projects
                    // folder; with no selection the result is empty, and OpenProject then opens
                    // nothing.
                    result = Path.Combine(App.Paths.Projects, SelectedProjectName + ".dmeproj");
                }
                return result;
            }
        }

        public string LastOpenedProjectFullName { get; set; } = string.Empty;
        public string LastOpenedProjectName { get; set; } = string.Empty;

        public string SelectedProjectName {
            get {
                var result = string.Empty;
                if (projectGridView.FocusedRowHandle >= 0) {
                    int ixDataSource = projectGridView.GetDataSourceRowIndex(projectGridView.FocusedRowHandle);
                    // A data source index out of range falls back to the first project instead of
                    // indexing past the list.
                    if (ixDataSource < 0 || ixDataSource >= _projectList.RecordCount) ixDataSource = 0;
                    result = _projectList[ixDataSource];
                }
                return result;
            }
        }

        public string OpenProjectName { get; set; }

        /// <summary>
        /// Load project list
        /// </summary>
        public void Reload() {
            // Watcher events are raised off the UI thread, so the reload is marshalled to it with
            // a blocking Invoke.
            if (InvokeRequired) {
                Invoke(new MethodInvoker(() => InitProjectList()));
            } else {
                InitProjectList();
            }
        }

		private void InitProjectGridView() {
			projectGridView.MakeColumnsReadOnly();

			// Columns 2 and 3 (last modified and created, going by the caption map) get a narrow
			// width and the "g" short date and time format. Sorting column 2 descending puts the
			// most recently modified project first.
			const int wImgCol = 40;
			projectGridView.Columns[2].Width = wImgCol;
			projectGridView.Columns[3].Width = wImgCol;
            projectGridView.Columns[2].DisplayFormat.FormatString = "g";
            projectGridView.Columns[3].DisplayFormat.FormatString = "g";

			projectGridView.Columns[2].SortOrder = ColumnSortOrder.Descending;
            projectGridView.Columns[4].Visible = false;
            projectGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            projectGridView.CustomDrawCell += ProjectGridView_CustomDrawCell;
            LocalizeGridView();			
		}

        private void InitProjectList() {
            if(_projectList == null) {return;}

            _projectList.Load();
            // Each load creates a new wrapper, which rebinds the grid to the reloaded list.
            projectGridControl.DataSource = new VirtualListDynamic(_projectList);
        }

		private void LocalizeGridView() {
			var dict = new Dictionary<string, string>();
            // Captions are keyed by the list's own column names for columns 0 to 3; column 4 is
            // hidden, so it gets none.
            dict.Add(_projectList.GetColumnName(0), Properties.Resources.ProjectListControlColumns_Project);
            dict.Add(_projectList.GetColumnName(1), Properties.Resources.ProjectListControlColumns_Description);
            dict.Add(_projectList.GetColumnName(2), Properties.Resources.ProjectListControlColumns_LastModified);
            dict.Add(_projectList.GetColumnName(3), Properties.Resources.ProjectListControlColumns_Created);

			LocalizerGui.LocalizeGridViewCaptions(projectGridView, dict);
			projectGridView.BestFitColumns();
		}

        private void InitWatcher() {
            if (!IOHelper.FolderAccessible(App.Paths.Projects)) {
                _watcher = null;
                return;
            }
            // Only .dmeproj files are watched, and only for file-name changes; every event reloads
            // the whole list.
            _watcher = new FileSystemWatcher() {
                Path = App.Paths.Projects,
                EnableRaisingEvents = true, Filter = "*.dmeproj",
                NotifyFilter = NotifyFilters.FileName
            };
            _watcher.Created += _watcher_ListChanged;
            _watcher.Changed += _watcher_ListChanged;
            _watcher.Deleted += _watcher_ListChanged;
            _watcher.Renamed += _watcher_ListChanged;
        }

        public void StopWatcher() {
            // Disposing stops the events; setting the field to null lets RestartWatcher create a
            // new watcher.
            _watcher?.Dispose();
            _watcher = null;
        }

        public void RestartWatcher() {
            if (_watcher == null) {
                InitWatcher();
            }
        }

        void _watcher_ListChanged(object sender, FileSystemEventArgs e) {
            Reload();
        }

        /// <summary>
        /// Opens the selected project
        /// </summary>
        private void OpenProject() {
			// Does nothing when no handler is subscribed or no row is focused. The last-opened
			// names are recorded only if the handler returns without throwing; the cursor is
			// restored either way.
			if (OnProjectSelected != null && !string.IsNullOrEmpty(SelectedProjectFullName)) {
				var oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try {
				    OnProjectSelected(SelectedProjectFullName);
                    LastOpenedProjectFullName = SelectedProjectFullName;
                    LastOpenedProjectName = SelectedProjectName;
                } finally {
					Cursor.Current = oldCursor;
				}
			}
        }

        public void CloseProject() {
            // Clearing these makes SetFocusOnOpenProject fall back to the first row.
            LastOpenedProjectFullName = string.Empty;
            LastOpenedProjectName = string.Empty;
        }

        /// <summary>
        /// Returns an empty string if the dialog is cancelled. On OK, the chosen file's folder is
        /// stored as the last visited projects path for the next dialog.
        /// </summary>
        public static string GetProjectFileName() {
            var projFileName = "";
            var dia = new OpenFileDialog();
            dia.Filter = "Schema files | *.dmeproj";
            dia.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.Projects);
            dia.Multiselect = false;
            if (dia.ShowDialog() == DialogResult.OK) {
                Application.DoEvents();
                projFileName = dia.FileName;
                PathsHelper.SetLastVisitedPath(Path.GetDirectoryName(dia.FileName), VisitedPathKind.Projects);
            }
            return projFileName;
        }

        private void DoOnProjectListActivated() {
            // A negative handle, meaning no data row is focused, is reported as false.
            var isFocusOnTheProject = projectGridView.FocusedRowHandle >= 0;
            OnProjectListActivated?.Invoke(isFocusOnTheProject);
        }

        public void FocusGrid() {
            projectGridView.Focus();
            projectGridView.FocusedRowHandle = 0;
        }

        private void gridView_DoubleClick(object sender, EventArgs e) {
            var view = (GridView)sender;
            var pt = view.GridControl.PointToClient(Control.MousePosition);
            DoRowDoubleClick(view, pt);
        }

        private void DoRowDoubleClick(GridView view, System.Drawing.Point pt) {
            GridHitInfo info = view.CalcHitInfo(pt);
            // Only double-clicks on a row or cell open the project; clicks on headers or empty
            // space are ignored.
            if (info.InRow || info.InRowCell) {
                OpenProject();
            }
        }

        private void ViewProject() {
            var project = new ProjectSpec();
            if (project.LoadProject(SelectedProjectFullName)) {
                var infoHelper = new ProjectInfoHelper(project);
                MessageBox.Show(infoHelper.GetProjectDescription());
            }
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if (OnFocusedRowChanged != null) {
                var isFocusOnTheProject = e.FocusedRowHandle >= 0;
                OnFocusedRowChanged(isFocusOnTheProject);
            }
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            // The open project's row is looked up again for every cell drawn, so the highlight
            // follows reloads and re-sorting.
            var ixProjectRow = FindProjectRowHandle(OpenProjectName);
            if (e.RowHandle == ixProjectRow) {
                e.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            }
        }

        private void ProjectListControl_Load(object sender, EventArgs e) {
        }

        private void gridControl_Enter(object sender, EventArgs e) {
            DoOnProjectListActivated();
        }

        internal void SetFocusOnOpenProject() {
            // With no project opened yet, the first row gets focus; a last-opened name missing
            // from the grid leaves focus where it was.
            if (string.IsNullOrEmpty(LastOpenedProjectName)) {
                projectGridView.FocusedRowHandle = 0;
                return;
            }
            var rowHandle = FindProjectRowHandle(LastOpenedProjectName);
            if (rowHandle >= 0) {
                projectGridView.FocusedRowHandle = rowHandle;
            }
        }

        internal void SetFocusOnSavedProject(string projectName) {
            var rowHandle = FindProjectRowHandle(projectName);
            if (rowHandle >= 0) {
                projectGridView.FocusedRowHandle = rowHandle;
            }
        }

        private int FindProjectRowHandle(string projectName) {
            var result = -1;
            var colProjectFile = _projectList.GetColumnName(0);
            // Scans every row and keeps the last match, using exact, case-sensitive equality. The
            // loop index is used directly as the row handle; -1 means not found.
            for (var ixRow = 0; ixRow < projectGridView.RowCount; ixRow++) {
                var val = projectGridView.GetRowCellValue(ixRow, colProjectFile)?.ToString() ?? string.Empty;
                if (val.Equals(projectName)) {
                    result = ixRow;
                }
            }
            return result;
        }
        public void Activate() {
            // Reloads only when the list is empty or the grid has no data source.
            if (_projectList == null || _projectList.RecordCount == 0 || projectGridView.DataSource == null) {
                Reload();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // The watcher isn't in components, so it is disposed separately here.
            if (disposing) {
                StopWatcher();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            projectGridControl = new GridControl();
            projectGridView = new GridView();
            ((ISupportInitialize)projectGridControl).BeginInit();
            ((ISupportInitialize)projectGridView).BeginInit();
            SuspendLayout();
            // 
            // projectGridControl
            // 
            projectGridControl.Dock = DockStyle.Fill;
            projectGridControl.Location = new System.Drawing.Point(0, 0);
            projectGridControl.MainView = projectGridView;
            projectGridControl.Name = "projectGridControl";
            projectGridControl.Size = new System.Drawing.Size(637, 223);
            projectGridControl.TabIndex = 0;
            projectGridControl.ViewCollection.AddRange(new BaseView[] { projectGridView });
            projectGridControl.Enter += gridControl_Enter;
            // 
            // projectGridView
            // 
            projectGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            projectGridView.Appearance.EvenRow.Options.UseBackColor = true;
            projectGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            projectGridView.Appearance.GroupRow.Options.UseFont = true;
            projectGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            projectGridView.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            projectGridView.Appearance.HeaderPanel.Options.UseFont = true;
            projectGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            projectGridView.Appearance.Row.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            projectGridView.Appearance.Row.Options.UseFont = true;
            projectGridView.GridControl = projectGridControl;
            projectGridView.Name = "projectGridView";
            projectGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            projectGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            projectGridView.OptionsBehavior.AllowFixedGroups = DefaultBoolean.False;
            projectGridView.OptionsBehavior.Editable = false;
            projectGridView.OptionsBehavior.ReadOnly = true;
            projectGridView.OptionsView.EnableAppearanceEvenRow = true;
            projectGridView.OptionsView.ShowAutoFilterRow = true;
            projectGridView.OptionsView.ShowGroupPanel = false;
            projectGridView.CustomDrawCell += gridView_CustomDrawCell;
            projectGridView.FocusedRowChanged += gridView_FocusedRowChanged;
            projectGridView.DoubleClick += gridView_DoubleClick;
            // 
            // ProjectListControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(projectGridControl);
            Name = "ProjectListControl";
            Size = new System.Drawing.Size(637, 223);
            Load += ProjectListControl_Load;
            ((ISupportInitialize)projectGridControl).EndInit();
            ((ISupportInitialize)projectGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
