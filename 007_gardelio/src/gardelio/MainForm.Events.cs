/*
 * Handles the main window's project lifecycle and UI events: saving, Save As and Rename through a
 * copy or move of the project file and data folder, closing and reopening projects, running a
 * match, and deciding whether the window may close. Long file operations are bracketed by
 * DataEvents.BeforeProgress and AfterProgress and can be stopped through DataEvents.TokenSource.
 * The current ProjectInfo is shared state: the close and copy paths dispose and replace it, and
 * most handlers read it without a null check. Tab changes drive save prompts, the navigation
 * buttons and recursive activation of page controls. Engine state changes open a progress dialog,
 * task notifications are relayed to listeners on the UI thread, and exception monitor events
 * update a status button and mark the backup as fatal.
 */
#region Using Directives
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Frames;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.TextEditController;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.ItemContent;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using VelviNex.Api.Backups;
using VelviNex.Common.UI.Contracts;
using VelviNex.Core;
using VelviNex.Core.Helpers;
using VelviNex.Frames.ProgressFrame;
using gardelio.AutoUpdate;
using gardelio.Data;
using gardelio.Debug;
using gardelio.Dialogs;
using gardelio.Forms;
using VelviNex.Engine;
using VelviNex.Engine.EventArguments;
using VelviNex.Engine.Tasks;
using gardelio.Globalization;
using gardelio.IO;
using gardelio.Licensing;
using VelviNex.Matching;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.ProjectGUI;
using VelviNex.Transformation;
using gardelio.Utils;
using VelviNex.Common.UI.Controls;

#endregion //Using Directives

namespace gardelio
{
	internal partial class MainForm : RibbonForm
	{
		#region Project functions

