using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using gardelio.Data;
using gardelio.Export;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.XtraComponents;
using gardelio.XtraGridHelper;
using log4net;

namespace gardelio.EngineGUI.ResultControls.Final_Export
{
    /// <summary>
    /// The final table of a match: "Preview" makes it (FinalExport, run by the engine as its
    /// preview task) and shows it, "Hide preview" drops it, "Export" exports it through the export
    /// dialog (a registered copy only).
    /// </summary>
    public class FinalResultControl : XtraUserControl
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(FinalResultControl));

        private MatchEngine _matchEngine;
        private FinalExport _runningPreview;
        private bool _resultsNotEmpty;
        private bool _resultsInSync;
        private int _dataSetCount = -1;

        private PanelControl buttonsPanel;
        private SimpleButton previewSimpleButton;
        private SimpleButton hideSimpleButton;
        private SimpleButton exportSimpleButton;
        private LabelControl stateLabel;
        private GridControl finalGridControl;
        private GridViewFilteredExport finalGridView;

        public FinalResultControl()
        {
            InitializeComponent();
        }

        public ProjectInfo ProjectInfo { get; set; }

        public MatchEngine MatchEngine
        {
            get { return _matchEngine; }
            set
            {
                _matchEngine = value;
                if (finalGridControl != null)
                    RefreshControl();
            }
        }

        /// <summary>The data sets to include changed: Preview needs one at least, and the settings fitting the sources.</summary>
        public void TogglePreviewAndHideButtons(object sender, DataSourceEventArgs e)
        {
            _dataSetCount = e.SettingsInSync ? e.Count : 0;
            previewSimpleButton.Enabled = _resultsNotEmpty && _resultsInSync && _dataSetCount != 0 && _runningPreview == null;
        }

        /// <summary>A final table made from results that no longer fit the data is dropped.</summary>
        public void CheckIfRematchIsRequired()
        {
            if (ProjectInfo != null && MatchEngine?.FinalExportTable != null && !ProjectInfo.AreTheInputDataAndMatchResultConsistent)
            {
                ClearGrids();
                MatchEngine.DisposeFinalExportTable();
            }
        }

        /// <summary>Shows the engine's final table, or nothing when there is none.</summary>
        public void RefreshControl()
        {
            finalGridView.Columns.Clear();
            finalGridControl.DataSource = MatchEngine?.FinalExportTable == null ? null : new VirtualListDynamic(MatchEngine.FinalExportTable);
            MiscRoutines.BestFitColumns(finalGridView, 50);
        }

        public void ClearGrids()
        {
            finalGridView.Columns.Clear();
            finalGridControl.DataSource = null;
        }

        /// <summary>The names of the data sources in the final table are those of the last preview: it is shown again.</summary>
        public void RefreshDataSourceNames()
        {
            finalGridView.RefreshData();
        }

        public void SetButtonsEnabledState(bool resultsNotEmpty, bool resultsInSync, bool previewNotEmpty)
        {
            _resultsNotEmpty = resultsNotEmpty;
            _resultsInSync = resultsInSync;
            previewSimpleButton.Enabled = resultsNotEmpty && resultsInSync && _dataSetCount != 0 && _runningPreview == null;
            hideSimpleButton.Enabled = previewNotEmpty;
            exportSimpleButton.Enabled = previewNotEmpty && resultsInSync && Registration.Registered;
        }

        public void ShowDataState(bool resultsNotEmpty, bool resultsInSync, bool previewNotEmpty)
        {
            if (!resultsNotEmpty)
                stateLabel.Text = "There are no match results yet.";
            else if (!resultsInSync)
                stateLabel.Text = "The match definitions or the data changed since the match: match again.";
            else if (!previewNotEmpty)
                stateLabel.Text = "Click Preview to make the final table.";
            else
                stateLabel.Text = "The final table holds " + MatchEngine.FinalExportTable.RecordCount + " records.";
        }

        /// <summary>A new match: the final table of the earlier results is gone.</summary>
        public void OnMatch(DateTime startTime, TimeSpan timeSpan)
        {
            ClearGrids();
            SetButtonsEnabledState(true, true, false);
            ShowDataState(true, true, false);
        }

        private void previewSimpleButton_Click(object sender, EventArgs e)
        {
            Log.Info("Click: previewSimpleButton.");
            ClearGrids();
            _runningPreview = new FinalExport(ProjectInfo, MatchEngine, ProjectInfo.FinalExportSettings, ProjectInfo.SavedResultsMatchDefinitionBuilder);
            previewSimpleButton.Enabled = false;
            DMController.PreviewCreated += DMController_PreviewCreated;
            DMController.RunPreview(_runningPreview);
        }

        private void DMController_PreviewCreated(object sender, EventArgs e)
        {
            DMController.PreviewCreated -= DMController_PreviewCreated;
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(new Action(PreviewCreated));
            else
                PreviewCreated();
        }

        private void PreviewCreated()
        {
            _runningPreview?.Dispose();
            _runningPreview = null;
            RefreshControl();
            var previewNotEmpty = MatchEngine?.FinalExportTable?.RecordCount > 0;
            SetButtonsEnabledState(_resultsNotEmpty, _resultsInSync, previewNotEmpty);
            ShowDataState(_resultsNotEmpty, _resultsInSync, previewNotEmpty);
        }

        private void hideSimpleButton_Click(object sender, EventArgs e)
        {
            ClearGrids();
            MatchEngine?.DisposeFinalExportTable();
            SetButtonsEnabledState(_resultsNotEmpty, _resultsInSync, false);
            ShowDataState(_resultsNotEmpty, _resultsInSync, false);
        }

        private void exportSimpleButton_Click(object sender, EventArgs e)
        {
            Log.Info("Click: exportSimpleButton.");
            ExportFormHelper.Export(MatchEngine.FinalExportTable, finalGridView, new[] { SourceDb.VelviNexProject });
        }

        private void InitializeComponent()
        {
            buttonsPanel = new PanelControl();
            previewSimpleButton = new SimpleButton();
            hideSimpleButton = new SimpleButton();
            exportSimpleButton = new SimpleButton();
            stateLabel = new LabelControl();
            finalGridControl = new GridControl();
            finalGridView = new GridViewFilteredExport();
            buttonsPanel.SuspendLayout();
            SuspendLayout();
            //
            // buttonsPanel
            //
            buttonsPanel.Controls.Add(stateLabel);
            buttonsPanel.Controls.Add(exportSimpleButton);
            buttonsPanel.Controls.Add(hideSimpleButton);
            buttonsPanel.Controls.Add(previewSimpleButton);
            buttonsPanel.Dock = DockStyle.Top;
            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Size = new System.Drawing.Size(600, 40);
            //
            // previewSimpleButton
            //
            previewSimpleButton.Location = new System.Drawing.Point(8, 8);
            previewSimpleButton.Name = "previewSimpleButton";
            previewSimpleButton.Size = new System.Drawing.Size(90, 24);
            previewSimpleButton.Text = "Preview";
            previewSimpleButton.Enabled = false;
            previewSimpleButton.Click += previewSimpleButton_Click;
            //
            // hideSimpleButton
            //
            hideSimpleButton.Location = new System.Drawing.Point(104, 8);
            hideSimpleButton.Name = "hideSimpleButton";
            hideSimpleButton.Size = new System.Drawing.Size(90, 24);
            hideSimpleButton.Text = "Hide preview";
            hideSimpleButton.Enabled = false;
            hideSimpleButton.Click += hideSimpleButton_Click;
            //
            // exportSimpleButton
            //
            exportSimpleButton.Location = new System.Drawing.Point(200, 8);
            exportSimpleButton.Name = "exportSimpleButton";
            exportSimpleButton.Size = new System.Drawing.Size(90, 24);
            exportSimpleButton.Text = "Export";
            exportSimpleButton.Enabled = false;
            exportSimpleButton.Click += exportSimpleButton_Click;
            //
            // stateLabel
            //
            stateLabel.AutoSize = true;
            stateLabel.Location = new System.Drawing.Point(300, 13);
            stateLabel.Name = "stateLabel";
            stateLabel.Text = "There are no match results yet.";
            //
            // finalGridControl
            //
            finalGridControl.Dock = DockStyle.Fill;
            finalGridControl.MainView = finalGridView;
            finalGridControl.Name = "finalGridControl";
            //
            // finalGridView
            //
            finalGridView.Name = "finalGridView";
            finalGridView.OptionsBehavior.Editable = false;
            finalGridView.OptionsView.ShowGroupPanel = false;
            //
            // FinalResultControl
            //
            Controls.Add(finalGridControl);
            Controls.Add(buttonsPanel);
            Name = "FinalResultControl";
            Size = new System.Drawing.Size(600, 400);
            buttonsPanel.ResumeLayout(false);
            buttonsPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
