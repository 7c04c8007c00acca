using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data.MatchControl;
using gardelio.FuzzyDups;
using gardelio.Matching.Project;

namespace gardelio.Engine.ResultControls.Reports
{
    /// <summary>
    /// The report history of a project: a row for each saved summary report with its figures; the
    /// selected report opens in the report window or is deleted with its file.
    /// </summary>
    public class ReportsListForm : XtraForm
    {
        private const string ReportPathColumnName = "Report Path";

        private readonly ProjectInfo _projectInfo;
        private GridControl reportsGridControl;
        private GridView reportsGridView;
        private PanelControl buttonsPanelControl;
        private SimpleButton openSimpleButton;
        private SimpleButton deleteSimpleButton;
        private SimpleButton closeSimpleButton;

        public ReportsListForm(ProjectInfo projectInfo)
        {
            _projectInfo = projectInfo;
            InitializeComponent();
        }

        /// <summary>Shows the history rows (ReportsListHelper's table).</summary>
        public void Populate(DataTable reports)
        {
            reportsGridControl.DataSource = reports;
            reportsGridView.BestFitColumns();
        }

        private string SelectedReportPath => reportsGridView.GetFocusedRowCellValue(ReportPathColumnName) as string;

        /// <summary>Opens the saved report document in the report window.</summary>
        private void openSimpleButton_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(SelectedReportPath))
            {
                return;
            }
            var matchReport = new MatchReport();
            try
            {
                matchReport.PrintingSystem.LoadDocument(SelectedReportPath);
            }
            catch (Exception exception)
            {
                matchReport.Dispose();
                XtraMessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (matchReport)
            using (var reportsXtraForm = new ReportsXtraForm())
            {
                reportsXtraForm.PrepareReportForDrawing(matchReport, _projectInfo);
                reportsXtraForm.ShowDialog(this);
            }
        }

        /// <summary>Deletes the saved report and its history row, then shows the history again.</summary>
        private void deleteSimpleButton_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(SelectedReportPath))
            {
                return;
            }
            var reportsListHelper = new ReportsListHelper();
            reportsListHelper.DeleteReport(_projectInfo.ProjectName, SelectedReportPath);
            Populate(reportsListHelper.GetReports(_projectInfo.ProjectName));
        }

        private void InitializeComponent()
        {
            reportsGridControl = new GridControl();
            reportsGridView = new GridView();
            buttonsPanelControl = new PanelControl();
            openSimpleButton = new SimpleButton();
            deleteSimpleButton = new SimpleButton();
            closeSimpleButton = new SimpleButton();
            SuspendLayout();
            reportsGridControl.Dock = DockStyle.Fill;
            reportsGridControl.MainView = reportsGridView;
            reportsGridControl.Name = "reportsGridControl";
            reportsGridView.Name = "reportsGridView";
            reportsGridView.OptionsBehavior.Editable = false;
            buttonsPanelControl.Dock = DockStyle.Bottom;
            buttonsPanelControl.Height = 40;
            buttonsPanelControl.Name = "buttonsPanelControl";
            buttonsPanelControl.Controls.AddRange(new Control[] { openSimpleButton, deleteSimpleButton, closeSimpleButton });
            openSimpleButton.Name = "openSimpleButton";
            openSimpleButton.Text = "Open";
            openSimpleButton.SetBounds(8, 8, 90, 25);
            openSimpleButton.Click += openSimpleButton_Click;
            deleteSimpleButton.Name = "deleteSimpleButton";
            deleteSimpleButton.Text = "Delete";
            deleteSimpleButton.SetBounds(106, 8, 90, 25);
            deleteSimpleButton.Click += deleteSimpleButton_Click;
            closeSimpleButton.Name = "closeSimpleButton";
            closeSimpleButton.Text = "Close";
            closeSimpleButton.SetBounds(204, 8, 90, 25);
            closeSimpleButton.DialogResult = DialogResult.Cancel;
            CancelButton = closeSimpleButton;
            ClientSize = new System.Drawing.Size(800, 400);
            Controls.Add(reportsGridControl);
            Controls.Add(buttonsPanelControl);
            Name = "ReportsListForm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