		/// <summary>
		/// Writes the current project inside a progress bracket, then refocuses it in the project
		/// list, notifies the scheduler when its tab is showing, and marks the backup as saved; an
		/// unnamed or missing project makes this a no-op.
		/// </summary>
		private void SaveProject()
		{
			if (string.IsNullOrWhiteSpace(ProjectInfo?.ProjectName))
				return;

			// A project loaded from a backup would replace the file on disk, so the user must
			// confirm; the flag is cleared only on Yes, so later saves stop asking, while No keeps
			// it set and aborts.
			if (ProjectInfo.RestoredFromBackup)
			{
				if (XtraMessageBox.Show("The project was restored from a backup. Would you like to overwrite existing project with the restored one?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;
				ProjectInfo.RestoredFromBackup = false;
			}

			try
			{
				// BeforeProgress and AfterProgress must be paired; the finally runs AfterProgress
				// even when Save throws or the cancellation return is taken.
				DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Saving, 1);
				DataEvents.OnProgress?.Invoke(0, "Saving project...", "", "", 0);

				DataEventsGui.OnMinSpaceReached(App.Paths.Projects);

				// The token is read after the free-space check, so a cancellation raised by then
				// skips writing; returning from inside the try also skips the focus, scheduler and
				// backup steps below.
				if (DataEvents.TokenSource.IsCancellationRequested)
				{
					Log.Warn("Project saving canceled.");
					return;
				}

				ProjectInfo.Save(ProjectInfo.FullProjectFileName);
			}
			finally
			{
				DataEvents.AfterProgress.Invoke();
			}

			projectListControl.SetFocusOnSavedProject(ProjectInfo.ProjectName);

			if (mainXtraTabControl.SelectedTabPage == schedulerXtraTabPage)
				schedulerControl.OnProjectSaved(ProjectInfo.FullProjectFileName);

			BackupManager.Current.UpdateBackupAsSaved(ProjectInfo);
		}

		private void SaveProjectAs()
		{
			CopyProject(false);
		}

		private void RenameProject()
		{
			CopyProject(true);
		}

		/// <summary>
		/// Copies (Save As) or moves (Rename, removeSource true) the project file and its data
		/// folder, then saves under the new name, closes, reopens from the new file and restores
		/// the selected tab. The data folder is DataPath plus the file name without extension:
		/// choosing "D:\Work\Clients.dmeproj" gives DataPath\Clients.
		/// </summary>
		private void CopyProject(bool removeSource)
		{
			if ((ProjectInfo == null) || string.IsNullOrEmpty(ProjectInfo?.ProjectName))
				return;

			string newProjectFileName;
			using (var saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = "Schema files | *.dmeproj";
				saveFileDialog.DefaultExt = ".dmeproj";
				saveFileDialog.FileName = ProjectInfo.ProjectName;
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.CheckFileExists = false;
				saveFileDialog.AddExtension = true;
				saveFileDialog.InitialDirectory = App.Paths.Projects;
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
					return;
				newProjectFileName = saveFileDialog.FileName;
			}

			if (!IsCorrectFileName(newProjectFileName))
				return;

			Log.Info("Copying project file...");

			// Duplicate project
			string newDataPath = Path.Combine(Matching.ApplicationSettings.DataPath, Path.GetFileNameWithoutExtension(newProjectFileName));
			string oldProjectFileName = ProjectInfo.FullProjectFileName;
			string oldDataPath = Path.Combine(Matching.ApplicationSettings.DataPath, Path.GetFileNameWithoutExtension(oldProjectFileName));

			string newProjectName = Path.GetFileNameWithoutExtension(newProjectFileName);
			string oldProjectName = Path.GetFileNameWithoutExtension(oldProjectFileName);

			// Picking the current file again, compared case-insensitively, is treated as a plain
			// save with no copy and no reopen.
			if (!string.IsNullOrEmpty(newProjectFileName) && newProjectFileName.Equals(ProjectInfo.FullProjectFileName,
				StringComparison.OrdinalIgnoreCase))
			{
				SaveProject();
				return;
			}

			Log.Info($"Old project name: \"{oldProjectName}\".");
			Log.Info($"New project name: \"{newProjectName}\".");

			// The in-memory name and file are switched before the copy and put back below if it is
			// canceled.
			ProjectInfo.FullProjectFileName = newProjectFileName;
			ProjectInfo.ProjectName = newProjectName;

			dataProfileControl.Clear();

			// Only OperationCanceledException is caught; any other failure propagates once the
			// finally has ended the progress.
			var progressWasCanceled = false;
			try
			{
				DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Copying, 1);
				ProjectInfo.MoveOrCopyTo(oldDataPath, newDataPath, removeSource, DataEvents.OnProgress, DataEventsGui.OnMinSpaceReached);
			}
			catch (OperationCanceledException ex)
			{
				progressWasCanceled = true;
				Log.Info(ex);
			}
			finally
			{
				DataEvents.AfterProgress?.Invoke();
			}

			// On cancellation the old identity is restored, the project is closed and the partly
			// written new data folder is deleted; the old project's files are left as they were.
			if (progressWasCanceled)
			{
				ProjectInfo.FullProjectFileName = oldProjectFileName;
				ProjectInfo.ProjectName = oldProjectName;
				CloseCurrentProject();
				CleanupProjectFolder(newDataPath);
				return;
			}

			ProjectInfo.Save(newProjectFileName, disableSourcesMonitoring: true);

			// For a rename, the old project's files are removed only while its project file still
			// exists, and the scheduler is told about the new file name.
			if (removeSource)                   // RENAME
			{
				ProjectInfo.ProjectName = Path.GetFileNameWithoutExtension(newProjectFileName);

				if (File.Exists(oldProjectFileName))
					DeleteAllFilesFromProjectFolder(oldProjectFileName);

				schedulerControl.ProjectRenamedNotify(oldProjectFileName, newProjectFileName);
			}

			// Captured before closing because CloseCurrentProject switches to the start page; it
			// is reapplied only if the new file opens.
			var selectedTabPageIndex = mainXtraTabControl.SelectedTabPageIndex;
			CloseCurrentProject();

			if (OpenProject(newProjectFileName))
			{
				projectListControl.SetFocusOnSavedProject(ProjectInfo.ProjectName);
				DisplayProductNameOnTop();

				dataSourcesControl.DoOnProjectClonedMoved(oldProjectName, newProjectName, removeSource);

				mainXtraTabControl.SelectedTabPageIndex = selectedTabPageIndex;
				Application.DoEvents();

				Log.Info("Project copied.");
			}
		}

		/// <summary>
		/// Deletion failures are logged as warnings and swallowed, so cleaning up after a canceled
		/// copy raises no error.
		/// </summary>
		private void CleanupProjectFolder(string path)
		{
			try
			{
				Directory.Delete(path, true);
			}
			catch (Exception ex)
			{
				Log.Warn(ex);
			}
		}

