/*
 * Hosts a results preview and an export settings panel, and keeps both in step with the project
 * and match engine assigned to it. Assigning ProjectInfo passes the project to both children and
 * keeps a clone of its export settings, which the restore button copies back later.
 * SetButtonsEnabledState derives three flags from the engine and project (results present, results
 * in sync with definitions and input data, preview present) and passes them to both children.
 * Activate and RefreshControl call it after refreshing the results. Changing the selected data
 * sources in the settings panel toggles the preview buttons in the result control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using log4net;

using gardelio.EngineGUI.ResultControls.Final_Export;
using gardelio.Matching.Project;

namespace gardelio.Matching.Controls {
    /// <summary>
    /// Export page control
    /// </summary>
    public class FinalExportControl : XtraUserControl, IActivatable {
        private static readonly ILog Log = LogManager.GetLogger(typeof(FinalExportControl));
        private FinalExportSettings _savedExportSettings;
        private ProjectInfo _projectInfo;

        private System.ComponentModel.IContainer components;
        private FinalResultControl finalResultControl;
        private FinalExportSettingsControl finalExportSettingsControl;
        private PanelControl errorPanel;
        private LabelControl errorMessageLabel;
        private SimpleButton restoreSettingsButton;

        /// <summary>
        /// Initializes export control 
        /// </summary>

        public FinalExportControl() {
            InitializeComponent();
            InitEventHandlers();
        }

        public ProjectInfo ProjectInfo {
            get {
                return _projectInfo;
            }
            set {
                _projectInfo = value;
                finalExportSettingsControl.ProjectInfo = value;
                // The settings "restore settings" goes back to: those the project has when it is assigned.
                _savedExportSettings = value?.FinalExportSettings.Clone() as FinalExportSettings;
                finalResultControl.ProjectInfo = value;
            }
        }

        public MatchEngine MatchEngine {
            get {
                return finalResultControl.MatchEngine;
            }
            set {
                finalResultControl.MatchEngine = value;
            }
        }

        private void InitEventHandlers() {
            // Wired once, in the constructor, after InitializeComponent has created both child
            // controls.
            finalExportSettingsControl.OnDataSourceSetChanged += finalResultControl.TogglePreviewAndHideButtons;
        }

        public void Activate() {
            // The result control first checks whether a rematch is needed; the flags are then
            // recomputed from the current results.
            finalResultControl.CheckIfRematchIsRequired();
            SetButtonsEnabledState();
        }

        public void RefreshControl() {
            try {
                finalResultControl.RefreshControl();
            }
            catch (Exception ex) {
                // A failed refresh falls back to an empty page: grids cleared, export table
                // disposed, buttons recomputed. Failures in that fallback are only logged, so no
                // exception leaves this method.
                Log.Warn(ex);
                try {
                    finalResultControl.ClearGrids();
                    MatchEngine?.DisposeFinalExportTable();
                    SetButtonsEnabledState();
                }
                catch (Exception ex1) {
                    Log.Warn(ex1);
                }
            }
        }

        /// <summary>
        /// Event hander for the aliases change event in ProjectInfo 
        /// show up new captions in the formerly populated checkedListBox
        /// </summary>
        internal void RefreshDataSourceNames(object sender, AliasChangedEventArgs e) {
            finalExportSettingsControl.RefreshCheckBoxCaptions(null);
            finalResultControl.RefreshDataSourceNames();
        }

        /// <summary>
        /// calls finalExportSettingsControl.RefreshDataSetCheckEditList 
        /// to refresh DataSet check edits (checkedListBox)
        /// </summary>
        internal void RefreshDataSetCheckEditList() {
            finalExportSettingsControl.RefreshDataSetCheckEditList();
        }

        /// <summary>
        /// Unbinds all data in the grids and clears buttons state
        /// </summary>
        public void UnbindGrids() {
            finalResultControl.ClearGrids();
            SetButtonsEnabledState();
        }

        /// <summary>
        /// Unlike UnbindGrids, this leaves the button and panel states as they were.
        /// </summary>
        public void ClearGrids() {
            finalResultControl.ClearGrids();
        }

        /// <summary>
        /// Changes button state according to data grid results
        /// </summary>
        public void SetButtonsEnabledState() {
            var isResultsClean = CheckIfResultsAreNotEmpty();
            var isPreviewNotEmpty = CheckIfPreviewNotEmpty();
            var isResultsInSync = CheckIfResultsAreInSync();

            // The settings panel is editable only when results exist and are in sync; for example,
            // results present but out of sync give Enabled = false.
            finalExportSettingsControl.Enabled = isResultsClean && isResultsInSync;
            finalResultControl.SetButtonsEnabledState(isResultsClean, isResultsInSync, isPreviewNotEmpty);
            finalResultControl.ShowDataState(isResultsClean, isResultsInSync, isPreviewNotEmpty);
        }

        private  bool CheckIfResultsAreNotEmpty() {
            // True only when engine and project are set and both the final pairs view and the
            // score groups table have at least one column and one record.
            if (MatchEngine != null && ProjectInfo != null 
                && MatchEngine.FinalScoresGroupsTable != null && MatchEngine.FinalPairsView != null 
                && MatchEngine.FinalPairsView.ColumnCount > 0 && MatchEngine.FinalScoresGroupsTable.ColumnCount > 0 
                && MatchEngine.FinalPairsView.RecordCount > 0 && MatchEngine.FinalScoresGroupsTable.RecordCount > 0
               ) {
                return true;
            }
            return false;
        }

        private bool CheckIfPreviewNotEmpty() {
            // A null engine or export table makes the lifted comparison null > 0, which is false.
            return MatchEngine?.FinalExportTable?.RecordCount > 0;
        }
        private bool ResultsInSyncWithMatchDefinitions() {
            // Defaults to true: if either builder is missing, or the engine has no score groups
            // table, the results count as in sync. Otherwise the table must match both the current
            // and the saved-results definitions.
            var isInSync = true;
            if (ProjectInfo.MatchDefinitionBuilder != null && ProjectInfo.SavedResultsMatchDefinitionBuilder != null) {
                if (MatchEngine?.FinalScoresGroupsTable != null) {
                    isInSync = ProjectInfo.MatchDefinitionBuilder.ScenarioSameAsSaved(MatchEngine.FinalScoresGroupsTable, true) && ProjectInfo.SavedResultsMatchDefinitionBuilder.ScenarioSameAsSaved(MatchEngine.FinalScoresGroupsTable, true);
                }
            }
            return isInSync;
        }

        private bool CheckIfResultsAreInSync() {
            // The null check comes first, and && short-circuits, so
            // ResultsInSyncWithMatchDefinitions, which dereferences ProjectInfo, runs only with a
            // project.
            return (ProjectInfo != null && ResultsInSyncWithMatchDefinitions() && ProjectInfo.AreTheInputDataAndMatchResultConsistent);
        }

        internal void FinalExportControl_OnMatch(DateTime startTime, TimeSpan timeSpan) {
            finalResultControl.OnMatch(startTime, timeSpan);
        }

        private void restoreSettingsButton_Click(object sender, EventArgs e) {
            // A fresh clone is assigned each time, so later edits leave the snapshot untouched and
            // the button can restore it again.
            ProjectInfo.FinalExportSettings = _savedExportSettings.Clone() as FinalExportSettings;
            finalExportSettingsControl.Refresh();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(FinalExportControl));
            errorPanel = new PanelControl();
            restoreSettingsButton = new SimpleButton();
            errorMessageLabel = new LabelControl();
            finalResultControl = new FinalResultControl();
            finalExportSettingsControl = new FinalExportSettingsControl();
            ((ISupportInitialize)errorPanel).BeginInit();
            errorPanel.SuspendLayout();
            SuspendLayout();
            // 
            // errorPanel
            // 
            errorPanel.Controls.Add(restoreSettingsButton);
            errorPanel.Controls.Add(errorMessageLabel);
            resources.ApplyResources(errorPanel, "errorPanel");
            errorPanel.Name = "errorPanel";
            // 
            // restoreSettingsButton
            // 
            restoreSettingsButton.ButtonStyle = BorderStyles.HotFlat;
            resources.ApplyResources(restoreSettingsButton, "restoreSettingsButton");
            restoreSettingsButton.Name = "restoreSettingsButton";
            restoreSettingsButton.Click += restoreSettingsButton_Click;
            // 
            // errorMessageLabel
            // 
            errorMessageLabel.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("errorMessageLabel.Appearance.ForeColor");
            errorMessageLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(errorMessageLabel, "errorMessageLabel");
            errorMessageLabel.Name = "errorMessageLabel";
            // 
            // finalResultControl
            // 
            resources.ApplyResources(finalResultControl, "finalResultControl");
            finalResultControl.MatchEngine = null;
            finalResultControl.Name = "finalResultControl";
            // 
            // finalExportSettingsControl
            // 
            resources.ApplyResources(finalExportSettingsControl, "finalExportSettingsControl");
            finalExportSettingsControl.Name = "finalExportSettingsControl";
            finalExportSettingsControl.ProjectInfo = null;
            // 
            // FinalExportControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(finalResultControl);
            Controls.Add(finalExportSettingsControl);
            Controls.Add(errorPanel);
            Name = "FinalExportControl";
            ((ISupportInitialize)errorPanel).EndInit();
            errorPanel.ResumeLayout(false);
            errorPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
