/*
 * Shows the backups known to BackupManager.Current in a read-only grid, newest first and
 * optionally grouped by project name, and previews the project stored in the focused backup in a
 * property grid. Load, the group-by checkbox and removal all go through BindData, which rebinds a
 * fresh list, reconfigures the columns, restores focus and refreshes the preview. Two items are
 * kept: SelectedItem follows the focused row and drives the preview, while SelectedProjectItem is
 * set only by a click or by a removal and tells UpdateFocusedRow which row to refocus after
 * rebinding. Tooltips are built per cell from the BackupItem under the mouse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelviNex.Api.Backups;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Descriptors.DataSource;
using VelviNex.Project.Helpers;
using gardelio.Data;
using gardelio.Matching;
using gardelio.Properties;
using gardelio.XtraGridHelper;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ResourceStrings = gardelio.Properties.Resources;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;

namespace gardelio.ProjectGUI
{
    // The settings class, not the namespace gardelio.ApplicationSettings that the enclosing namespace would find first.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    public partial class RestoreProjectFromBackupControl : XtraUserControl
    {
        #region Properties

        /// <summary>
        /// Starts as BackupItem.Empty, and the handlers here store Empty instead of null when the
        /// focused row is not a BackupItem.
        /// </summary>
        public BackupItem SelectedItem
        {
            get; set;
        } = BackupItem.Empty;
        /// <summary>
        /// Row to refocus after the next rebind; Empty means no preference, in which case
        /// UpdateFocusedRow uses its fallback handle.
        /// </summary>
        public BackupItem SelectedProjectItem
        {
            get; set;
        } = BackupItem.Empty;

        #endregion

        public RestoreProjectFromBackupControl()
        {
            // Must run first, because InitializeGrid configures the view that InitializeComponent
            // creates.
            InitializeComponent();
            InitializeGrid();
        }
        #region Initialization

        private void InitializeGrid()
        {
            // With editing off, a click only moves focus; the focused row is then marked by the
            // colours below instead of a focused cell.
            BackupListGridView.OptionsBehavior.ReadOnly = true;
            BackupListGridView.OptionsBehavior.Editable = false;

            BackupListGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            BackupListGridView.FocusRectStyle = DrawFocusRectStyle.None;

            BackupListGridView.Appearance.FocusedRow.BackColor = Color.DeepSkyBlue;
            BackupListGridView.Appearance.FocusedRow.ForeColor = Color.LightYellow;
            BackupListGridView.Appearance.FocusedRow.FontStyleDelta = FontStyle.Bold;

            // HideSelectionRow colours apply while the grid does not have input focus, so the
            // chosen backup stays visible in a paler blue.
            BackupListGridView.Appearance.HideSelectionRow.BackColor = Color.LightSkyBlue;
            BackupListGridView.Appearance.HideSelectionRow.ForeColor = Color.White;
            BackupListGridView.Appearance.HideSelectionRow.FontStyleDelta = FontStyle.Bold;
        }

        #endregion

        #region Handling

        private void BindData(bool groupByProject)
        {
            // Takes a new snapshot of the manager's items on every call, sorted by TimeStamp
            // descending, so a removed backup disappears after rebinding.
            var source = new List<BackupItem>(BackupManager.Current.BackupItems.OrderByDescending(i => i.TimeStamp));
            BackupListGridControl.DataSource = source;

            // Grid config
            SetColumnsAsImages();
            HideUnnecessaryColumns();
            SetFormatForDateTimeColumn();
            SetGroupingForProjectColumn(groupByProject);
            BackupListGridView.BestFitColumns();
            SetColumnWidths();

            // Focus is restored before the preview is refreshed, so the preview reflects the row
            // chosen by UpdateFocusedRow.
            UpdateFocusedRow();

            var focusedRowHandle = BackupListGridView.FocusedRowHandle;

            UpdateProjectDetails(focusedRowHandle);
        }
        private void SetGroupingForProjectColumn(bool group)
        {
            var col = BackupListGridView.Columns.FirstOrDefault(c => c.FieldName.Equals("Name"));
            if (col == null) return;

            if (group)
            {
                // Grouping by Name puts each project's backups under one group row;
                // ExpandAllGroups keeps every backup visible instead of leaving collapsed groups.
                col.GroupIndex = 0;
                col.Group();
                BackupListGridView.ExpandAllGroups();
            }
            else
            {
                col.GroupIndex = -1;
                col.UnGroup();
            }
        }
        private void SetFormatForDateTimeColumn()
        {
            var col = BackupListGridView.Columns.FirstOrDefault(c => c.FieldName.Equals("TimeStamp"));
            if (col == null) return;

            // "G" is the standard general date and long time pattern of the current culture.
            col.DisplayFormat.FormatString = "G";
        }
        private void HideUnnecessaryColumns()
        {
            var col = BackupListGridView.Columns.FirstOrDefault(c => c.FieldName.Equals("Id"));
            if (col != null)
            {
                // Id and FileName stay in each BackupItem; FileName is still shown in the Name
                // tooltip and Id builds the preview path.
                col.Visible = false;
            }
            col = BackupListGridView.Columns.FirstOrDefault(c => c.FieldName.Equals("FileName"));
            if (col != null)
            {
                col.Visible = false;
            }
        }
        private void SetColumnsAsImages()
        {
            var col = BackupListGridView.Columns.FirstOrDefault(c => c.FieldName.Equals("RecoverType"));
            if (col != null)
            {
                // Position in this array is the image index given to each item below: None uses
                // apply_16, Unsaved uses alert_yellow, Fatal uses close.
                var images = new Image[]
                {
                    Resources.apply_16,
                    Resources.alert_yellow,
                    Resources.close
                };
                var items = new[]
                {
                    new ImageComboBoxItem($"{RecoverReason.None}", RecoverReason.None,0),
                    new ImageComboBoxItem($"{RecoverReason.Unsaved}", RecoverReason.Unsaved, 1),
                    new ImageComboBoxItem($"{RecoverReason.Fatal}", RecoverReason.Fatal, 2)
                };

                MiscRoutines.SetColumnAsImageList(BackupListGridView, col.VisibleIndex, images, items);

                // Setting VisibleIndex to the column count places the status column after all
                // others.
                col.VisibleIndex = BackupListGridView.Columns.Count;
            }
        }
        private void SetColumnWidths()
        {
            BackupListGridControl.BeginInit();
            BackupListGridView.BeginInit();
            BackupListGridView.BeginInit();

            var columns = BackupListGridView.Columns.OrderBy(c => c.VisibleIndex);
            foreach (var c in columns)
            {
                switch (c.FieldName)
                {
                    case "RecoverType":
                        // Widths are set after BestFitColumns, so these fixed values replace the
                        // best-fit results for the four named columns; other columns keep their
                        // fitted width.
                        c.Width = 3;
                        c.Caption = ResourceStrings.RestoreProjectFromBackupControl_SetColumnWidths_Status;
                        break;
                    case "StageName":
                        c.Width = 30;
                        c.Caption = ResourceStrings.RestoreProjectFromBackupControl_SetColumnWidths_Stage;
                        break;
                    case "TimeStamp":
                        c.Width = 55;
                        c.Caption = ResourceStrings.RestoreProjectFromBackupControl_SetColumnWidths_Last_Modified;
                        break;
                    case "Name":
                        c.Width = 60;
                        c.Caption = ResourceStrings.RestoreProjectFromBackupControl_SetColumnWidths_Project_Name;
                        break;
                }
            }

            BackupListGridView.EndInit();
            BackupListGridView.EndInit();
            BackupListGridControl.EndInit();

            BackupListGridControl.ResumeLayout();
        }

        private void BindProjecPreview(BackupItem backupItem)
        {
            // The backup project file is named from the backup Id, for example Id 42 gives
            // "42.dmeproj" in the backup folder. If it is missing, the method returns and the
            // property grid keeps showing the previous preview.
            var backupProjectPath = Path.Combine(App.Paths.Backup, $"{backupItem.Id}.dmeproj");
            if (!File.Exists(backupProjectPath)) return;

            var spec = new ProjectSpec();
            if (ProjectSpecHelper.LoadProject(spec, backupProjectPath))
            {
                // Result tables are looked up in the data folder named after the project, not in
                // the backup folder.
                var dataSourcePath = Path.Combine(ApplicationSettings.DataPath, backupItem.Name);
                var hasGroupResults = OnDriveTableHelper.Exists(dataSourcePath, spec.DuplicateGroupsBaseName);
                var hasPairResults = OnDriveTableHelper.Exists(dataSourcePath, spec.DuplicatePairsBaseName);
                var hasPreview = OnDriveTableHelper.Exists(dataSourcePath, "final export");

                // If LoadProject returns false, this model is not built and the previous preview
                // stays.
                var previewModel = new ProjectInfoDetails()
                {
                    ProjectName = backupItem.Name,
                    DataSourcesCount = spec.DataSource.DataSources.Count,
                    MatchDefinitionCount = spec.MatchDefinition.Definitions.Definitions.Count,
                    HasGroupResults = hasGroupResults,
                    HasPairResults = hasPairResults,
                    HasPreview = hasPreview,
                    SourceNames = new DataSourceCollection(
                        spec.DataSource.DataSources.Select(s => new SourceInfoDetails()
                        {
                            File = string.IsNullOrWhiteSpace(s.Configuration.FileName) ? s.Configuration.ConfigurationString : s.Configuration.FileName,
                            Name = s.Configuration.TableName,
                            Type = s.Configuration.DataSourceTypeDescription
                        }))
                };

                ProjectPropertiesControl.SelectedObject = previewModel;
                ProjectPropertiesControl.ExpandAllRows();
                // The preview model is only for display, so editing is turned off after it is
                // bound.
                ProjectPropertiesControl.OptionsBehavior.Editable = false;
            }
        }

        #endregion

        #region Events handling

        private void RestoreProjectFromBackupControl_Load(object sender, EventArgs e)
        {
            BindData(GroupByProjectCheckEdit.Checked);
        }
        private void BackupListGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateProjectDetails(e.FocusedRowHandle);
        }
        private void RemoveBackupButton_Click(object sender, EventArgs e)
        {
            // int.MinValue is the handle the grid reports when no row is focused.
            if (BackupListGridView.FocusedRowHandle == int.MinValue) return;

            var backupItem = BackupListGridView.GetFocusedRow() as BackupItem;
            if (backupItem == null)
            {
                return;
            }
            // The backup that BackupManager marks as current cannot be removed; the user gets a
            // warning and nothing changes.
            if (backupItem.Equals(BackupManager.Current.CurrentItem))
            {
                XtraMessageBox.Show(ResourceStrings.UnableToRemoveBackupMsg,
                    ResourceStrings.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            BackupManager.Current.RemoveBackup(backupItem);

            // The neighbour to refocus is chosen while the removed row is still in the grid,
            // because BindData rebuilds the rows from the manager's list.
            SetFocusedRowHandle();

            // The scroll position is saved and restored around BindData so the list does not jump
            // back to the top.
            var topRowIndex = BackupListGridView.TopRowIndex;
            BindData(GroupByProjectCheckEdit.Checked);
            BackupListGridView.TopRowIndex = topRowIndex;
        }
        private void GroupByProjectCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            BindData(GroupByProjectCheckEdit.Checked);
        }

        private void BackupsToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The controller can serve other controls, so only requests from the backup grid are
            // answered; leaving e.Info unset shows no tooltip.
            if (e.SelectedControl != BackupListGridControl) return;

            ToolTipControlInfo info = null;
            var view = BackupListGridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null) return;
            var info1 = view.CalcHitInfo(e.ControlMousePosition);
            // Only data cells get a tooltip; headers, group rows and empty space fall through with
            // info still null.
            if (info1.HitTest == GridHitTest.RowCell)
            {
                if (info1.RowHandle == int.MinValue) return;
                var backupItem = BackupListGridView.GetRow(info1.RowHandle) as BackupItem;
                if (backupItem == null) return;
                var textTip = string.Empty;
                var toolTipIcon = ToolTipIconType.Information;
                switch (info1.Column.FieldName)
                {
                    case "Name":
                        // The colour tags are DevExpress HTML-like markup and render only because
                        // AllowHtmlText is set below.
                        textTip = $"{ResourceStrings.RestoreProjectFromBackupControl_NameTooltip}: <color='blue'>{backupItem.Name}</color>"
                            + Environment.NewLine
                            + $"{ResourceStrings.RestoreProjectFromBackupControl_FileNameTooltip}: <color='green'>{backupItem.FileName}</color>";
                        break;
                    case "RecoverType":
                        switch (backupItem.RecoverType)
                        {
                            case RecoverReason.None:
                                textTip = $"{ResourceStrings.RestoreProjectFromBackupControl_TooltipNone}";
                                break;
                            case RecoverReason.Fatal:
                                textTip = $"{ResourceStrings.RestoreProjectFromBackupControl_TooltipFatal}";
                                toolTipIcon = ToolTipIconType.Error;
                                break;
                            case RecoverReason.Unsaved:
                                textTip = $"{ResourceStrings.RestoreProjectFromBackupControl_TooltipUnsaved}";
                                toolTipIcon = ToolTipIconType.Exclamation;
                                break;
                        }
                        break;
                    case "StageName":
                        textTip = $"{ResourceStrings.RestoreProjectFromBackupControl_TooltipStageName}";
                        break;
                    case "TimeStamp":
                        // D gives the long date; "h:mm:ss tt" gives 12-hour time with AM/PM, for
                        // example 3:07:09 PM.
                        textTip = $"{ResourceStrings.RestoreProjectFromBackupControl_TooltipDate}: <color='blue'>{backupItem.TimeStamp:D}"
                            +    "</color>" + Environment.NewLine
                            +    $"{ResourceStrings.RestoreProjectFromBackupControl_TooltipTime}" + $": <color='green'>{backupItem.TimeStamp:h:mm:ss tt}</color>";
                        break;
                }
                // The object id joins hit test and row handle, for example "RowCell3", so it is
                // the same for every column of that row.
                var oi = info1.HitTest.ToString() + info1.RowHandle.ToString();
                var text = textTip;
                info = new ToolTipControlInfo(oi, text, toolTipIcon);
                info.AllowHtmlText = DefaultBoolean.True;
            }
            if (info != null) e.Info = info;
        }
        private void BackupListGridView_Click(object sender, EventArgs e)
        {
            var rowHandle = BackupListGridView.FocusedRowHandle;

            // A click records the focused row as the row to refocus after later rebinds; focus
            // changes from the keyboard do not update it.
            UpdateSelectedProjectItem(rowHandle);
        }
        #endregion

        #region Focus handling
        private void UpdateProjectDetails(int rowHandle)
        {
            if (BackupListGridControl.DataSource == null) return;
            // The row handle is used only for this check; the item itself is read from the focused
            // row.
            if (!MiscRoutines.IsDataRowHandle(rowHandle)) return;

            // The as-cast plus ?? keeps SelectedItem non-null even when the focused row is a group
            // row.
            SelectedItem =  BackupListGridView.GetFocusedRow() as BackupItem ?? BackupItem.Empty;

            BindProjecPreview(SelectedItem);
        }
        private void UpdateSelectedProjectItem(int rowHandle)
        {
            SelectedProjectItem = BackupListGridView.GetRow(rowHandle) as BackupItem ?? BackupItem.Empty;
        }
        private void UpdateFocusedRow()
        {
            // Fallback focus is int.MinValue, meaning no focused row, unless a layout view info
            // provides a visible card, in which case the card with the lowest row handle is used.
            var lastRowHandle = int.MinValue;
            var info = BackupListGridView.GetViewInfo() as LayoutViewInfo;
            if(info != null)
            {
                var lastVisibleCard = info.VisibleCards.OrderBy(c=>c.RowHandle).FirstOrDefault();
                if (lastVisibleCard != null)
                {
                    lastRowHandle = lastVisibleCard.RowHandle;
                }
            }            

            // With no remembered item, focus goes to the fallback handle and the loop is skipped.
            if (SelectedProjectItem == null || SelectedProjectItem == BackupItem.Empty)
            {
                BackupListGridView.FocusedRowHandle = lastRowHandle;
                return;
            }

            // Walks visible positions, turns each into a row handle, and focuses the first row
            // whose item equals SelectedProjectItem by ==; if none matches, focus is left
            // unchanged.
            for (int i = 0; i < BackupListGridView.RowCount; i++)
            {
                var rowHandle = BackupListGridView.GetVisibleRowHandle(i);
                var item = BackupListGridView.GetRow(rowHandle) as BackupItem;
                if (item != null && item != BackupItem.Empty && item == SelectedProjectItem )
                {
                    BackupListGridView.FocusedRowHandle = rowHandle;
                    return;
                }
            }
        }
        private void SetFocusedRowHandle()
        {
            var rowHandle = BackupListGridView.FocusedRowHandle;

            // Cleared first, so any early return below leaves no row to refocus.
            SelectedProjectItem = BackupItem.Empty;

            if (!MiscRoutines.IsDataRowHandle(rowHandle)) return;
            // Picks the row after the removed one, or the one before it when the removed row is
            // last. Example: handle 4 of 10 rows gives 5; handle 9 of 10 gives 10, then 8; handle
            // 0 of 1 gives 1, then -1, and nothing is remembered.
            int index = rowHandle + 1;

            if (index >= BackupListGridView.RowCount)
                index -= 2;

            if (index < 0) return;

            var item = BackupListGridView.GetRow(index) as BackupItem;

            if(item != null && item != BackupItem.Empty)
            {
                SelectedProjectItem = item;
            }
        }

        #endregion

    }
}