		/// <summary>
		/// Tears down match results, the match engine and the current ProjectInfo, then empties and
		/// deletes the project's data folder. ProjectInfo is null afterwards, so a project must be
		/// created or opened before it is used again.
		/// </summary>
		private void RemoveTemporaryFilesAndDirectories()
		{
			ClearAllMatchingResults();

			if (_matchEngine != null)
			{
				_matchEngine.Dispose();
				_matchEngine = null;
			}

			var dataPath = ProjectInfo.DataPath;
			if (ProjectInfo != null)
			{
				ProjectInfo.Dispose();
				ProjectInfo = null;
			}
			IOHelper.RemoveAllFiles(dataPath);
			var dirInfo = new DirectoryInfo(dataPath);
			dirInfo.Delete(true);
		}

		public void SubscribeToEvents()
		{
			schedulerControl.SubscribeToEvents();
			// Each call adds another anonymous handler that reloads the project list when the
			// projects path changes.
			App.Paths.ProjectPathChanged += (o, ea) => projectListControl?.Reload();
		}

		#endregion //Project functions

		#region Events
		private void contactUsLlabelControl_Click(object sender, EventArgs e)
		{
		}

		private void aboutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			LogHelper.Click(Log, "aboutBarButtonItem");
			var aboutForm = new AboutForm();
			aboutForm.ShowDialog();
		}

		private void onPairsCountChanged(int count)
		{
			// The pair count affects which tabs may be entered, so their enabled state is
			// recomputed on each change.
			SetTabsEnabledState();
		}

