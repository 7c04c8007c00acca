/*
 * A WinForms control that shows the data-source pairs of a project's match definition as a grid
 * and lets the user edit them. The grid is bound to the MatchingDataSourcePairsVisualizator on the
 * project's MatchDefinitionBuilder, and every edit path writes into that object and then refreshes
 * the view. AssignProject first drops the subscriptions for the previous project, then subscribes
 * to the new project's add/remove events and to each data source's alias changes. When the control
 * is activated, it runs the OnTransform callback and rebuilds the grid. Edits, whether from cells
 * or buttons, are first offered to OnUserTryingToChangeSourceData, which can veto them.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using VelviNex.Core.Helpers;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using gardelio.Globalization;
using gardelio.XtraGridHelper;



namespace gardelio.Matching
{
	public partial class MatchingDataSourcePairsControl : XtraUserControl, IActivatable
	{
		#region Initialization

		public MatchingDataSourcePairsControl()
		{
			InitializeComponent();
		}

		#endregion


		#region Privatedata

		private static readonly log4net.ILog  Log = log4net.LogManager.GetLogger(typeof(MatchingDataSourcePairsControl));

		#endregion

		/// <summary>
		/// Stays null until a project is assigned, and again after a null project is assigned.
		/// </summary>
		private      Project.ProjectInfo _projectInfo;

		public void AssignProject(Project.ProjectInfo projectInfo)
		{
			// Runs before the field is replaced, so the unsubscriptions reach the old project's
			// objects rather than the new one's.
			Clear();

			_projectInfo = projectInfo;

			if (projectInfo == null)
			{
				Log.Debug("Null project assigned.");

				return;
			}
			
			// Only data sources that exist now are subscribed here; sources added later arrive
			// through ProjectInfo_DataSourceAdded.
			for(int i=0; i< _projectInfo.DataSourceCount; i++)
			{
				AttachDataSource(_projectInfo[i]);
			}

			SubscribeToProjectEvents();


			Log.Debug("Project \"" + projectInfo.ProjectName + "\" assigned.");
		}

		private void AttachDataSource(Project.DataSourceInfo dataSourceInfo)
		{
			if(dataSourceInfo == null)
			{
				return;
			}

			SubscribeToDataSourceEvents(dataSourceInfo);
		}

		private void DetachDataSource(Project.DataSourceInfo dataSourceInfo, int dataSourceIndex)
		{
			if(dataSourceInfo == null)
			{
				return;
			}

			UnsubscribeFromDataSourceEvents(dataSourceInfo);
		}

		private void SubscribeToDataSourceEvents(Project.DataSourceInfo dataSourceInfo)
		{
			if(dataSourceInfo == null)
			{
				return;
			}

			dataSourceInfo.AliasChanged += DataSourceInfo_AliasChanged;
		}

		private void UnsubscribeFromDataSourceEvents(Project.DataSourceInfo dataSourceInfo)
		{
			if(dataSourceInfo == null)
			{
				return;
			}

			dataSourceInfo.AliasChanged -= DataSourceInfo_AliasChanged;
		}

		/// <summary>
		/// Passes the old and new alias so the visualizator can re-key its entry for that source.
		/// </summary>
		private void DataSourceInfo_AliasChanged(object sender, Project.AliasChangedEventArgs e)
		{
			_projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.RenameDataSource(e.OldValue, e.NewValue);
		}

		private void SubscribeToProjectEvents()
		{
			if(_projectInfo == null)
			{
				return;
			}

			_projectInfo.DataSourceAdded += this.ProjectInfo_DataSourceAdded;
			_projectInfo.DataSourceRemoved += this.ProjectInfo_DataSourceRemoved;

		}

		private void UnsubscribeFromProjectEvents()
		{
			if(_projectInfo == null)
			{
				return;
			}

			_projectInfo.DataSourceAdded -= this.ProjectInfo_DataSourceAdded;
			_projectInfo.DataSourceRemoved -= this.ProjectInfo_DataSourceRemoved;
		}

		private void ProjectInfo_DataSourceAdded(object sender, Project.DataSourceAddedEventArgs e)
		{
			AttachDataSource(e.DataSourceInfo);
		}

		private void ProjectInfo_DataSourceRemoved(object sender, Project.DataSourceRemovedEventArgs e)
		{
			DetachDataSource(e.DataSourceInfo, e.DataSourceIndex);
		}

		private void Clear()
		{
			if(_projectInfo == null)
			{
				return;
			}

			foreach(var dataSourceInfo in _projectInfo)
			{
				// The project enumerates untyped items; anything that is not a DataSourceInfo
				// becomes null through the cast and is skipped by the null check.
				UnsubscribeFromDataSourceEvents(dataSourceInfo as Project.DataSourceInfo);
			}

			UnsubscribeFromProjectEvents();
		}

		private void RefreshGrid()
		{
			// Columns are cleared and the visualizator is rebuilt before rebinding, so the new
			// VirtualListDynamic generates columns from the fresh state.
			gridView.BeginDataUpdate();
			
			gridView.Columns.Clear();
			
			_projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.Rebuild();



			gridControl.DataSource = new VirtualListDynamic(_projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator);
            
            LocalizeGridView();

			MiscRoutines.BestFitColumns(gridView, 50);
 
			// Relies on the first RowCount columns matching the project's data sources in order,
			// so column c takes the alias of data source c as both caption and field name.
			for(int c = 0; c < gridView.RowCount; c++)
			{
				GridColumn gridColumn = gridView.Columns[c];

				gridColumn.Caption = gridColumn.FieldName = _projectInfo[c].Alias;
			}

			gridView.EndDataUpdate();
		}

		private void LocalizeGridView()
		{
			GlobalizationGUI.LocalizerGui.LocalizeGridViewCaptions(gridView, Localizer.MatchingDataSourcePairsVisualizator.Columns);
        }


		#region Event handlers
        
		private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			if (MiscRoutines.IsDataRowHandle(e.RowHandle))
			{
				// Row r is labelled with the field name of column r, so the row and column headers
				// share the data-source aliases.
				string s = gridView.Columns[e.RowHandle].FieldName;

				e.Info.DisplayText = s;
				e.Info.ImageIndex  = -1;
			}
		}

		private void gridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			if (MiscRoutines.IsDataRowHandle(e.RowHandle))
			{
				int r = e.RowHandle;

				// The value is stored at (row handle, column index); the rebuild and refresh then
				// redraw any cells that depend on it.
				_projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.SetData(e.Value, r, e.Column.AbsoluteIndex);

				_projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.Rebuild();

				gridView.RefreshData();
			} 

		}

		private void gridView_ColumnChanged(object sender, EventArgs e)
		{

		}

		private void gridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			// A veto from the host stops the editor before the positional rules are checked.
			if(!DoOnUserTryingToChangeSourceData()){

				e.Cancel = true;

				return;
			}

			// In the last column, the cell is locked once the row's source is already paired with
			// itself.
			if (gridView.FocusedColumn.AbsoluteIndex == gridView.Columns.Count - 1)
			{

				string s = gridView.Columns[gridView.FocusedRowHandle].FieldName;

				if (_projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MatchingDataSourcePairs.Contains(s, s))
				{
					e.Cancel = true;
				}
			}

			else if (gridView.FocusedRowHandle < gridView.FocusedColumn.AbsoluteIndex)
			{
				// Every other cell above the diagonal is read-only; for example, row 1 in column 2
				// is cancelled, while row 2 in column 1 stays editable.
				e.Cancel = true;
			}

		}

		private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{

			// Marking the event handled skips default painting, so the cells locked above the
			// diagonal show blank; the last column is always drawn.
			if ((e.Column.AbsoluteIndex != gridView.Columns.Count - 1) && e.RowHandle < e.Column.AbsoluteIndex)
			{
				e.Handled = true;
			}
		}

		private void selectAllSimpleButton_Click(object sender, EventArgs e)
		{
			LogHelper.Click(Log, nameof(selectAllSimpleButton_Click));

			// Each pair button goes through the same veto, regenerates the pairs for its
			// PairsType, and then refreshes the grid.
			if(DoOnUserTryingToChangeSourceData()){

				this._projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.All,     true);
				this.gridView.RefreshData();
			}
		}

		private void noneSimpleButton_Click(object sender, EventArgs e)
		{
			LogHelper.Click(Log, nameof(noneSimpleButton_Click));

			if(DoOnUserTryingToChangeSourceData()){

				this._projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.None,    true);
				this.gridView.RefreshData();
			}
		}

		private void betweenSimpleButton_Click(object sender, EventArgs e)
		{
			LogHelper.Click(Log, nameof(betweenSimpleButton_Click));

			if(DoOnUserTryingToChangeSourceData()){

				this._projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.BetweenOnly, true);
				this.gridView.RefreshData();
			}
		}

		private void withinSimpleButton_Click(object sender, EventArgs e)
		{

			LogHelper.Click(Log, nameof(withinSimpleButton_Click));

			if(DoOnUserTryingToChangeSourceData()){

				this._projectInfo.MatchDefinitionBuilder.MatchingDataSourcePairsVisualizator.MakePairs(MatchingDataSourcePairsVisualizator.PairsType.WithinOnly,  true);
				this.gridView.RefreshData();
			}
		}

		public event Func<bool> OnUserTryingToChangeSourceData;

		/// <summary>
		/// With no subscribers, edits proceed; with several, only the last handler's return value
		/// decides.
		/// </summary>
		private bool DoOnUserTryingToChangeSourceData()
		{
			bool proceed = true;

			if(OnUserTryingToChangeSourceData != null)
			{
				proceed = OnUserTryingToChangeSourceData();
			}

			return proceed;
		}

		async void IActivatable.Activate()
		{
			// A cancelled transform resets the transformed table and leaves the grid as it was.
			if (await OnTransform?.Invoke() == ProgressControl.ProcessExecutionResult.Cancelled)
			{
				_projectInfo.ResetTransformedTable();
			}

			else
			{
				// The hash is taken before RefreshGrid because the rebuild can touch the match
				// definition.
				string hashBefore = _projectInfo.MatchDefinitionBuilder.GetPortableHashCode();

				bool isSaved = _projectInfo.IsSaved;

				RefreshGrid();

				if(isSaved)
				{

					// If the project was saved and the hash is unchanged (for example "a1" before
					// and "a1" after), the saved flag is set back to true so that a refresh alone
					// does not count as an unsaved change.
					string hashAfter = _projectInfo.MatchDefinitionBuilder.GetPortableHashCode();

					if(hashBefore == hashAfter)
					{
						_projectInfo.IsSaved = true;
					}
				}

			}
		}

		public event Func<Task<ProgressControl.ProcessExecutionResult>> OnTransform;

		#endregion
	}
}
