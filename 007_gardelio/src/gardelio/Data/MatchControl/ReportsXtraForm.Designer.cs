using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.FuzzyDups;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.Print;
// Both System.Windows.Forms and gardelio.Print declare a PrintPreviewControl; the form shows the latter.
using PrintPreviewControl = gardelio.Print.PrintPreviewControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;

namespace gardelio.Data.MatchControl
{
	public class ReportsXtraForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraTab.XtraTabControl reportsXtraTabControl;
		private DevExpress.XtraEditors.PanelControl progressPanelControl;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
		private DevExpress.XtraEditors.LabelControl analyzerLabelControl;
		private DevExpress.XtraEditors.SimpleButton cancelButton;

		public bool IsProcessRunning { get; private set; }

		private readonly List<PrintControl> PrintControlsList = new List<PrintControl>();
		private readonly CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();

		public static string AutoSaveFullFileName = string.Empty;
		public ReportsXtraForm()
		{
			InitializeComponent();
		}

		public bool DrawReports(MatchEngine matchEngine, ProjectInfo projectInfo)
		{
			progressPanelControl.Visible = true;
			IsProcessRunning = true;

			AdjustNumberOfTabPagesToDataSources(reportsXtraTabControl, projectInfo, PrintControlsList);
			MatchReport matchReport = ReportCreator.BuildAndSaveSummaryReport(matchEngine, projectInfo, OnAnalyzerProgress, CancellationTokenSource.Token);
			if (matchReport != null)
			{
				this.PrintControlsList[0].PrintingSystem = matchReport.PrintingSystem;
			}
			IsProcessRunning = false;
			progressPanelControl.Visible = false;

			return !CancellationTokenSource.Token.IsCancellationRequested;
		}

		public void PrepareReportForDrawing(MatchReport matchReport, ProjectInfo projectInfo)
		{
			AdjustNumberOfTabPagesToDataSources(reportsXtraTabControl, projectInfo, PrintControlsList);
			if (matchReport != null)
			{
				this.PrintControlsList[0].PrintingSystem = matchReport.PrintingSystem;
			}
		}

		private void AdjustNumberOfTabPagesToDataSources(XtraTabControl reportsXtraTabControl, ProjectInfo project, List<PrintControl> printControlsList)
		{
			int numberOfTabPages = 1;
			if (reportsXtraTabControl.Controls.Count > numberOfTabPages)
			{
				for (int i = reportsXtraTabControl.TabPages.Count - 1; i > 0; i--)
				{
					reportsXtraTabControl.TabPages.RemoveAt(i);
					printControlsList.RemoveAt(i);
				}
			}

			if (reportsXtraTabControl.Controls.Count < numberOfTabPages)
			{
				for (int i = reportsXtraTabControl.TabPages.Count; i < numberOfTabPages; i++)
				{
					DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
					// Match results report tab
					if (i == 0)
					{ 
						page.Text = Globalization.Localizer.ReportsXtraForm.MatchingReportText; 
					}
					else
					{
						DataSourceInfo dataSourceInfo = project[i - 1];
						ReaderConfiguration rc = dataSourceInfo.Reader.GetConfiguration();
						page.Text = dataSourceInfo.Reader.TypeIdentification + ": " + rc.TableName;
					}
					page.Name = "projectXtraTabPage" + i.ToString();
					reportsXtraTabControl.TabPages.Add(page);
					page.Tooltip = "Report Tabs: These tabs show the graphical analysis for your project."; 

					PrintPreviewControl printPreviewControl = new PrintPreviewControl();
					printPreviewControl.Dock = DockStyle.Fill;
					page.Controls.Add(printPreviewControl);
					printControlsList.Add(printPreviewControl.PrintControl);
				}
			}
		}

		private void OnAnalyzerProgress(string description, int progressPercent)
		{
			analyzerLabelControl.Text = description;
			progressBarControl.Position= progressPercent;
			Application.DoEvents();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.CancellationTokenSource.Cancel();
		}

		private void ReportsXtraForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.CancellationTokenSource.Cancel();
			e.Cancel = IsProcessRunning;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsXtraForm));
			this.reportsXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.progressPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
			this.analyzerLabelControl = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.reportsXtraTabControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressPanelControl)).BeginInit();
			this.progressPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// reportsXtraTabControl
			// 
			resources.ApplyResources(this.reportsXtraTabControl, "reportsXtraTabControl");
			this.reportsXtraTabControl.Name = "reportsXtraTabControl";
			// 
			// progressPanelControl
			// 
			this.progressPanelControl.Controls.Add(this.cancelButton);
			this.progressPanelControl.Controls.Add(this.progressBarControl);
			this.progressPanelControl.Controls.Add(this.analyzerLabelControl);
			resources.ApplyResources(this.progressPanelControl, "progressPanelControl");
			this.progressPanelControl.Name = "progressPanelControl";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.ImageOptions.Image")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// progressBarControl
			// 
			resources.ApplyResources(this.progressBarControl, "progressBarControl");
			this.progressBarControl.Name = "progressBarControl";
			// 
			// analyzerLabelControl
			// 
			resources.ApplyResources(this.analyzerLabelControl, "analyzerLabelControl");
			this.analyzerLabelControl.Name = "analyzerLabelControl";
			// 
			// ReportsXtraForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.reportsXtraTabControl);
			this.Controls.Add(this.progressPanelControl);
			this.Name = "ReportsXtraForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportsXtraForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.reportsXtraTabControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressPanelControl)).EndInit();
			this.progressPanelControl.ResumeLayout(false);
			this.progressPanelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