		/// <summary>
		/// Records a backup, offers to save, refuses to run without data sources, then awaits the
		/// match; the project is saved again afterwards only if it was saved at that point. As
		/// async void, exceptions other than UnauthorizedAccessException reach no caller.
		/// </summary>
		private async void DoMatch()
		{
			BackupManager.Current.SaveBackup(ProjectInfo, "Match");

			// Set before the prompt so the Cancel return still has a value, and read again after
			// it so a save made through the prompt counts.
			var projectWasSavedBeforeMatch = ProjectInfo.IsSaved;
			try
			{
				if (!ProjectInfo.IsSaved)
				{
					// No continues without saving; Cancel leaves, and the finally still re-enables
					// the matching button.
					DialogResult result = SaveProjectWasConfirmed();
					if (result == DialogResult.Yes)
						SaveProject();
					else if (result == DialogResult.Cancel)
						return;
				}

				Application.DoEvents();

				if (ProjectInfo.DataSourceCount == 0)
				{
					XtraMessageBox.Show(Localizer.PopUps.NoDataSourcesToMatch.Text, Localizer.PopUps.NoDataSourcesToMatch.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				projectWasSavedBeforeMatch = ProjectInfo.IsSaved;

				// Previous results and the survivorship state built on them are cleared before the
				// new run.
				matchingResultsControl.ClearAllResultControls();
				survivorshipControl.ResultsOverwritter = null;
				survivorshipControl.MasterRecordDeterminant = null;

				var successfullyFinished = false;
				try
				{
					successfullyFinished = await matchDefinitionBuilderControl.DoMatch();
				}
				catch (UnauthorizedAccessException uaex)
				{
					XtraMessageBox.Show(uaex.Message, Localizer.PopUps.AccessDenied.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// After a failed or denied run, every control holding the engine or its result
				// grids is unbound, so none shows stale results.
				if (!successfullyFinished)
				{
					matchingResultsControl.MatchEngine = null;
					survivorshipControl.ResultsOverwritter = null;
					survivorshipControl.MasterRecordDeterminant = null;
					survivorshipControl.UnbindGridDataSources();
					finalExportControl.UnbindGrids();
					finalExportControl.MatchEngine = null;
				}
			}
			finally
			{
				matchDefinitionBuilderControl?.EnableMatchingButton();
			}

			finalExportControl.RefreshControl();

			// Keeps a saved project's file in step with the new results; an unsaved project stays
			// unsaved.
			if (projectWasSavedBeforeMatch)
				SaveProject();

			Application.DoEvents();
		}

		/// <summary>
		/// Decides whether the window may close; setting e.Cancel keeps it open. A Windows shutdown
		/// skips every prompt.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.WindowsShutDown)
				return;

			// A project whose file name is set but whose file is missing on disk is backed up
			// before anything else.
			if (!string.IsNullOrEmpty(ProjectInfo?.FullProjectFileName) && !File.Exists(ProjectInfo.FullProjectFileName))
				BackupManager.Current.SaveBackup(ProjectInfo, "Close Project");

			bool projectIsRestored = false;
			string fullProjectFileName = null;
			if (ProjectInfo != null)
			{
				projectIsRestored = ProjectInfo.RestoredFromBackup;
				fullProjectFileName = ProjectInfo.FullProjectFileName;
			}

			// DME Download Manager
			if (_dmeDownloadManager?.ClosingFromDmeDownloadManager ?? false)
			{
				// A close started by the download manager shows no prompts: the project and
				// scheduler are disposed and a restored project goes to RestoreFromBackup.
				ProjectInfo.Dispose();
				schedulerControl.Dispose();
				dataProfileControl.Clear();

				if (projectIsRestored)
					ProjectInfo.RestoreFromBackup(fullProjectFileName);
				return;
			}

			// Close form if the application is busy
			// Supposed to be much more difficult to come in such state - as there are locks everywhere
			// If locks fail to provide a proper answer - ask user.
			if (DataEvents.IsRunning)
			{
				if (XtraMessageBox.Show(@"This action cannot be completed because the program is busy, do you want to close VelviNex Enterprise?",
					@"Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Yes requests cancellation of the running work and pumps messages once so it
					// can react before closing continues.
					DataEvents.TokenSource.Cancel();
					Application.DoEvents();
					Thread.Sleep(0);
				}
				else
				{
					e.Cancel = true;
					dataProfileControl.Clear();
					return;
				}
			}

			// For an unsaved named project, Yes saves and disposes, No closes without saving or
			// disposing here, and Cancel keeps the form open. A saved or unnamed project gets a
			// plain close confirmation instead.
			if (!ProjectInfo.IsSaved && !string.IsNullOrEmpty(ProjectInfo.ProjectName))
			{
				DialogResult result = SaveProjectWasConfirmed();
				if (result == DialogResult.Yes)
				{
					SaveProject();
					// The save's posted progress wrap-up runs here, while the window is open: run
					// after it has closed, its DoEvents would take the program's quit message.
					Application.DoEvents();
					ProjectInfo.Dispose();
					schedulerControl.Dispose();
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
			else
			{
				if (XtraMessageBox.Show(Localizer.PopUps.CloseApplication.Text,
					Localizer.PopUps.CloseApplication.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.No)
				{
					e.Cancel = true;
				}
				else
				{
					ProjectInfo.Dispose();
					schedulerControl.Dispose();
				}
			}

			// Reached on every path that gets here, including a canceled close.
			dataProfileControl.Clear();
		}

		/// <summary>
		/// Releases the current project and leaves a fresh empty ProjectInfo in its place, returns
		/// the UI to the start page with tab states recomputed, and detaches the backup manager
		/// from the project.
		/// </summary>
		private void CloseCurrentProject()
		{
			string projectName = null;
			string fullProjectFileName = null;
			var projectIsRestored = false;
			if (ProjectInfo != null)
			{
				projectName = ProjectInfo.ProjectName;
				fullProjectFileName = ProjectInfo.FullProjectFileName ;
				projectIsRestored = ProjectInfo.RestoredFromBackup;

				Log.Info($"Closing project \"{projectName}\"...");

				transformationControl.Clear();

				// Handlers are detached before disposal so the closed instance cannot call back
				// into the form.
				ProjectInfo.ProjectSaving -= ProjectInfo_ProjectSaving;
				ProjectInfo.ProjectSaved -= ProjectInfo_ProjectSaved;
			}
			ProjectInfo?.Dispose();
			CloseProject();
			if (projectIsRestored)
				ProjectInfo.RestoreFromBackup(fullProjectFileName);

			ProjectInfo = new ProjectInfo();
			// The closed project's patterns go with it; the next project starts with the predefined ones (EditPattern).
			global::PatternBuilder.Storage.MsSqlStorage.DataContext.ProjectSpecificRegexpStorage = null;

			DisplayProductNameOnTop();
			mainXtraTabControl.SelectedTabPage = startXtraTabPage;
			SetTabsEnabledState();
			projectListControl.CloseProject();

			BackupManager.Current.UnassignProject();

			GC.Collect();

			Log.Info($"Project \"{projectName}\" closed.");
		}

		private void _dmeDownloadManager_ShowMessageBoxOnMainForm(object sender, MainFormMessageEventArgs e)
		{
			// The box is owned by this form, and the user's choice goes back to the download
			// manager through e.Result.
			e.Result = XtraMessageBox.Show(this, e.Text, e.Caption, e.Buttons, e.Icon);
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Each shortcut needs Ctrl, Alt and Shift held with the function key; F10 and F11 both
			// open the memory explorer.
			if (e.KeyCode == Keys.F10 && e.Alt && e.Shift && e.Control)
			{
				// shows the box backing the storage
				// using a key up here sets off the scenario management
				// so we are far safer handling the event in the main form.
				MemoryExplorerForm.ShowMemoryInfo();
			}
			else if (e.KeyCode == Keys.F11 && e.Alt && e.Shift && e.Control)
			{
				// shows the box backing the memory profiler
				// using a key up here sets off the scenario management
				// so we are far safer handling the event in the main form.
				MemoryExplorerForm.ShowMemoryInfo();
			}
			else if (e.KeyCode == Keys.F12 && e.Alt && e.Shift && e.Control)
			{
				// shows the scenario tab page
				mainXtraTabControl.SelectedTabPage = scenarioXtraTabPage;
			}
		}

		private void helpBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			LogHelper.Click(Log, "helpBarButtonItem");

			// Only the file-name part of HelpNamespace is passed, dropping any directory in it.
			var helpPath = Path.GetFileName(this.helpProvider.HelpNamespace);
			Help.ShowHelp(this, helpPath, HelpNavigator.TableOfContents);
		}

		/// <summary>
		/// Runs before the switch and does nothing while IsBusy is set. Leaving data import,
		/// survivorship or address verification offers to save an unsaved named project; only Yes
		/// acts, and no answer stops the switch. The controls of the page being left are then
		/// deactivated.
		/// </summary>
		private void mainXtraTabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			if (IsBusy) return;

			if ((e.PrevPage == dataImportXtraTabPage)
				|| (e.PrevPage == survivorXtraTabPage)
				|| (e.PrevPage == addressVerificationXtraTabPage)
				)
			{
				if (!ProjectInfo.IsSaved && !string.IsNullOrEmpty(ProjectInfo.ProjectName))
				{
					DialogResult result = SaveProjectWasConfirmed();
					if (result == DialogResult.Yes)
						SaveProject();
				}
			}

			DeactivateControls(e.PrevPage.Controls);
		}

		/// <summary>
		/// With six pages and index 2, back is 1 and next is 3: the bar is visible, Next is enabled
		/// if page 3 is (3 &lt; 5), Back if page 1 is (1 &gt; 0), and Next shows (2 != 4). At index
		/// 0 the bar is hidden; at index 4 Next is disabled and hidden.
		/// </summary>
		private void SetNextBackButtonsEnabledState()
		{
			int backIndex = mainXtraTabControl.SelectedTabPageIndex - 1;
			int nextIndex = mainXtraTabControl.SelectedTabPageIndex + 1;

			//if next tab is last page, it should be disabled
			nextBackCancelControl.IsVisible = backIndex >= 0 && nextIndex < mainXtraTabControl.TabPages.Count;
			nextBackCancelControl.NextEnabled = nextIndex < mainXtraTabControl.TabPages.Count - 1 && mainXtraTabControl.TabPages[nextIndex].PageEnabled;
			// Requires a previous index above 0, so at index 1 Back is disabled while the bar is
			// visible.
			nextBackCancelControl.BackEnabled = backIndex > 0 && mainXtraTabControl.TabPages[backIndex].PageEnabled;

			//If previous page is last page, next button should be hidden
			nextBackCancelControl.NextVisible = mainXtraTabControl.SelectedTabPageIndex != mainXtraTabControl.TabPages.Count - 2;
		}

		private void mainXtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (IsBusy) return;

			// Runs after the switch: the start page triggers an update check, then buttons,
			// caption and menu highlight are refreshed before the new page's controls are
			// activated.
			if (e.Page == startXtraTabPage)
				CheckForDmeUpdates();

			SetNextBackButtonsEnabledState();

			LogHelper.UiEvent(Log, "Tab page changed", $"previous - \"{e.PrevPage.Text}\", new - \"{e.Page.Text}\"");

			int prevTabIndex = e.Page.TabControl.TabPages.IndexOf(e.PrevPage);
			int newTabIndex = e.Page.TabControl.TabPages.IndexOf(e.Page);

			SetCaption(newTabIndex);
			HighlightAndExpandMenuItem(prevTabIndex, newTabIndex);
			ActivateControls(e.Page.Controls);
		}

		private void HighlightAndExpandMenuItem(int prevTabIndex, int newTabIndex)
		{			
			// Only the minimized accordion is restyled. Elements are offset by one from tab
			// indices, so moving from tab 1 to tab 3 sets Elements[2] regular and Elements[4]
			// bold.
			if (menuAccordionControl.OptionsMinimizing.State == AccordionControlState.Minimized)
			{
				var fontNorm = menuAccordionControl.Appearance.Group.Normal.Font;
				menuAccordionControl.Elements[prevTabIndex + 1].Appearance.Normal.Font = new Font(fontNorm, FontStyle.Regular);
				var fontHover = menuAccordionControl.Appearance.Group.Hovered.Font;
				menuAccordionControl.Elements[newTabIndex + 1].Appearance.Normal.Font = new Font(fontHover, FontStyle.Bold);
			}				
		}

		private void SetCaption(int tabIndex)
		{			
			// Captions are offset by one too: tab index 0 shows _tabCaptions[1].
			tabCaptionLabelControl.Text = _tabCaptions[tabIndex + 1];
		}

		/// <summary>
		/// Depth-first walk that activates each IActivatable control before its children; a null
		/// collection ends the recursion.
		/// </summary>
		private void ActivateControls(Control.ControlCollection controls)
		{
			if (controls != null)
			{
				foreach (Control control in controls)
				{
					(control as IActivatable)?.Activate();

					ActivateControls(control.Controls);
				}
			}
		}

		/// <summary>
		/// Mirror of ActivateControls for IDeactivatable, in the same parent-before-children order.
		/// </summary>
		private void DeactivateControls(Control.ControlCollection controls)
		{
			if (controls != null)
			{
				foreach (Control control in controls)
				{
					(control as IDeactivatable)?.Deactivate();

					DeactivateControls(control.Controls);
				}
			}
		}

		private void InitializeViews()
		{
			InitializeViews(base.Controls, null);
			// Each call adds another Idle handler, so this runs once, from MainForm_Load.
			Application.Idle += Application_Idle;
		}

		/// <summary>
		/// Engine events are subscribed last, after DMController.Create has run.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			InitializeViews();

			DMController.Create();

			// State is cleared before subscribing, so the indicator set below starts clean.
			ExceptionsMonitor.Current.ClearState();
			ExceptionsMonitor.Current.MonitorStateChanged += Current_MonitorStateChanged;
			ExceptionsMonitor.Current.ExceptionAdded += Current_ExceptionAdded;

			SetExceptionIndicatorState();

			if (!Matching.ApplicationSettings.AreValid)
				ShowSettingsForm();

			// Checked only when licensed and folders were not already reported missing: missing
			// paths open settings, found ones clear the flag, and unless blocked the expiration
			// alert follows.
			if (Registration.IsAddressVerification && !Registration.IsAvFoldersNotFound)
			{
				if (!Registration.IsAvBlocked)
				{
					if (!AccuZipPathsArePresent())
						ShowSettingsForm();
					else
						Registration.IsAvFoldersNotFound = false;

					CheckAvExpirationDateAndShowAlertIfExpired();
				}
				else
				{
					XtraMessageBox.Show(Properties.Resources.ErrorUnableToInitializeAddressVerificationModule,
					Properties.Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// Later checks overwrite the text, so blocked wins over missing folders, which wins
			// over expired.
			if (!Registration.UseAdressVerification)
			{
				if (Registration.IsAvExpired)
					avPromotionRichEdit.Text = "Your Address Verification module has expired. Please download and install the latest one in order to proceed using the feature.";

				if (Registration.IsAvFoldersNotFound)
					avPromotionRichEdit.Text = "Folders with address databases are not found.";

				if (Registration.IsAvBlocked)
					avPromotionRichEdit.Text = Properties.Resources.ErrorUnableToInitializeAddressVerificationModule;

				avPromotionRichEdit.Visible = true;
			}

			addressVerificationSettingsControl.Enabled = Registration.UseAdressVerification;

			projectListControl.FocusGrid();

			CheckForDmeUpdates();

			DMController.Engine.EngineStateChanged += EngineEngineStateChanged;
			DMController.Engine.CurrentTaskStateChanged += CurrentTaskStateChanged;
		}

		/// <summary>
		/// Returns true only when the backup manager reports an incorrect shutdown and the restore
		/// dialog was shown; it does not say whether a backup was restored.
		/// </summary>
		private bool CheckIfRestoreFromBackupIsNeeded(string fullProjectFileName)
		{
			var needToShowBackupDlg = false;
			BackupItem backupItem = null;
			var needToRestoreBackup = BackupManager.Current.NeedToRestoreBackup(fullProjectFileName, out backupItem);
			if (needToRestoreBackup == RecoverReason.ApplicationWasNotClosedCorrectly)
			{
				needToShowBackupDlg = true;
				ShowBackupDialog();
			}

			return needToShowBackupDlg;
		}

		private void ShowBackupDialog()
		{
			var fullProjectName = projectListControl.SelectedProjectFullName;
			// Preselects the newest backup whose FileName matches the project selected in the
			// list, ignoring case, or BackupItem.Empty when none does.
			var defaultBackupItem = BackupManager.Current.BackupItems
				.OrderByDescending(i => i.TimeStamp)
				.FirstOrDefault(i => string.Equals(i.FileName, fullProjectName, StringComparison.CurrentCultureIgnoreCase)) 
			?? BackupItem.Empty;

			using (var frm = new RestoreProjectFromBackupDialog())
			{
				frm.SelectedProjectItem = defaultBackupItem;
				if (frm.ShowDialog() != DialogResult.OK)
					return;

				// Choosing the empty item is treated like cancel.
				if (frm.SelectedItem == BackupItem.Empty)
					return;

				var backupItem = frm.SelectedItem;
				// Backups are stored as "<Id>.dmeproj" in the backup folder; the original file
				// name goes along so the restore targets it.
				var backupProjectFileName = Path.Combine(App.Paths.Backup, $"{backupItem.Id}.dmeproj");
				var projectFileName = backupItem.FileName;
				OpenFromBackup(backupProjectFileName, projectFileName);
			}
		}

		#region Progress form
		/// <summary>
		/// False does nothing here. For true, a worker thread only calls Invoke, which runs the
		/// modal ProgressForm on the UI thread; the worker blocks until the dialog closes while the
		/// calling handler returns at once.
		/// </summary>
		private void SetProgressDialogState(bool needShowDialog)
		{
			if (!needShowDialog)
				return;

			var progressFormThread = new Thread(new ThreadStart(delegate
			{
				Action action = new Action(delegate
				{
					_progress = new ProgressForm();
					_progress.ShowDialog(this);
				});
				base.Invoke(action);
			}));
			progressFormThread.Start();
		}

		/// <summary>
		/// One notification per listener, marshaled with Invoke when needed; each is wrapped
		/// separately, so an exception from one is logged and the rest are still notified.
		/// </summary>
		private void EngineNotification(string taskName, TaskState notificationType)
		{
			foreach (IEngineNotified engineNotified in _notificationList)
			{
				try
				{
					var notificationDelegate = new EngineNotificationDelegate(EngineNotification);
					if (base.InvokeRequired)
					{
						base.Invoke(notificationDelegate, new object[] { new EngineNotification(notificationType, taskName), engineNotified });
					}
					else
					{
						EngineNotification(new EngineNotification(notificationType, taskName), engineNotified);
					}
				}
				catch (Exception ex) { Log.Error(ex); }
			}
		}

		private void EngineNotification(EngineNotification notification, IEngineNotified notified)
		{
			notified.EngineNotification(notification);
		}

		private void CurrentTaskStateChanged(object sender, TaskStateChangedEventArgs e)
		{
			EngineNotification(e.TaskName, e.State);
		}

		private void EngineEngineStateChanged(object sender, EventArgs e)
		{
			// The progress dialog opens only when the engine enters the Locked state.
			SetProgressDialogState(DMController.Engine.State == EngineState.Locked);
		}
		#endregion

		/// <summary>
		/// To exclude possible loss/damage of data the program is closed in cases when
		/// no write access to working directories is specified.
		/// </summary>
		private bool WorkerFoldersAreAccessibile()
		{
			// The data folder is checked before the temp folder; the first inaccessible one
			// returns false.
			if (!IOHelper.FolderAccessible(Matching.ApplicationSettings.DataPath))
				return false;

			if (!IOHelper.FolderAccessible(Matching.ApplicationSettings.TempDataPath))
				return false;

			return true;
		}

		#region ExceptionsMonitor event handlers
		private void Current_ExceptionAdded(object sender, ExceptionAddedEventArgs e)
		{
			ShowBalloonPopup(e.Title, e.Message);
			SetBackupStatusToFatal();
		}

		private void Current_MonitorStateChanged(object sender, EventArgs e)
		{
			SetExceptionIndicatorState();
		}
		#endregion

		/// <summary>
		/// Sets the state (paused/recording) of the Exceptions monitor button indicator.
		/// </summary>
		private void SetExceptionIndicatorState()
		{
			// Enabled only while the monitor is running, with the tooltip matching; a new
			// SuperToolTip per call keeps items from piling up.
			ExceptionMonitorBarButtonItem.Enabled = ExceptionsMonitor.Current.State == ExceptionMonitorStates.Running;

			ExceptionMonitorBarButtonItem.SuperTip = new SuperToolTip();
			var toolTip = ExceptionMonitorBarButtonItem.Enabled
				? Localizer.ExceptionsForm.ApplicationHasErrorsMessage
				: Localizer.ExceptionsForm.ApplicationHasNoErrorsMessage;
			ExceptionMonitorBarButtonItem.SuperTip.Items.Add(new ToolTipItem()
			{
				Text = toolTip
			});
		}

		/// <summary>
		/// Sets the status of project backup as "Fatal".
		/// </summary>
		private void SetBackupStatusToFatal()
		{
			BackupManager.Current.UpdateBackupAsFatal(ProjectInfo);
		}

		/// <summary>
		/// Shows a balloon popup window in the statusbar.
		/// </summary>
		/// <param name="title">The title of the popup.</param>
		/// <param name="message">The message.</param>
		private void ShowBalloonPopup(string title, string message)
		{
			errorToolTipController = ToolTipController.DefaultController;
			var superTip = new SuperToolTip();
			superTip.Items.AddTitle(title);
			superTip.Items.AddSeparator();
			// A 300-character message shows its first 255 characters followed by "...".
			superTip.Items.Add(message.Length > 255 ? message.Substring(0, 255) + "..." : message);
			var ttcsea = new ToolTipControllerShowEventArgs
			{
				SuperTip = superTip,
				SelectedObject = ribbonStatusBar,
				ToolTipLocation = ToolTipLocation.LeftBottom,
				Rounded = true,
				ToolTipStyle = ToolTipStyle.Windows7,
				ToolTipType = ToolTipType.SuperTip
			};

			// The hint must be shown on the UI thread, so calls from other threads go through
			// Invoke.
			if (InvokeRequired)
				Invoke(new MethodInvoker(() =>
				{
					errorToolTipController.ShowHint(ttcsea, ribbonStatusBar);
				}));
			else
				errorToolTipController.ShowHint(ttcsea, ribbonStatusBar);
		}

		/// <summary>
		/// Opens the Exceptions dialog.
		/// </summary>
		private void ExceptionMonitorBarButtonItem_ItemDoubleClick(object sender, ItemClickEventArgs e)
		{
			using (var exceptionsForm = new ExceptionsForm())
				exceptionsForm.ShowDialog();
		}

		/// <summary>
		/// Clears everything that depends on match result data.
		/// </summary>
		private void FullClearMatchingResults()
		{
			// Marks inputs and results as out of step before releasing the engine and the
			// project's survivorship helpers; undo stays disabled until a new match.
			ProjectInfo.AreTheInputDataAndMatchResultConsistent = false;

			ClearAllMatchingResults();

			if (matchingResultsControl.MatchEngine != null)
			{
				matchingResultsControl.MatchEngine.Dispose();
				matchingResultsControl.MatchEngine = null;
			}
			ProjectInfo.ResultsOverwriter = null;
			ProjectInfo.MasterRecordDeterminant = null;

			matchingResultsControl.SetUndoButtonsEnabledState(false);

		}
		#endregion //Events
	}
}
