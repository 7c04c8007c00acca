/*
 * Shows a match engine's results in three tabs: a groups grid, a pairs grid, and statistics with a
 * matching-times log. AssignProject must run before the MatchEngine setter, because the setter
 * reads the project's data source count and sync flags. The setter then binds each result table
 * through a VirtualListDynamic, styles the columns in initializeGrid, and refreshes the legends
 * and button states. Cell colours follow each row's data source and match definition, and the
 * Paint handler draws group borders. Cell edits, drag-drop flag changes and undo/redo all write to
 * the engine's groups table, after which the grid is refreshed and the undo counts are redrawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting.Localization;
using gardelio.Colors;
using gardelio.Data;
using gardelio.Data.MatchControl;
using gardelio.Engine.ResultControls.Reports;
using gardelio.Engine.Stats;
using gardelio.EngineGUI.ResultControls;
using gardelio.EngineGUI.ResultControls.Reports;
using gardelio.Export;
using gardelio.GlobalizationGUI;
using gardelio.Globalization;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Matching.Project;
using gardelio.Profiler;
using gardelio.XtraComponents;
using gardelio.XtraGridHelper;
using static System.String;

namespace gardelio.Matching.Controls
{
public class MatchingResultsControl : XtraUserControl, IActivatable
{
	/// <summary>
	/// Used only to record that a null project was assigned.
	/// </summary>
	private static readonly ILog Log = LogManager.GetLogger( typeof( MatchingResultsControl ) );

	/// <summary>
	/// Hit info from the last mouse press on the groups grid; it stays null unless the press landed
	/// on a row with a non-negative handle, and MouseMove starts a drag only while it is set.
	/// </summary>
	private GridHitInfo _hitInfo;
	/// <summary>
	/// Source of every table shown here (pairs view, groups table, undoable groups table, matching
	/// stats); replaced as a whole through the MatchEngine property.
	/// </summary>
	private MatchEngine _matchEngine;

	/// <summary>
	/// Set by AssignProject; supplies data source count and aliases, the project name for reports
	/// and profiling, and the two sync flags that gate binding and button states.
	/// </summary>
	private ProjectInfo _projectInfo;
	/// <summary>
	/// When true, the Paint handler draws a vertical line at the right edge of every visible column
	/// of each row.
	/// </summary>
	bool HideVert = false;

	public event Action Activated;
	/// <summary>
	/// Raises Activated only when there are subscribers, so an empty invocation list never throws.
	/// </summary>
	void OnActivated() { if( Activated != null ) Activated(); }

	public MatchingResultsControl()
	{
		// Field initializers run before the constructor body, so this true survives the later "=
		// false" initializer of HideHorz.
		this.HideHorz = true;
		this.InitializeComponent();

		// Export starts enabled only for registered copies; SetButtonsEnabledState later also
		// requires results before enabling it.
		this.exportPairsSimpleButton.Enabled = exportGroupsSimpleButton.Enabled = Registration.Registered;

		// set legends
		datasourceLegendControl.Text = gardelio.Globalization.Localizer.MatchingResultsControl.DataSourceLegendControlText;
		definitonsLegendControl.Text = gardelio.Globalization.Localizer.MatchingResultsControl.DefinitonsLegendControlText;

		groupsGridView.CustomDrawColumnHeader +=
				XtraGridHelper.MiscRoutines.GridView_CustomDrawColumnHeader;

		// Both statistics controls receive this control's drawing, grid setup, score ordering and
		// paint callbacks, so their result grids are coloured and laid out like the two main
		// grids.
		groupsMatchingStatsUserControl.OnResultsGridView_CustomDrawCell +=
				this.gridView_CustomDrawCell;

		groupsMatchingStatsUserControl.OnInitializeGrid +=
				this.initializeGrid;

		groupsMatchingStatsUserControl.OnScoresNextToColumn +=
				this.scoreColumnsNextToData;

		// Plain assignment rather than +=, so this replaces any paint callback the statistics
		// control already held.
		groupsMatchingStatsUserControl.OnGroupsGridControlPaint =
				this.groupsGridControl_Paint;

		groupsMatchingStatsUserControl.StatsKind =
				MatchingResultsStats.Kind.Groups;

		pairsMatchingStatsUserControl.OnResultsGridView_CustomDrawCell +=
				this.gridView_CustomDrawCell;

		pairsMatchingStatsUserControl.OnInitializeGrid +=
				this.initializeGrid;

		pairsMatchingStatsUserControl.OnScoresNextToColumn +=
				this.scoreColumnsNextToData;

		pairsMatchingStatsUserControl.OnGroupsGridControlPaint =
				this.groupsGridControl_Paint;

		pairsMatchingStatsUserControl.StatsKind = MatchingResultsStats.Kind.Pairs;

		// Make log grid read only
		gridViewMatchingTimes.OptionsBehavior.Editable = false;
		// The matching-times log is display only; its grid is rebound whenever a new engine with
		// stats is assigned.
		gridViewMatchingTimes.OptionsBehavior.ReadOnly = true;

		// Both profile buttons are hidden, although SetButtonsEnabledState still updates their
		// Enabled state.
		profileSimpleButton.Visible = false;
		profilePairsSimpleButton.Visible = false;

	}

	/// <summary>
	/// When true, the Paint handler draws a line under each data row; the constructor sets it to
	/// true.
	/// </summary>
	bool HideHorz = false;

	public MatchEngine MatchEngine
	{
		get { return this._matchEngine; }
		// Assigning null only clears the reference and updates buttons. A non-null engine needs
		// _projectInfo already assigned, because the data source count is read before any other
		// check.
		set
		{
			this._matchEngine = value;

			if( ( this._matchEngine != null ) )
			{
				// Hidden first and shown again below only when the pairs results are out of sync
				// with the saved definition.
				resultsNotInSyncLlabelControl.Visible = false;

				groupsMatchingStatsUserControl.MatchEngine = _matchEngine;
				pairsMatchingStatsUserControl.MatchEngine = _matchEngine;

				// Colours must be sized to the current data source count before the legend or any
				// cell is drawn from them.
				ColorizationHelper.InitDataSetsColors( this._projectInfo.DataSourceCount );

				this.datasourceLegendControl.Clear();

				// Pairs, legends and the winner label are set up only when the pairs view exists
				// and has at least one column and one record.
				if( this._matchEngine.FinalPairsView != null
				    && this._matchEngine.FinalPairsView.ColumnCount > 0
				    && this._matchEngine.FinalPairsView.RecordCount > 0 )
				{
					this.winnerLbl1.Enabled = true;

					this.DrawLegend();

					// One more colour than there are definitions: slot 0 is the "Max" entry and
					// slots 1..Count are the definitions, so two definitions give the entries
					// "Max", "1" and "2".
					ColorizationHelper.InitMatchDefinitionColors( this._matchEngine.MultipleMatchDefinitionsManager.Count + 1 );
					this.definitonsLegendControl.Clear();
					this.definitonsLegendControl.AddElement( ColorizationHelper.MatchDefinitionProgressColors[ 0, 0 ], "Max" );
					for( int i = 0; i < this._matchEngine.MultipleMatchDefinitionsManager.Count; i++ )
					{
						Color color = ColorizationHelper.MatchDefinitionProgressColors[ i + 1, 0 ];
						definitonsLegendControl.AddElement( color, ( i + 1 ).ToString() );
					}

					// Out-of-sync pairs results are not bound at all; the user sees the warning
					// label instead.
					if( this._projectInfo.ResultsInSyncWithSavedDefinition )
					{
						this.pairsRecordsGridControl.DataSource =
								new VirtualListDynamic(
										this._matchEngine.FinalPairsView );

						// Shows the row count in the footer before initializeGrid rebuilds the
						// columns for the same view.
						MiscRoutines.DisplayRowsCountInFooter( this.pairsRecordsGridView, 0, 100, true );

						this.initializeGrid( this.pairsRecordsGridControl,
						                     this._matchEngine.FinalPairsView );
						this.showHideColumns( this.pairsRecordsGridView );
					}
					else
						resultsNotInSyncLlabelControl.Visible = true;
				}
				// Lets pending window messages run so the pairs grid can paint before the groups
				// grid is loaded; other handlers may run at this point.
				Application.DoEvents();

				// The groups grid is bound whenever its table has columns and records, independent
				// of the pairs checks and the sync flag.
				if( this._matchEngine.FinalScoresGroupsTable != null
				    && this._matchEngine.FinalScoresGroupsTable.ColumnCount > 0
				    && this._matchEngine.FinalScoresGroupsTable.RecordCount > 0 )
				{
					this.initializeGrid( this.groupsGridControl,
					                     this._matchEngine.FinalScoresGroupsTable );
					this.showHideColumns( this.groupsGridView );
				}

				if(this._matchEngine.MatchingStats != null)
				{
					// The log table is wrapped the same way as the result tables; captions are
					// localized before best-fit, so widths match the translated headers.
					this.gridControlMatchingTimes.DataSource = new VirtualListDynamic(this._matchEngine.MatchingStats.LogTable);
					this.LocalizeMatchingTimesGridView();
					gridViewMatchingTimes.BestFitColumns();
				}

				// Refreshes undo/redo labels and enabled state from the new engine's undoable
				// table.
				this.showUndolevel();
			}

			// Runs for null engines too, so buttons are disabled once results are removed.
			this.SetButtonsEnabledState();
		}
	}

	/// <summary>
	/// Clear runs while _projectInfo still holds the old project, so handlers are removed from the
	/// old project and its data sources before the field is overwritten.
	/// </summary>
	public void AssignProject( ProjectInfo projectInfo )
	{
		this.Clear();
		this._projectInfo = projectInfo;

		if( this._projectInfo == null )
		{
			Log.Debug( "Null project assigned." );
			return;
		}

		// Subscribes to alias changes of every data source already in the project; sources added
		// later are handled by ProjectInfo_DataSourceAdded.
		for( int sourceIndex = 0; sourceIndex < this._projectInfo.DataSourceCount; sourceIndex++ )
			this.AttachDataSource( this._projectInfo[ sourceIndex ] );

		this.SubscribeToProjectEvents();
	}

	private void AttachDataSource( DataSourceInfo dataSourceInfo )
	{
		// Null entries are skipped, both here and in the subscribe and unsubscribe helpers below.
		if( dataSourceInfo == null )
			return;

		this.SubscribeToDataSourceEvents( dataSourceInfo );
	}

	/// <summary>
	/// The index argument is accepted but not used; detaching only removes the alias handler.
	/// </summary>
	private void DetachDataSource( DataSourceInfo dataSourceInfo,
	                               int dataSourceIndex )
	{
		if( dataSourceInfo == null )
			return;

		this.UnsubscribeFromDataSourceEvents( dataSourceInfo );
	}

	private void SubscribeToDataSourceEvents( DataSourceInfo dataSourceInfo )
	{
		if( dataSourceInfo == null )
			return;

		dataSourceInfo.AliasChanged +=
				this.DataSourceInfo_AliasChanged;
	}

	private void UnsubscribeFromDataSourceEvents( DataSourceInfo dataSourceInfo )
	{
		if( dataSourceInfo == null )
			return;

		dataSourceInfo.AliasChanged -=
				this.DataSourceInfo_AliasChanged;
	}

	private void SubscribeToProjectEvents()
	{
		// Subscribing and unsubscribing use the same guard, so a project without a
		// MatchDefinitionBuilder is never subscribed and never unsubscribed.
		if( this._projectInfo == null
		    || this._projectInfo.MatchDefinitionBuilder == null )
			return;

		this._projectInfo.DataSourceAdded +=
				this.ProjectInfo_DataSourceAdded;

		this._projectInfo.DataSourceRemoved +=
				this.ProjectInfo_DataSourceRemoved;
	}

	private void UnsubscribeFromProjectEvents()
	{
		if( this._projectInfo == null
		    || this._projectInfo.MatchDefinitionBuilder == null )
			return;

		this._projectInfo.DataSourceAdded -=
				this.ProjectInfo_DataSourceAdded;

		this._projectInfo.DataSourceRemoved -=
				this.ProjectInfo_DataSourceRemoved;
	}

	private void ProjectInfo_DataSourceAdded( object sender,
	                                          DataSourceAddedEventArgs e )
	{
		this.AttachDataSource( e.DataSourceInfo );
	}

	private void ProjectInfo_DataSourceRemoved( object sender,
	                                            DataSourceRemovedEventArgs e )
	{
		this.DetachDataSource( e.DataSourceInfo,
		                       e.DataSourceIndex );
	}

	/// <summary>
	/// Drops the groups and pairs bindings and statistics, then removes the event handlers of the
	/// current project. Unlike ClearAllResultControls it keeps the matching-times grid and the
	/// legends.
	/// </summary>
	private void Clear()
	{
		this.pairsRecordsGridControl.DataSource = null;
		this.pairsRecordsGridView.Columns.Clear();

		this.groupsGridControl.DataSource = null;
		this.groupsGridView.Columns.Clear();

		this.groupsMatchingStatsUserControl.ResetControl();
		this.pairsMatchingStatsUserControl.ResetControl();

		if( this._projectInfo == null )
			return;

		// Enumerates the project's data sources to undo the per-source subscriptions made by
		// AttachDataSource.
		foreach( DataSourceInfo dataSourceInfo in this._projectInfo )
			this.UnsubscribeFromDataSourceEvents( dataSourceInfo );

		this.UnsubscribeFromProjectEvents();
	}

	private void DataSourceInfo_AliasChanged( object sender,
	                                          AliasChangedEventArgs e )
	{
		// Forwards the alias change so the groups grid and the data source legend show the new
		// name.
		this.RefreshDataSourceNames( sender,
		                             e );
	}

	/// <summary>
	/// Resets every result view, including the matching-times log and both legends, and disables
	/// the winner label; event subscriptions are left unchanged.
	/// </summary>
	public void ClearAllResultControls()
	{
		this.pairsRecordsGridControl.DataSource = null;
		this.pairsRecordsGridView.Columns.Clear();

		this.groupsGridControl.DataSource = null;
		this.groupsGridView.Columns.Clear();

		this.gridControlMatchingTimes.DataSource = null;
		this.gridViewMatchingTimes.Columns.Clear();

		this.groupsMatchingStatsUserControl.ResetControl();
		this.pairsMatchingStatsUserControl.ResetControl();

		this.definitonsLegendControl.Clear();
		this.datasourceLegendControl.Clear();
		this.winnerLbl1.Enabled=false;
	}

	/// <summary>
	/// Draws the coloured rectangles in the result legend panel
	/// </summary>
	private void DrawLegend()
	{
		if( this.datasourceLegendControl != null )
		{
			datasourceLegendControl.Clear();

			// Colours are rebuilt from the project's current count. The loop runs over the colour
			// list and indexes the project with the same i, so entry i pairs colour i with data
			// source i's alias.
			ColorizationHelper.InitDataSetsColors( _projectInfo.DataSourceCount );
			for( int i = 0; i < ColorizationHelper.DataSetsColors.Count; i++ )
				datasourceLegendControl.AddElement(
						ColorizationHelper.DataSetsColors[ i ].BackColor,
						_projectInfo[ i ].Alias );
		}
	}

	/// <summary>
	/// Binds a datasource to one of the grid result controls and prepares
	/// all visible columns
	/// </summary>
	/// <param name="gridControl"> One of the two grid controls </param>
	/// <param name="table"> The table containing the data </param>
	private void initializeGrid( GridControl gridControl,
	                             IContainer2CoordsMapperWithTag table )
	{
		// Uses the first view of the grid and expects it to be a GridViewFilteredExport;
		// BeginUpdate holds off layout until EndUpdate below.
		GridViewFilteredExport gridView = gridControl.ViewCollection[ 0 ] as GridViewFilteredExport;
		gridView.BeginUpdate();

		// Binding is dropped and columns cleared so the view is rebuilt from the new table; the
		// loops below expect gridView.Columns[colIndex] to match table column colIndex.
		gridControl.DataSource = null;
		gridView.Columns.Clear();

		// create a list to be used as a virtual datasource for the Grid
		gridControl.DataSource = new VirtualListDynamic( table );

		// First pass over the columns: score columns become progress bars, score-type headers turn
		// dark slate blue, and threshold indicator columns become pictures. Threshold columns get
		// the picture only when none of the three score flags is set.
		for( int colIndex = 0; colIndex < table.ColumnCount; colIndex++ )
		{
			FieldTag fieldTag = table.GetTag( colIndex ) as FieldTag;
			if( fieldTag != null )
			{
				if( fieldTag.IsScoreCol )
					MiscRoutines.SetColumnAsProgressbar( gridView, colIndex );
				if( fieldTag.IsGroupScoreCol )
					gridView.Columns[ colIndex ].AppearanceHeader.ForeColor = Color.DarkSlateBlue;
				else if( fieldTag.IsDefTotalScore )
					gridView.Columns[ colIndex ].AppearanceHeader.ForeColor = Color.DarkSlateBlue;
				else if( fieldTag.IsTotalScore )
					gridView.Columns[ colIndex ].AppearanceHeader.ForeColor = Color.DarkSlateBlue;
				else if( fieldTag.IsThresholdIndicator )
					MiscRoutines.SetColumnAsPicture( gridView, colIndex );
			}
		}

		// In the groups grid, column 1 is moved to the first visible position; the pairs grid
		// keeps its table order.
		if( gridView != this.pairsRecordsGridView )
			gridView.Columns[ 1 ].VisibleIndex = 0;

		setScoreColumnsVisibleIndex( gridView );

		MiscRoutines.DisplayRowsCountInFooter( gridView, 0, 100, false );
		MiscRoutines.BestFitColumns( gridView, 50 );

		// Special column widths
		gridView.Columns[ 0 ].Width = 40;
		gridView.Columns[ 1 ].Width = 40;
		gridView.Columns[ 3 ].Width = 40;
		gridView.Columns[ 6 ].Width = 50;
		gridView.Columns[ 2 ].Width = 55;
		gridView.Columns[ 7 ].Width = 50;
		gridView.Columns[ 5 ].Width = 60;
		gridView.Columns[ 8 ].Width = 50;
		gridView.Columns[ 10 ].Width = 55;
		gridView.Columns[ 9 ].Width = 50;

		this.LocalizeResultsGridView( gridView );
		this.LocalizeScoreColumns( gridView, table );

		// Second pass: each score column is sized from the longest space-separated word in its
		// name at 7 per character, with a minimum of 60. "Organization score" gives 12 * 7 = 84,
		// while "City score 2" gives max(60, 5 * 7) = 60.
		for( int colIndex = 0; colIndex < table.ColumnCount; colIndex++ )
		{
			var fieldTag = table.GetTag( colIndex ) as FieldTag;
			if( fieldTag != null && fieldTag.IsScoreCol )
			{
				string[] colnames = table.GetColumnName( colIndex ).Split( ' ' );

				// Find longest word
				int maxWord = 0;
				for( int n = 0; n < colnames.Length; n++ )
				{
					if( colnames[ n ].Length > maxWord )
						maxWord = colnames[ n ].Length;
				}

				int proposedWidth = Math.Max( 60, maxWord * 7 );

				gridView.Columns[ colIndex ].Width = proposedWidth;
			}
		}

		// EndUpdate comes before the editability and ordering steps, so those work on a laid-out
		// view.
		gridView.EndUpdate();

		// Only a few named columns stay editable; the others become read-only.
		this.EnableNecessaryColumns( gridView );

		// Applies the current "scores next to data" choice to the new columns.
		this.scoreColumnsNextToData( gridView,
		                             table );

		Application.DoEvents();

		// Lets pending messages run, then asks the view to recompute layout with the final widths
		// and order.
		gridView.LayoutChanged();
	}

	/// <summary>
	/// Replaces the result grid captions with the localized column captions.
	/// </summary>
	private void LocalizeResultsGridView( GridViewFilteredExport gridView )
	{
		// Set results grid captions
		LocalizerGui.LocalizeGridViewCaptions( gridView,
		                                       gardelio.Globalization.Localizer.MatchingResultsControl.MatchResultsGridColumns );
	}

	/// <summary>
	/// The engine's stats are stored on the localizer before LocalizeGridViewCaptions reads
	/// MatchingTimesStatsGridColumns from the same localizer class.
	/// </summary>
	private void LocalizeMatchingTimesGridView()
	{
		// Set stats grid captions
		gardelio.Globalization.Localizer.MatchingResultsControl.MatchingTimesStats = this._matchEngine.MatchingStats;
		LocalizerGui.LocalizeGridViewCaptions( this.gridViewMatchingTimes,
		                                       gardelio.Globalization.Localizer.MatchingResultsControl.MatchingTimesStatsGridColumns );
	}

	/// <summary>
	/// Captions are rebuilt from the tag of each column. OriginalFieldName tokens give the
	/// definition and group labels, and the column name gives the individual field score label.
	/// </summary>
	private void LocalizeScoreColumns( GridViewFilteredExport gridView,
	                                   IContainer2CoordsMapperWithTag table )
	{
		string fieldName, colName;

		string fieldCaption = String.Empty;

		int idx;

		string txtScoreFieldPrefix = gardelio.Globalization.Localizer.MatchingResultsControl.ScoreFieldPrefix;
		string txtScoreFieldSuffix = gardelio.Globalization.Localizer.MatchingResultsControl.ScoreFieldSuffix;
		string txtThresholdFieldPrefix = gardelio.Globalization.Localizer.MatchingResultsControl.ThresholdFieldPrefix;
		string txtGroupScoreFieldPrefix = gardelio.Globalization.Localizer.MatchingResultsControl.GroupScoreFieldPrefix;

		foreach( GridColumn col in gridView.Columns )
		{
			// AbsoluteIndex is used as the table column index, which holds because the columns
			// were created in table order.
			idx = col.AbsoluteIndex;
			var tag = table.GetTag( idx );

			colName = table.GetColumnName( idx );
			var fieldTag = tag as FieldTag;
			fieldName = fieldTag?.OriginalFieldName;

			if( fieldTag != null
			    && fieldName != null )
			{
				if( fieldTag.IsScoreCol )
				{
					if( fieldTag.IsDefTotalScore )
					{
						// Definition total score: the localized score prefix plus the second
						// token, so a field name "A B" yields prefix + "B".
						string[] defs = fieldName.Split( ' ' );
						fieldCaption = txtScoreFieldPrefix + defs[ 1 ];
					}
					else if( fieldTag.IsGroupScoreCol )
					{
						// Group score: the group prefix, the second token and the score suffix,
						// plus " " and the fourth token when there are at least four tokens. "a b
						// c d" yields groupPrefix + "b" + suffix + " d".
						string[] defs = fieldName.Split( ' ' );
						fieldCaption = txtGroupScoreFieldPrefix + defs[ 1 ] + txtScoreFieldSuffix +
						               ( defs.Length > 3 ? " " + defs[ 3 ] : string.Empty );
					}
					else if( fieldTag.IsIndividualFieldScore )
					{
						// Find last token
						var endsInDigit = colName.Length > 0 && Char.IsDigit( colName[ colName.Length - 1 ] );
						var tokensToRecombine = 1 + ( endsInDigit ? 1 : 0 );

						// Replace 'score' with the localized version
						var tokens = colName.Split( ' ' );
						// "City score 2" becomes ["City", prefix, "2"] and "City score" becomes
						// ["City", prefix]; the prefix loses its trailing spaces because the
						// rebuild adds its own separators.
						tokens[ tokens.Length - tokensToRecombine ] = txtScoreFieldPrefix.TrimEnd( ' ' );

						// Rebuild  new colname
						var sb = new System.Text.StringBuilder();
						int n = 0;
						int numberOfTokens = tokens.Length;
						// Joins the tokens with single spaces and no trailing space, the same
						// result as string.Join(" ", tokens).
						foreach( var token in tokens )
						{
							sb.Append( token + ( n == numberOfTokens - 1
									? ""
									:" " ) );
							n++;
						}

						fieldCaption = sb.ToString();
					}
					else if( fieldTag.IsTotalScore )
					{
						// Total score columns keep the caption they already have.
						fieldCaption = col.Caption;
					}

					col.Caption = fieldCaption;
				}
				else if( fieldTag.IsThresholdIndicator )
				{
					// Threshold indicator: a leading space, the threshold prefix and the third
					// token of the field name.
					string[] defs = fieldName.Split( ' ' );
					fieldCaption = " " + txtThresholdFieldPrefix + defs[ 2 ];
					col.Caption = fieldCaption;
				}
			}
		}
	}

	/// <summary>
	/// Returns true only when fieldName is exactly "S " followed by a number from 0 to 15.
	/// </summary>
	private bool FieldIsSi( string fieldName )
	{
		fieldName.ToUpper();

		for( int i = 0; i < 16; i++ )
		{
			string siField = String.Format( "S {0}", i );
			if( fieldName == siField )
				return true;
		}

		return false;
	}

	private static void setScoreColumnsVisibleIndex( GridViewFilteredExport gridView )
	{
		// With more than 12 columns, column 12 is moved to visible position 8; smaller views are
		// left alone.
		if( gridView.Columns.Count > 12 )
			gridView.Columns[ 12 ].VisibleIndex = 8;
	}

	/// <summary>
	/// Enable display of result's control columns (left side of grid)
	/// </summary>
	private void showHideColumns( GridViewFilteredExport gridView )
	{
		if( gridView.Columns.Count > 0 )
		{
			// "All" shows the control columns 2, 3 and 6 plus column 0 in the groups grid or
			// column 1 in the pairs grid, while "compact" hides them. Any non-empty view must have
			// at least 7 columns.
			bool flag = this.allRadioButton.Checked;

			//DataSource
			gridView.Columns[ 3 ].Visible = flag;
			//VelviNexMatchResult
			gridView.Columns[ 2 ].Visible = flag;
			// VelviNexMatchingSource
			gridView.Columns[ 6 ].Visible = flag;

			if( gridView != this.pairsRecordsGridView )
				gridView.Columns[ 0 ].Visible = flag; // MASTER ROW
			else
				gridView.Columns[ 1 ].Visible = flag; // RowNum in Pairs view
		}
	}

	/// <summary>
	/// Checks if the column passed corresponds to one of the generated individual field score columns
	/// and returns the name of its data field
	/// </summary>
	private bool colNameIsScoreColumn( GridViewFilteredExport gridView,
	                                   IContainer2CoordsMapperWithTag table,
	                                   int colAbsoluteIndex,
	                                   out string fieldName )
	{
		// Returns whether the column is an individual field score. Only in that case is fieldName
		// the data column name left after removing the score suffix; otherwise it is the tag's
		// OriginalFieldName, or empty when the column has no FieldTag.
		bool scoreCol = false;
		fieldName = "";

		object tag = table.GetTag( colAbsoluteIndex );

		string colName = table.GetColumnName( colAbsoluteIndex );

		FieldTag fieldTag = tag as FieldTag;
		if( fieldTag != null )
		{
			fieldName = fieldTag.OriginalFieldName;
			scoreCol = fieldTag.IsIndividualFieldScore;
			if( scoreCol )
			{
				// Score columns are named either "<field> score" or "<field> score N", where N is
				// the definition index plus one. With index 1, "City score 2" strips " score 2" to
				// give "City".
				string txtScoreFieldSuffix = " score";
				if( !colName.EndsWith( txtScoreFieldSuffix ) )
					txtScoreFieldSuffix = " score " + ( fieldTag.MatchDefinitionIndex + 1 ).ToString();

				fieldName = colName.Substring( 0, colName.Length - txtScoreFieldSuffix.Length );
			}
		}

		return scoreCol;
	}

	/// <summary>
	/// If checkbox "Scores next to data" is checked every score colums (singles) is put next to it's corresponding data,
	/// otherwise score columns are put all together after the last result control column, all in the order that was
	/// specified in the comparison score defintion ( single - score  ... n -> row sores -> pagescore, + defs if it is a
	/// discovery)
	/// </summary>
	private void scoreColumnsNextToData( GridViewFilteredExport gridView,
	                                     IContainer2CoordsMapperWithTag table )
	{
		if( gridView.Columns.Count > 0 )
		{
			if( this.scoresCheckBox.Checked )
			{
				// Walks from the last column to the first. Each individual score column has its
				// data column, found by field name, moved to the visible position just after it.
				for( int colIndex = gridView.Columns.Count - 1; colIndex >= 0; colIndex-- )
				{
					string column = gridView.Columns[ colIndex ].FieldName;
					string header;
					if( colNameIsScoreColumn( gridView, table, colIndex, out header ) )
					{
						GridColumn col1 = gridView.Columns[ colIndex ];
						GridColumn col2 = gridView.Columns[ header ];

						if( col2 != null )
						{
							col2.VisibleIndex = col1.VisibleIndex + 1;
						}
					}
				}
			}
			else
			{
				// Rearrange the Score Columns in Order

				for( int colIndex = 0; colIndex < gridView.Columns.Count; colIndex++ )
				{
					GridColumn col = gridView.Columns[ colIndex ];
					col.VisibleIndex = col.AbsoluteIndex;
				}

				setScoreColumnsVisibleIndex( gridView );
				this.showHideColumns( gridView );
			}
		}
	}

	private void showUndolevel()
	{
		if( this._matchEngine.UndoableFinalScoresGroupsTable != null )
		{
			// Undo and Undo All share one enabled state; the "&" in the texts marks the Alt
			// mnemonic, so three undo steps show "Undo (3)".
			bool enabled = this._matchEngine.UndoableFinalScoresGroupsTable.PossibleUndoCount > 0;
			this.undoSimpleButton.Enabled = enabled;
			this.undoAllSimpleButton.Enabled = enabled;
			this.undoSimpleButton.Text = "&Undo (" +
			                             this._matchEngine.UndoableFinalScoresGroupsTable.PossibleUndoCount + ")";

			bool redoEnabled = this._matchEngine.UndoableFinalScoresGroupsTable.PossibleRedoCount > 0;
			this.redoSimpleButton.Enabled = redoEnabled;
			this.redoSimpleButton.Text = "&Redo (" +
			                             this._matchEngine.UndoableFinalScoresGroupsTable.PossibleRedoCount + ")";
		}

	}

	/// <summary>
	/// Shows the groups tab and refreshes its data and the undo state.
	/// </summary>
	public void AfterDetermineMasterOrOverwrite()
	{
		// Switches to the groups tab and lets the switch be painted before the data refresh and
		// the undo label update.
		this.mainXtraTabControl.SelectedTabPage = this.groupsXtraTabPage;
		Application.DoEvents();
		groupsGridView.RefreshData();
		this.showUndolevel();
	}

	private bool ResultsAreAvailable()
	{
		// Requires an engine, a project with data sources, and both result tables with columns;
		// record counts are not checked here.
		if( this._matchEngine != null
		    && this._projectInfo != null
		    && this._projectInfo.DataSourceCount > 0
		    && this._matchEngine.FinalScoresGroupsTable != null
		    && this._matchEngine.FinalPairsView != null
		    && this._matchEngine.FinalPairsView.ColumnCount > 0
		    && this._matchEngine.FinalScoresGroupsTable.ColumnCount > 0

			)

		{
			return true;
		}

		return false;
	}

	private bool ResultsAreEmpty()
	{
		// Empty also means unavailable. The short-circuit reaches FinalPairsView.RecordCount only
		// after availability has proven that the view exists.
		return !this.ResultsAreAvailable() || !(this._matchEngine.FinalPairsView.RecordCount > 0);
	}

	/// <summary>
	/// Sets the state of the buttons after each form activate
	/// </summary>
	public void SetButtonsEnabledState()
	{
		bool resultsAvailable = this.ResultsAreAvailable();
		bool resultsEmpty = this.ResultsAreEmpty();

		// Without results, the undo texts drop their counts and Undo and Undo All are disabled.
		// Otherwise they keep the state set by showUndolevel, and redo's enabled state is never
		// changed here.
		if( !resultsAvailable || resultsEmpty )
		{
			this.undoAllSimpleButton.Text = "Undo All";
			this.redoSimpleButton.Text = "Redo";
			this.undoSimpleButton.Text = "Undo";

			this.SetUndoButtonsEnabledState( false );
		}

		// Report buttons stay enabled even without results; GenerateSummaryReport checks
		// availability itself and warns the user.
		this.summaryReportBtn1.Enabled = true;
		this.summaryReportBtn2.Enabled = true;
		this.reportHistoryBtn.Enabled = true;

		this.winnerPanel.Enabled = !resultsEmpty;
		this.winnerPanel1.Enabled = !resultsEmpty;
		this.datasourceLegendControl.Enabled = !resultsEmpty;
		this.definitonsLegendControl.Enabled = !resultsEmpty;

		this.profileSimpleButton.Enabled = resultsAvailable;
		this.exportGroupsSimpleButton.Enabled = resultsAvailable && Registration.Registered;

		this.profilePairsSimpleButton.Enabled = resultsAvailable;
		this.exportPairsSimpleButton.Enabled = resultsAvailable && Registration.Registered;

		// "== true" turns a null project into false, so the statistics controls disable their
		// buttons when no project is assigned.
		bool resultsConsistent =
				this._projectInfo?.ResultsInSyncWithSavedDefinition == true
				&& this._projectInfo?.AreTheInputDataAndMatchResultConsistent == true;

		this.groupsMatchingStatsUserControl.SetButtonsEnabledState( resultsConsistent );
		this.pairsMatchingStatsUserControl.SetButtonsEnabledState( resultsConsistent );
	}

	public void SetUndoButtonsEnabledState( bool enabled )
	{
		this.undoSimpleButton.Enabled = enabled;
		this.undoAllSimpleButton.Enabled = enabled;
	}

	/// <summary>
	/// Unbinds only the groups and pairs grids; the matching-times log and statistics controls keep
	/// their content.
	/// </summary>
	public void UnbindResultGridsDataSources()
	{
		this.groupsGridControl.DataSource = null;
		this.groupsGridView.Columns.Clear();

		this.pairsRecordsGridControl.DataSource = null;
		this.pairsRecordsGridView.Columns.Clear();
	}

	/// <summary>
	/// Handles the CustomDrawCell event to colour cells, depending on the dataset which they belong to
	/// </summary>
	private void gridView_CustomDrawCell( object sender,
	                                      RowCellCustomDrawEventArgs e )
	{
		// Shared by both main grids and the statistics grids. A matching-source column at absolute
		// index 6 marks the groups layout, the same test the Paint handler uses.
		var view = sender as GridView;
		if( MiscRoutines.IsDataRowHandle( e.RowHandle ) )
		{
			object tag = null;
			// Values are read from the bound list by data-source row index, so sorted or filtered
			// views still read the right record; the two id columns must hold boxed ints for the
			// casts.
			var rowIndex = view.GetDataSourceRowIndex( e.RowHandle );
			var fieldName = view.Columns[ 3 ].FieldName;

			int indexSource = view.Columns.ColumnByFieldName( MatchEngine.DataSourceFieldName )
			                      .AbsoluteIndex;
			int indexMatchingSource = view.Columns.ColumnByFieldName( MatchEngine.MatchingDataSourceFieldName )
			                              .AbsoluteIndex;
			bool isGroupResult = indexMatchingSource == 6;

			int datasourceId = (int)(view.GridControl.DataSource as VirtualListDynamic).Values.GetData( rowIndex, indexSource );
			int matchingDatasourceId = (int)(view.GridControl.DataSource as VirtualListDynamic).Values.GetData( rowIndex, indexMatchingSource );
			object edit = (view.GridControl.DataSource as VirtualListDynamic).Values.GetData( rowIndex, e.Column.AbsoluteIndex );

			if( isGroupResult )
			{
				// Groups cells are coloured only while the results are in sync; out-of-sync groups
				// cells keep the default look and get no score colour.
				if( _projectInfo.ResultsInSyncWithSavedDefinition )
				{
					// A cell is shown orange, bold and white when its value differs from the
					// original stored data, but only while the bound list and the engine table
					// have the same record count.
					var tableRecordCountIsSame = _matchEngine.FinalScoresGroupsTable.RecordCount ==
					                             (view.GridControl.DataSource as VirtualListDynamic).Values.RecordCount;
					var origData = ( _matchEngine.FinalScoresGroupsTable as Data.UndoableOnDriveTable ).GetOriginalData( rowIndex, e.Column.AbsoluteIndex );
					if( tableRecordCountIsSame &&
					    Comparison.CompareObjects( edit, origData ) != 0 )
					{
						e.Appearance.BackColor = Color.Orange;
						e.Appearance.ForeColor = Color.White;
						e.Appearance.Font =
								new Font( e.Appearance.Font,
								          FontStyle.Bold );
					}
					else
					{
						alterDataSourceColorOnSpecificColumns( e,
						                                       datasourceId,
						                                       matchingDatasourceId );
					}
					tag = _matchEngine.FinalScoresGroupsTable.GetTag( e.Column.AbsoluteIndex );
				}
			}
			else
			{
				alterDataSourceColorOnSpecificColumns( e, datasourceId, matchingDatasourceId );
				tag = _matchEngine.FinalPairsView.GetTag( e.Column.AbsoluteIndex );
			}

			// Score columns then get their match definition colour on top of the data source or
			// edit colour set above.
			if( tag is FieldTag )
			{
				var fieldTag = tag as FieldTag;
				if( fieldTag.IsScoreCol )
				{
					ColorizationHelper.ApplyMatchDefinitionColor( e,
					                                              view,
					                                              datasourceId,
					                                              fieldTag,
					                                              edit );
				}
			}
		}
	}

	/// <summary>
	/// The matching-source and matching-record columns are coloured by the matched record's data
	/// source, and every other column by the row's own data source.
	/// </summary>
	private static void alterDataSourceColorOnSpecificColumns( RowCellCustomDrawEventArgs e,
	                                                           int datasourceId,
	                                                           int matchingDatasourceId )
	{
		if( e.Column.FieldName == MatchEngine.MatchingDataSourceFieldName
		    || e.Column.FieldName == MatchEngine.MatchingRecordFieldName )
		{
			ColorizationHelper.ApplyDataSetColor( e, matchingDatasourceId );
		}
		else
		{
			ColorizationHelper.ApplyDataSetColor( e, datasourceId );
		}
	}

	/// <summary>
	/// Undo btn
	/// </summary>
	private void undoSimpleButton_Click( object sender,
	                                     EventArgs e )
	{
		// The project is marked as changed before the undo is applied; the grid is refreshed
		// afterwards so the restored values and highlight colours show.
		this._projectInfo?.OnProjectChanged();
		this._matchEngine.UndoableFinalScoresGroupsTable.Undo();

		this.showUndolevel();
		this.groupsGridView.RefreshData();
	}

	/// <summary>
	/// Redo btn
	/// </summary>
	private void redoSimpleButton_Click( object sender,
	                                     EventArgs e )
	{
		this._projectInfo?.OnProjectChanged();
		this._matchEngine.UndoableFinalScoresGroupsTable.Redo();

		this.showUndolevel();
		this.groupsGridView.RefreshData();
	}

	/// <summary>
	/// Undo All btn
	/// </summary>
	private void undoAllSimpleButton_Click( object sender,
	                                        EventArgs e )
	{
		this._projectInfo?.OnProjectChanged();
		// Undoes one step at a time until the table reports no more undo steps, under a single
		// project-changed notification.
		while( this._matchEngine.UndoableFinalScoresGroupsTable.PossibleUndoCount > 0 )
			this._matchEngine.UndoableFinalScoresGroupsTable.Undo();

		this.showUndolevel();
		this.groupsGridView.RefreshData();
	}


	private void groupsGridView_CellValueChanging( object sender,
	                                               CellValueChangedEventArgs e )
	{
		// The edited value is written to the groups table as it changes, at the data-source row
		// index, so sorting and filtering do not send it to the wrong record.
		if( MiscRoutines.IsDataRowHandle( e.RowHandle ) )
		{
			int row = this.groupsGridView.GetDataSourceRowIndex( e.RowHandle );

			this._matchEngine.FinalScoresGroupsTable.SetData( e.Value,
			                                                  row,
			                                                  e.Column.AbsoluteIndex );
			this.groupsGridView.RefreshData();
		}
	}

	private void exportPairsSimpleButton_Click( object sender,
	                                            EventArgs e )
	{
		// Passes both the table and the view, so the export has the data and the grid it is shown
		// in.
		ExportFormHelper.Export( this._matchEngine.FinalPairsView,
		                         this.pairsRecordsGridView,
		                         new SourceDb[] { SourceDb.VelviNexProject } );
	}

	private void exportGroupsSimpleButton_Click( object sender,
	                                             EventArgs e )
	{
		ExportFormHelper.Export( this._matchEngine.FinalScoresGroupsTable,
		                         this.groupsGridView,
		                         new SourceDb[] { SourceDb.VelviNexProject } );
	}

	private void groupsGridControl_MouseDown( object sender,
	                                          MouseEventArgs e )
	{
		this._hitInfo = this.groupsGridView.CalcHitInfo( new Point( e.X, e.Y ) );
		// Negative row handles, which DevExpress uses for group rows and misses, clear the hit so
		// no drag can start from them.
		if( this._hitInfo.RowHandle < 0 )
			this._hitInfo = null;
	}

	private void groupsGridControl_MouseMove( object sender,
	                                          MouseEventArgs e )
	{
		if( this._hitInfo == null )
			return;

		if( e.Button != MouseButtons.Left )
			return;

		// A drag begins only after the left-button pointer leaves a system drag-size box centred
		// on the press point; with a 4x4 size this is the box from press - 2 to press + 2 on each
		// axis.
		Rectangle dragBox =
				new Rectangle( new Point( this._hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
				                          this._hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2 ),
				               SystemInformation.DragSize );

		if( ( !dragBox.Contains( new Point( e.X, e.Y ) ) && this._hitInfo.InRow ) )
		{
			// The payload carries the source row handle and the grid, which GetDragObject unpacks
			// on drop.
			this.groupsGridControl.DoDragDrop(
					new object[] { this._hitInfo.RowHandle,
							this.groupsGridControl },
					DragDropEffects.All );
		}
	}

	private int GetDragObject( object sender,
	                           IDataObject data )
	{
		// Returns -2 for a foreign payload or a target other than the groups grid, -1 when the
		// first item is not an int, and otherwise the dragged row handle. Callers reject any
		// negative value.
		object[] dropObject = data.GetData( typeof( object[] ) ) as object[];
		if( dropObject == null )
			return -2;
		if( !sender.Equals( this.groupsGridControl ) )
			return -2;
		if( dropObject[ 0 ] is int )
			return (int)dropObject[ 0 ];

		return -1;
	}

	private void gridControl_DragOver( object sender,
	                                   DragEventArgs e )
	{
		GridHitInfo hit = this.groupsGridView.CalcHitInfo( this.groupsGridControl.PointToClient( new Point( e.X,
		                                                                                                   e.Y ) ) );
		int dragIndex = this.GetDragObject( sender,
		                                    e.Data );

		// A move is offered only over a row other than the one being dragged.
		if( hit.InRow && dragIndex >= 0 && dragIndex != hit.RowHandle )
		{
			e.Effect = DragDropEffects.Move;
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	private void gridControl_DragDrop( object sender,
	                                   DragEventArgs e )
	{
		GridHitInfo hit = this.groupsGridView.CalcHitInfo( this.groupsGridControl.PointToClient( new Point( e.X,
		                                                                                                   e.Y ) ) );
		int dragIndex = this.GetDragObject( sender,
		                                    e.Data );

		if( dragIndex < 0 )
			return;

		// The dragged handle and the drop handle are both turned into data-source indexes before
		// the table is read or written.
		int currentDataIndex = this.groupsGridView.GetDataSourceRowIndex( dragIndex );

		if( hit.InRow )
		{
			int dropHandle = hit.RowHandle;
			int dropIndex = this.groupsGridView.GetDataSourceRowIndex( dropHandle );

			if( dropIndex >= 0 && currentDataIndex != dropIndex )
			{
				// Copies column 1 of the drop record into the dragged record. This is the column
				// the Paint handler reads as the group number in the groups layout, so the dragged
				// record joins the drop record's group.
				int dropMatchResFlag = (int)this._matchEngine.FinalScoresGroupsTable.GetData( dropIndex,
				                                                                               1 );
				// A new undo log is started before the write, so the move can be undone on its
				// own.
				this._matchEngine.UndoableFinalScoresGroupsTable.StartNewLog();
				this._matchEngine.FinalScoresGroupsTable.SetData( dropMatchResFlag, currentDataIndex, 1 );

				this.groupsGridView.RefreshData();

				this.showUndolevel();
			}
		}
	}

	private void gridView_ShowingEditor( object sender,
	                                     CancelEventArgs e )
	{
		// While a mouse button is down and drag-drop mode is checked, editing is cancelled so the
		// press can start a drag; editors opened from the keyboard are not affected.
		if( !Control.MouseButtons.Equals( MouseButtons.None ) )
		{
			e.Cancel = this.dragDropCheckEdit.Checked;
		}
	}

	private void groupsGridControl_Paint( object sender,
	                                      PaintEventArgs e )
	{
		// Lines are drawn in line with the group selection color.
		var gridView = (sender as GridControl).ViewCollection[ 0 ] as GridView;

		// Avoid problems with boundaries (row highlighting)
		// when custom sorting or filtering is applied
		if( gridView.SortedColumns.Count > 0
		    || gridView.FilteredColumnsCount > 0 )
			return;

		// Borders compare each record with the next one by data-source index, which only matches
		// screen order while no sort or filter is active.
		GridViewInfo gridViewInfo = gridView.GetViewInfo() as GridViewInfo;

		Pen vertLinePen;
		Point p1 = Point.Empty;
		Point p2 = Point.Empty;
		if( HideVert || HideHorz )
		{
			// Draw data selection borders
			for( int rIndex = 0; rIndex < gridViewInfo.RowsInfo.Count; rIndex++ )
			{
				GridRowInfo row = gridViewInfo.RowsInfo[ rIndex ];
				// The last visible row and group rows are skipped.
				if( rIndex != gridViewInfo.RowsInfo.Count - 1 && !row.IsGroupRow )
				{

					int dataIndex = gridView.GetDataSourceRowIndex( row.RowHandle );
					if( dataIndex >= 0 )
					{

						int set;
						int group, nextGroup = -1;

						// In the groups layout the group number is read from column 1 and the data
						// set from column 3; in the other layout the group comes from column 0.
						if( gridView.Columns.ColumnByFieldName( MatchEngine.MatchingDataSourceFieldName ).AbsoluteIndex == 6 )
						{ // Detail 
							set =
									(int)( ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.GetData( dataIndex,
									                                                                                 3 ) );
							group =
									(int)( ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.GetData( dataIndex,
									                                                                                 1 ) );
							if( dataIndex < ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.RecordCount - 1 )
								nextGroup =
										(int)( ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.GetData( dataIndex + 1,
										                                                                                 1 ) );
						}
						else
						{  // Group
							set =
									(int)( ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.GetData( dataIndex,
									                                                                                 3 ) );
							group =
									(int)( ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.GetData( dataIndex,
									                                                                                 0 ) );
							if( dataIndex < ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.RecordCount - 1 )
								nextGroup =
										(int)( ( gridView.GridControl.DataSource as VirtualListDynamic ).Values.GetData( dataIndex + 1,
										                                                                                 0 ) );
						}

						Pen groupPen = new Pen( ColorizationHelper.DataSetsColors[ set ].BackColor );

						// A black border marks a record followed by a higher group number. For
						// groups 5, 5, 7 the second row gets the black line and the first keeps
						// its data set colour; the last record keeps nextGroup at -1 and is never
						// black.
						if( nextGroup > group )
						{
							// end of a non-singular group 
							groupPen = new Pen( Color.Black );
						}
						else
							groupPen = new Pen( ColorizationHelper.DataSetsColors[ set ].BackColor );

						// The focused row's lines are blue whatever group it belongs to; every
						// line is 2 wide.
						if( row.RowHandle == gridView.FocusedRowHandle )
							vertLinePen = new Pen( Color.Blue );
						else
							vertLinePen = groupPen;

						vertLinePen.Width = 2;

						if( HideVert )
						{
							foreach( GridColumn column in gridView.VisibleColumns )
							{
								p1 = new Point( gridViewInfo.ColumnsInfo[ column ].Bounds.Right - 1, row.Bounds.Y );
								p2 = new Point( gridViewInfo.ColumnsInfo[ column ].Bounds.Right - 1,
								                row.Bounds.Bottom - 2 );

								e.Graphics.DrawLine( vertLinePen, p1, p2 );

							}
						}
						if( HideHorz )
						{
							// The line under a row is skipped when the next visible row is a group
							// row, so group headers are not underlined.
							var rowInfoBelow = gridViewInfo.RowsInfo.FindRowByVisibleIndex( row.VisibleIndex + 1 );
							if(rowInfoBelow == null || !rowInfoBelow.IsGroupRow)
								foreach( GridColumn column in gridView.VisibleColumns )
								{
									if( gridViewInfo.ColumnsInfo[ column ] != null )
									{
										p1 = new Point( gridViewInfo.ColumnsInfo[ column ].Bounds.Right, row.Bounds.Bottom - 1 );
										p2 = new Point( gridViewInfo.ColumnsInfo[ column ].Bounds.Left, row.Bounds.Bottom - 1 );

										e.Graphics.DrawLine( vertLinePen, p1, p2 );
									}
								}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Wired to both radio buttons, so one switch calls it twice; both calls read allRadioButton
	/// and give the same result.
	/// </summary>
	private void compactRadioButton_CheckedChanged( object sender,
	                                                EventArgs e )
	{
		this.showHideColumns( this.groupsGridView );
		this.showHideColumns( this.pairsRecordsGridView );
	}

	private void scoresCheckBox_CheckedChanged( object sender,
	                                            EventArgs e )
	{
		// The null-conditional calls pass a null table when no engine is set; the reordering then
		// relies on the views having no columns.
		this.scoreColumnsNextToData( this.groupsGridView,
		                             this._matchEngine?.FinalScoresGroupsTable );
		this.scoreColumnsNextToData( this.pairsRecordsGridView, _matchEngine?.FinalPairsView );

		this.groupsMatchingStatsUserControl.SetScoresNextToColumn();
		this.pairsMatchingStatsUserControl.SetScoresNextToColumn();
	}

	private void profileSimpleButton_Click( object sender,
	                                        EventArgs e )
	{
		// Opens the profiler on the groups table, titled with the project name plus " profiled".
		ProfileGUI.CreateProfilerForm( this._projectInfo.ProjectName,
		                               this._matchEngine.FinalScoresGroupsTable,
		                               this._projectInfo.ProjectName + " profiled",
		                               false );
	}

	private void simpleButton1_Click( object sender,
	                                  EventArgs e )
	{
		// Wired to the pairs profile button; profiles the pairs view in the same way.
		ProfileGUI.CreateProfilerForm( this._projectInfo.ProjectName,
		                               this._matchEngine.FinalPairsView,
		                               this._projectInfo.ProjectName + " profiled",
		                               false );
	}

	private void GenerateSummaryReport()
	{
		if( this.ResultsAreAvailable() )
		{
			// A fresh preview localizer is set before each report so the preview window uses it.
			PreviewLocalizer.Active = new PrintPreviewLocalizer();

			using( ReportsXtraForm f = new ReportsXtraForm() )
			{
				// put form in front, but not on top so other windows can still be in front
				f.Show();
				Application.DoEvents();

				bool draw = f.DrawReports( this._matchEngine, this._projectInfo );

				f.Visible = false;
				if( draw )
				{
					f.ShowDialog();
				}
			}
		}
		else
		{
			XtraMessageBox.Show(Globalization.Localizer.PopUps.NoMatchResults.Text,
			                    Globalization.Localizer.PopUps.NoMatchResults.Caption,
			                    MessageBoxButtons.OK,
			                    MessageBoxIcon.Warning );
		}
	}

	private void summaryReportSimpleButton_Click( object sender,
	                                              EventArgs e )
	{
		// Handler for the groups tab report button; the pairs tab button uses the next handler,
		// which does the same.
		this.GenerateSummaryReport();
	}

	private void summaryReportSimpleButton1_Click( object sender,
	                                               EventArgs e )
	{
		this.GenerateSummaryReport();
	}

	private void reportHistorySimpleButton_Click( object sender,
	                                              EventArgs e )
	{
		this.OpenSummaryReport();
	}

	private void OpenSummaryReport()
	{
		// The list form is created before the history check; with no saved reports only the
		// message box is shown.
		ReportsListForm reportsListForm = new ReportsListForm( this._projectInfo );

		ReportsListHelper reportsListHelper = new ReportsListHelper();
		DataTable dataTable = reportsListHelper.GetReports( this._projectInfo.ProjectName );

		if(dataTable.Rows == null || dataTable.Rows.Count == 0)
		{
			MessageBox.Show( gardelio.Globalization.Localizer.PopUps.NoSavedReports.Text, gardelio.Globalization.Localizer.PopUps.NoSavedReports.Caption,
				MessageBoxButtons.OK, MessageBoxIcon.Information );
			return;
		}

		reportsListForm.Populate( dataTable );

		reportsListForm.Text =
				Globalization.Localizer.ReportsListForm.TitleText + " " + this._projectInfo.ProjectName;
		reportsListForm.ShowDialog();
	}

	private void EnableNecessaryColumns( GridViewFilteredExport gridView )
	{
		// Matching is by column Name, not FieldName, and ignores case. A column becomes editable
		// only when its name is "col" plus one of the three static field names; every other column
		// is read-only.
		var allowedColumnNames = new List<string>();
		allowedColumnNames.Add( ( "col" + PreviewFinalResultsStaticFields.SimilarityScore ).ToUpper() );
		allowedColumnNames.Add( ( "col" + PreviewFinalResultsStaticFields.Scores ).ToUpper() );
		allowedColumnNames.Add( ( "col" + PreviewFinalResultsStaticFields.DiscoverIdentify ).ToUpper() );

		foreach( GridColumn column in gridView.Columns )
		{
			if( allowedColumnNames.Contains( column.Name.ToUpper() ) )
			{
				column.OptionsColumn.AllowEdit = true;
				column.OptionsColumn.ReadOnly = false;
			}
			else
			{
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.ReadOnly = true;
			}
		}
	}

	/// <summary>
	/// Refreshes and refits the groups grid so cells show the current aliases.
	/// </summary>
	private void SetAliasesAsDisplayNames()
	{
		this.groupsGridView.RefreshData();
		MiscRoutines.BestFitColumns(this.groupsGridView, 50);
	}

	internal void RefreshDataSourceNames( object sender,
	                                      AliasChangedEventArgs e )
	{
		this.SetAliasesAsDisplayNames();

		// The legend is redrawn under the same pairs-view condition the MatchEngine setter uses
		// before drawing it.
		if( this._matchEngine != null
		    && this._matchEngine.FinalPairsView != null
		    && this._matchEngine.FinalPairsView.ColumnCount > 0
		    && this._matchEngine.FinalPairsView.RecordCount > 0 )
		{
			this.DrawLegend();
		}
	}

	/// <summary>
	/// Requires an assigned project, which is used without a null check. The warning label can be
	/// shown here but is hidden only by the MatchEngine setter.
	/// </summary>
	void IActivatable.Activate()
	{
		this.SetButtonsEnabledState();
		if( !this._projectInfo.ResultsInSyncWithSavedDefinition
		    || !this._projectInfo.AreTheInputDataAndMatchResultConsistent )
			resultsNotInSyncLlabelControl.Visible = true;
	}

	protected override void Dispose( bool disposing )
	{
		// Disposes the container holding the child components before the base disposal.
		if( disposing && ( this.components != null ) )
			this.components.Dispose();

		base.Dispose( disposing );
	}

	#region Component Designer generated code

	/// <summary>
	/// Builds the tabs, grids and panels from resources and wires handlers. The groups grid gets
	/// drag/drop, mouse, paint, cell-draw, editor and value-change handlers, while the pairs grid
	/// gets only paint and cell-draw. Compact mode starts checked and the pairs statistics tab
	/// starts hidden.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchingResultsControl));
		this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
		this.groupsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.groupsGridControl = new DevExpress.XtraGrid.GridControl();
		this.groupsGridView = new gardelio.XtraComponents.GridViewFilteredExport();
		this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
		this.datasourceLegendControl = new gardelio.Colors.LegendControl();
		this.dragDropCheckEdit = new DevExpress.XtraEditors.CheckEdit();
		this.reportHistoryBtn = new DevExpress.XtraEditors.SimpleButton();
		this.profileSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.exportGroupsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.redoSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.undoAllSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.undoSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.pairsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.pairsRecordsGridControl = new DevExpress.XtraGrid.GridControl();
		this.pairsRecordsGridView = new gardelio.XtraComponents.GridViewFilteredExport();
		this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
		this.winnerPanel = new DevExpress.XtraEditors.PanelControl();
		this.winnerLbl2 = new DevExpress.XtraEditors.LabelControl();
		this.summaryReportBtn2 = new DevExpress.XtraEditors.SimpleButton();
		this.profilePairsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.exportPairsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
		this.statsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
		this.matchingTimesXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.gridControlMatchingTimes = new DevExpress.XtraGrid.GridControl();
		this.gridViewMatchingTimes = new gardelio.XtraComponents.GridViewFilteredExport();
		this.groupsStatsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.groupsMatchingStatsUserControl = new gardelio.Engine.Stats.MatchingStatsUserControl();
		this.pairsStatsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.pairsMatchingStatsUserControl = new gardelio.Engine.Stats.MatchingStatsUserControl();
		this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
		this.resultsNotInSyncLlabelControl = new DevExpress.XtraEditors.LabelControl();
		this.scoresCheckBox = new System.Windows.Forms.CheckBox();
		this.allRadioButton = new System.Windows.Forms.RadioButton();
		this.compactRadioButton = new System.Windows.Forms.RadioButton();
		this.definitonsLegendControl = new gardelio.Colors.LegendControl();
		this.winnerLbl1 = new DevExpress.XtraEditors.LabelControl();
		this.winnerPanel1 = new DevExpress.XtraEditors.PanelControl();
		this.summaryReportBtn1 = new DevExpress.XtraEditors.SimpleButton();
		((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
		this.mainXtraTabControl.SuspendLayout();
		this.groupsXtraTabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.groupsGridControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.groupsGridView)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
		this.panelControl2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dragDropCheckEdit.Properties)).BeginInit();
		this.pairsXtraTabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pairsRecordsGridControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pairsRecordsGridView)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
		this.panelControl3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.winnerPanel)).BeginInit();
		this.winnerPanel.SuspendLayout();
		this.statsXtraTabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
		this.xtraTabControl.SuspendLayout();
		this.matchingTimesXtraTabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.gridControlMatchingTimes)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gridViewMatchingTimes)).BeginInit();
		this.groupsStatsXtraTabPage.SuspendLayout();
		this.pairsStatsXtraTabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
		this.panelControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.winnerPanel1)).BeginInit();
		this.winnerPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// mainXtraTabControl
		// 
		resources.ApplyResources(this.mainXtraTabControl, "mainXtraTabControl");
		this.mainXtraTabControl.Name = "mainXtraTabControl";
		this.mainXtraTabControl.SelectedTabPage = this.groupsXtraTabPage;
		this.mainXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.groupsXtraTabPage,
				this.pairsXtraTabPage,
				this.statsXtraTabPage});
		// 
		// groupsXtraTabPage
		// 
		resources.ApplyResources(this.groupsXtraTabPage, "groupsXtraTabPage");
		this.groupsXtraTabPage.Controls.Add(this.groupsGridControl);
		this.groupsXtraTabPage.Controls.Add(this.panelControl2);
		this.groupsXtraTabPage.Name = "groupsXtraTabPage";
		// 
		// groupsGridControl
		// 
		resources.ApplyResources(this.groupsGridControl, "groupsGridControl");
		this.groupsGridControl.AllowDrop = true;
		this.groupsGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("groupsGridControl.EmbeddedNavigator.AccessibleDescription");
		this.groupsGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("groupsGridControl.EmbeddedNavigator.AccessibleName");
		this.groupsGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("groupsGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
		this.groupsGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupsGridControl.EmbeddedNavigator.Anchor")));
		this.groupsGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupsGridControl.EmbeddedNavigator.BackgroundImage")));
		this.groupsGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("groupsGridControl.EmbeddedNavigator.BackgroundImageLayout")));
		this.groupsGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupsGridControl.EmbeddedNavigator.ImeMode")));
		this.groupsGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("groupsGridControl.EmbeddedNavigator.MaximumSize")));
		this.groupsGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("groupsGridControl.EmbeddedNavigator.TextLocation")));
		this.groupsGridControl.EmbeddedNavigator.ToolTip = resources.GetString("groupsGridControl.EmbeddedNavigator.ToolTip");
		this.groupsGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("groupsGridControl.EmbeddedNavigator.ToolTipIconType")));
		this.groupsGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("groupsGridControl.EmbeddedNavigator.ToolTipTitle");
		this.groupsGridControl.MainView = this.groupsGridView;
		this.groupsGridControl.Name = "groupsGridControl";
		this.groupsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.groupsGridView});
		this.groupsGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl_DragDrop);
		this.groupsGridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl_DragOver);
		this.groupsGridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.groupsGridControl_Paint);
		this.groupsGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.groupsGridControl_MouseDown);
		this.groupsGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupsGridControl_MouseMove);
		// 
		// groupsGridView
		// 
		this.groupsGridView.Appearance.HeaderPanel.FontSizeDelta = ((int)(resources.GetObject("groupsGridView.Appearance.HeaderPanel.FontSizeDelta")));
		this.groupsGridView.Appearance.HeaderPanel.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("groupsGridView.Appearance.HeaderPanel.FontStyleDelta")));
		this.groupsGridView.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupsGridView.Appearance.HeaderPanel.GradientMode")));
		this.groupsGridView.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("groupsGridView.Appearance.HeaderPanel.Image")));
		this.groupsGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
		this.groupsGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		resources.ApplyResources(this.groupsGridView, "groupsGridView");
		this.groupsGridView.ColumnPanelRowHeight = 48;
		this.groupsGridView.GridControl = this.groupsGridControl;
		this.groupsGridView.GridSelectionControl = null;
		this.groupsGridView.Name = "groupsGridView";
		this.groupsGridView.OptionsView.ColumnAutoWidth = false;
		this.groupsGridView.OptionsView.ShowGroupPanel = false;
		this.groupsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
		this.groupsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
		this.groupsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.groupsGridView_CellValueChanging);
		// 
		// panelControl2
		// 
		resources.ApplyResources(this.panelControl2, "panelControl2");
		this.panelControl2.Controls.Add(this.winnerPanel1);
		this.panelControl2.Controls.Add(this.definitonsLegendControl);
		this.panelControl2.Controls.Add(this.datasourceLegendControl);
		this.panelControl2.Controls.Add(this.dragDropCheckEdit);
		this.panelControl2.Controls.Add(this.reportHistoryBtn);
		this.panelControl2.Controls.Add(this.summaryReportBtn1);
		this.panelControl2.Controls.Add(this.profileSimpleButton);
		this.panelControl2.Controls.Add(this.exportGroupsSimpleButton);
		this.panelControl2.Controls.Add(this.redoSimpleButton);
		this.panelControl2.Controls.Add(this.undoAllSimpleButton);
		this.panelControl2.Controls.Add(this.undoSimpleButton);
		this.panelControl2.Name = "panelControl2";
		// 
		// datasourceLegendControl
		// 
		resources.ApplyResources(this.datasourceLegendControl, "datasourceLegendControl");
		this.datasourceLegendControl.Name = "datasourceLegendControl";
		// 
		// dragDropCheckEdit
		// 
		resources.ApplyResources(this.dragDropCheckEdit, "dragDropCheckEdit");
		this.dragDropCheckEdit.Name = "dragDropCheckEdit";
		this.dragDropCheckEdit.Properties.AccessibleDescription = resources.GetString("dragDropCheckEdit.Properties.AccessibleDescription");
		this.dragDropCheckEdit.Properties.AccessibleName = resources.GetString("dragDropCheckEdit.Properties.AccessibleName");
		this.dragDropCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("dragDropCheckEdit.Properties.AutoHeight")));
		this.dragDropCheckEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.dragDropCheckEdit.Properties.Caption = resources.GetString("dragDropCheckEdit.Properties.Caption");
		this.dragDropCheckEdit.Properties.DisplayValueChecked = resources.GetString("dragDropCheckEdit.Properties.DisplayValueChecked");
		this.dragDropCheckEdit.Properties.DisplayValueGrayed = resources.GetString("dragDropCheckEdit.Properties.DisplayValueGrayed");
		this.dragDropCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("dragDropCheckEdit.Properties.DisplayValueUnchecked");
		this.dragDropCheckEdit.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("dragDropCheckEdit.Properties.GlyphVerticalAlignment")));
		// 
		// reportHistoryBtn
		// 
		resources.ApplyResources(this.reportHistoryBtn, "reportHistoryBtn");
		this.reportHistoryBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.reportHistoryBtn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("reportHistoryBtn.ImageOptions.Image")));
		this.reportHistoryBtn.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		this.reportHistoryBtn.Name = "reportHistoryBtn";
		this.reportHistoryBtn.Click += new System.EventHandler(this.reportHistorySimpleButton_Click);
		// 
		// profileSimpleButton
		// 
		resources.ApplyResources(this.profileSimpleButton, "profileSimpleButton");
		this.profileSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.profileSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("profileSimpleButton.ImageOptions.Image")));
		this.profileSimpleButton.Name = "profileSimpleButton";
		this.profileSimpleButton.Click += new System.EventHandler(this.profileSimpleButton_Click);
		// 
		// exportGroupsSimpleButton
		// 
		resources.ApplyResources(this.exportGroupsSimpleButton, "exportGroupsSimpleButton");
		this.exportGroupsSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.exportGroupsSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("exportGroupsSimpleButton.ImageOptions.Image")));
		this.exportGroupsSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		this.exportGroupsSimpleButton.Name = "exportGroupsSimpleButton";
		this.exportGroupsSimpleButton.Click += new System.EventHandler(this.exportGroupsSimpleButton_Click);
		// 
		// redoSimpleButton
		// 
		resources.ApplyResources(this.redoSimpleButton, "redoSimpleButton");
		this.redoSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.redoSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("redoSimpleButton.ImageOptions.Image")));
		this.redoSimpleButton.Name = "redoSimpleButton";
		this.redoSimpleButton.Click += new System.EventHandler(this.redoSimpleButton_Click);
		// 
		// undoAllSimpleButton
		// 
		resources.ApplyResources(this.undoAllSimpleButton, "undoAllSimpleButton");
		this.undoAllSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.undoAllSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("undoAllSimpleButton.ImageOptions.Image")));
		this.undoAllSimpleButton.Name = "undoAllSimpleButton";
		this.undoAllSimpleButton.Click += new System.EventHandler(this.undoAllSimpleButton_Click);
		// 
		// undoSimpleButton
		// 
		resources.ApplyResources(this.undoSimpleButton, "undoSimpleButton");
		this.undoSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.undoSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("undoSimpleButton.ImageOptions.Image")));
		this.undoSimpleButton.Name = "undoSimpleButton";
		this.undoSimpleButton.Click += new System.EventHandler(this.undoSimpleButton_Click);
		// 
		// pairsXtraTabPage
		// 
		resources.ApplyResources(this.pairsXtraTabPage, "pairsXtraTabPage");
		this.pairsXtraTabPage.Controls.Add(this.pairsRecordsGridControl);
		this.pairsXtraTabPage.Controls.Add(this.panelControl3);
		this.pairsXtraTabPage.Name = "pairsXtraTabPage";
		// 
		// pairsRecordsGridControl
		// 
		resources.ApplyResources(this.pairsRecordsGridControl, "pairsRecordsGridControl");
		this.pairsRecordsGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("pairsRecordsGridControl.EmbeddedNavigator.AccessibleDescription");
		this.pairsRecordsGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("pairsRecordsGridControl.EmbeddedNavigator.AccessibleName");
		this.pairsRecordsGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
		this.pairsRecordsGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.Anchor")));
		this.pairsRecordsGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.BackgroundImage")));
		this.pairsRecordsGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.BackgroundImageLayout")));
		this.pairsRecordsGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.ImeMode")));
		this.pairsRecordsGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.MaximumSize")));
		this.pairsRecordsGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.TextLocation")));
		this.pairsRecordsGridControl.EmbeddedNavigator.ToolTip = resources.GetString("pairsRecordsGridControl.EmbeddedNavigator.ToolTip");
		this.pairsRecordsGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pairsRecordsGridControl.EmbeddedNavigator.ToolTipIconType")));
		this.pairsRecordsGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("pairsRecordsGridControl.EmbeddedNavigator.ToolTipTitle");
		this.pairsRecordsGridControl.MainView = this.pairsRecordsGridView;
		this.pairsRecordsGridControl.Name = "pairsRecordsGridControl";
		this.pairsRecordsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.pairsRecordsGridView});
		this.pairsRecordsGridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.groupsGridControl_Paint);
		// 
		// pairsRecordsGridView
		// 
		this.pairsRecordsGridView.Appearance.HeaderPanel.FontSizeDelta = ((int)(resources.GetObject("pairsRecordsGridView.Appearance.HeaderPanel.FontSizeDelta")));
		this.pairsRecordsGridView.Appearance.HeaderPanel.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("pairsRecordsGridView.Appearance.HeaderPanel.FontStyleDelta")));
		this.pairsRecordsGridView.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pairsRecordsGridView.Appearance.HeaderPanel.GradientMode")));
		this.pairsRecordsGridView.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("pairsRecordsGridView.Appearance.HeaderPanel.Image")));
		this.pairsRecordsGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
		this.pairsRecordsGridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		resources.ApplyResources(this.pairsRecordsGridView, "pairsRecordsGridView");
		this.pairsRecordsGridView.ColumnPanelRowHeight = 48;
		this.pairsRecordsGridView.GridControl = this.pairsRecordsGridControl;
		this.pairsRecordsGridView.GridSelectionControl = null;
		this.pairsRecordsGridView.Name = "pairsRecordsGridView";
		this.pairsRecordsGridView.OptionsView.ColumnAutoWidth = false;
		this.pairsRecordsGridView.OptionsView.ShowGroupPanel = false;
		this.pairsRecordsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
		// 
		// panelControl3
		// 
		resources.ApplyResources(this.panelControl3, "panelControl3");
		this.panelControl3.Controls.Add(this.winnerPanel);
		this.panelControl3.Controls.Add(this.summaryReportBtn2);
		this.panelControl3.Controls.Add(this.profilePairsSimpleButton);
		this.panelControl3.Controls.Add(this.exportPairsSimpleButton);
		this.panelControl3.Name = "panelControl3";
		// 
		// winnerPanel
		// 
		resources.ApplyResources(this.winnerPanel, "winnerPanel");
		this.winnerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.winnerPanel.Controls.Add(this.winnerLbl2);
		this.winnerPanel.Name = "winnerPanel";
		// 
		// winnerLbl2
		// 
		resources.ApplyResources(this.winnerLbl2, "winnerLbl2");
		this.winnerLbl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("winnerLbl2.Appearance.Font")));
		this.winnerLbl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("winnerLbl2.Appearance.FontSizeDelta")));
		this.winnerLbl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("winnerLbl2.Appearance.FontStyleDelta")));
		this.winnerLbl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("winnerLbl2.Appearance.GradientMode")));
		this.winnerLbl2.Appearance.Image = gardelio.Properties.Resources.cup_16;
		this.winnerLbl2.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.winnerLbl2.Appearance.Options.UseFont = true;
		this.winnerLbl2.Appearance.Options.UseImage = true;
		this.winnerLbl2.Appearance.Options.UseImageAlign = true;
		this.winnerLbl2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
		this.winnerLbl2.Name = "winnerLbl2";
		// 
		// summaryReportBtn2
		// 
		resources.ApplyResources(this.summaryReportBtn2, "summaryReportBtn2");
		this.summaryReportBtn2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.summaryReportBtn2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("summaryReportBtn2.ImageOptions.Image")));
		this.summaryReportBtn2.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		this.summaryReportBtn2.Name = "summaryReportBtn2";
		this.summaryReportBtn2.Click += new System.EventHandler(this.summaryReportSimpleButton1_Click);
		// 
		// profilePairsSimpleButton
		// 
		resources.ApplyResources(this.profilePairsSimpleButton, "profilePairsSimpleButton");
		this.profilePairsSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.profilePairsSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("profilePairsSimpleButton.ImageOptions.Image")));
		this.profilePairsSimpleButton.Name = "profilePairsSimpleButton";
		this.profilePairsSimpleButton.Click += new System.EventHandler(this.simpleButton1_Click);
		// 
		// exportPairsSimpleButton
		// 
		resources.ApplyResources(this.exportPairsSimpleButton, "exportPairsSimpleButton");
		this.exportPairsSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.exportPairsSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("exportPairsSimpleButton.ImageOptions.Image")));
		this.exportPairsSimpleButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		this.exportPairsSimpleButton.Name = "exportPairsSimpleButton";
		this.exportPairsSimpleButton.Click += new System.EventHandler(this.exportPairsSimpleButton_Click);
		// 
		// statsXtraTabPage
		// 
		resources.ApplyResources(this.statsXtraTabPage, "statsXtraTabPage");
		this.statsXtraTabPage.Controls.Add(this.xtraTabControl);
		this.statsXtraTabPage.Name = "statsXtraTabPage";
		// 
		// xtraTabControl
		// 
		resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
		this.xtraTabControl.Name = "xtraTabControl";
		this.xtraTabControl.SelectedTabPage = this.matchingTimesXtraTabPage;
		this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.matchingTimesXtraTabPage,
				this.groupsStatsXtraTabPage,
				this.pairsStatsXtraTabPage});
		// 
		// matchingTimesXtraTabPage
		// 
		resources.ApplyResources(this.matchingTimesXtraTabPage, "matchingTimesXtraTabPage");
		this.matchingTimesXtraTabPage.Controls.Add(this.gridControlMatchingTimes);
		this.matchingTimesXtraTabPage.Name = "matchingTimesXtraTabPage";
		// 
		// gridControlMatchingTimes
		// 
		resources.ApplyResources(this.gridControlMatchingTimes, "gridControlMatchingTimes");
		this.gridControlMatchingTimes.AllowDrop = true;
		this.gridControlMatchingTimes.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlMatchingTimes.EmbeddedNavigator.AccessibleDescription");
		this.gridControlMatchingTimes.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlMatchingTimes.EmbeddedNavigator.AccessibleName");
		this.gridControlMatchingTimes.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.AllowHtmlTextInToolTip")));
		this.gridControlMatchingTimes.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.Anchor")));
		this.gridControlMatchingTimes.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.BackgroundImage")));
		this.gridControlMatchingTimes.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.BackgroundImageLayout")));
		this.gridControlMatchingTimes.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.ImeMode")));
		this.gridControlMatchingTimes.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.MaximumSize")));
		this.gridControlMatchingTimes.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.TextLocation")));
		this.gridControlMatchingTimes.EmbeddedNavigator.ToolTip = resources.GetString("gridControlMatchingTimes.EmbeddedNavigator.ToolTip");
		this.gridControlMatchingTimes.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlMatchingTimes.EmbeddedNavigator.ToolTipIconType")));
		this.gridControlMatchingTimes.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlMatchingTimes.EmbeddedNavigator.ToolTipTitle");
		this.gridControlMatchingTimes.MainView = this.gridViewMatchingTimes;
		this.gridControlMatchingTimes.Name = "gridControlMatchingTimes";
		this.gridControlMatchingTimes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewMatchingTimes});
		// 
		// gridViewMatchingTimes
		// 
		this.gridViewMatchingTimes.Appearance.HeaderPanel.FontSizeDelta = ((int)(resources.GetObject("gridViewMatchingTimes.Appearance.HeaderPanel.FontSizeDelta")));
		this.gridViewMatchingTimes.Appearance.HeaderPanel.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("gridViewMatchingTimes.Appearance.HeaderPanel.FontStyleDelta")));
		this.gridViewMatchingTimes.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewMatchingTimes.Appearance.HeaderPanel.GradientMode")));
		this.gridViewMatchingTimes.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewMatchingTimes.Appearance.HeaderPanel.Image")));
		this.gridViewMatchingTimes.Appearance.HeaderPanel.Options.UseTextOptions = true;
		this.gridViewMatchingTimes.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		resources.ApplyResources(this.gridViewMatchingTimes, "gridViewMatchingTimes");
		this.gridViewMatchingTimes.ColumnPanelRowHeight = 48;
		this.gridViewMatchingTimes.GridControl = this.gridControlMatchingTimes;
		this.gridViewMatchingTimes.GridSelectionControl = null;
		this.gridViewMatchingTimes.Name = "gridViewMatchingTimes";
		this.gridViewMatchingTimes.OptionsView.ColumnAutoWidth = false;
		this.gridViewMatchingTimes.OptionsView.ShowGroupPanel = false;
		// 
		// groupsStatsXtraTabPage
		// 
		resources.ApplyResources(this.groupsStatsXtraTabPage, "groupsStatsXtraTabPage");
		this.groupsStatsXtraTabPage.Controls.Add(this.groupsMatchingStatsUserControl);
		this.groupsStatsXtraTabPage.Name = "groupsStatsXtraTabPage";
		// 
		// groupsMatchingStatsUserControl
		// 
		resources.ApplyResources(this.groupsMatchingStatsUserControl, "groupsMatchingStatsUserControl");
		this.groupsMatchingStatsUserControl.MatchEngine = null;
		this.groupsMatchingStatsUserControl.MatchingResultsStats = null;
		this.groupsMatchingStatsUserControl.Name = "groupsMatchingStatsUserControl";
		this.groupsMatchingStatsUserControl.StatsKind = MatchingResultsStats.Kind.Groups;
		// 
		// pairsStatsXtraTabPage
		// 
		resources.ApplyResources(this.pairsStatsXtraTabPage, "pairsStatsXtraTabPage");
		this.pairsStatsXtraTabPage.Controls.Add(this.pairsMatchingStatsUserControl);
		this.pairsStatsXtraTabPage.Name = "pairsStatsXtraTabPage";
		this.pairsStatsXtraTabPage.PageVisible = false;
		// 
		// pairsMatchingStatsUserControl
		// 
		resources.ApplyResources(this.pairsMatchingStatsUserControl, "pairsMatchingStatsUserControl");
		this.pairsMatchingStatsUserControl.MatchEngine = null;
		this.pairsMatchingStatsUserControl.MatchingResultsStats = null;
		this.pairsMatchingStatsUserControl.Name = "pairsMatchingStatsUserControl";
		this.pairsMatchingStatsUserControl.StatsKind = MatchingResultsStats.Kind.Groups;
		// 
		// panelControl1
		// 
		resources.ApplyResources(this.panelControl1, "panelControl1");
		this.panelControl1.Controls.Add(this.resultsNotInSyncLlabelControl);
		this.panelControl1.Controls.Add(this.scoresCheckBox);
		this.panelControl1.Controls.Add(this.allRadioButton);
		this.panelControl1.Controls.Add(this.compactRadioButton);
		this.panelControl1.Name = "panelControl1";
		// 
		// resultsNotInSyncLlabelControl
		// 
		resources.ApplyResources(this.resultsNotInSyncLlabelControl, "resultsNotInSyncLlabelControl");
		this.resultsNotInSyncLlabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resultsNotInSyncLlabelControl.Appearance.Font")));
		this.resultsNotInSyncLlabelControl.Appearance.FontSizeDelta = ((int)(resources.GetObject("resultsNotInSyncLlabelControl.Appearance.FontSizeDelta")));
		this.resultsNotInSyncLlabelControl.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resultsNotInSyncLlabelControl.Appearance.FontStyleDelta")));
		this.resultsNotInSyncLlabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resultsNotInSyncLlabelControl.Appearance.ForeColor")));
		this.resultsNotInSyncLlabelControl.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resultsNotInSyncLlabelControl.Appearance.GradientMode")));
		this.resultsNotInSyncLlabelControl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resultsNotInSyncLlabelControl.Appearance.Image")));
		this.resultsNotInSyncLlabelControl.Appearance.Options.UseFont = true;
		this.resultsNotInSyncLlabelControl.Appearance.Options.UseForeColor = true;
		this.resultsNotInSyncLlabelControl.Name = "resultsNotInSyncLlabelControl";
		// 
		// scoresCheckBox
		// 
		resources.ApplyResources(this.scoresCheckBox, "scoresCheckBox");
		this.scoresCheckBox.Name = "scoresCheckBox";
		this.scoresCheckBox.UseVisualStyleBackColor = true;
		this.scoresCheckBox.CheckedChanged += new System.EventHandler(this.scoresCheckBox_CheckedChanged);
		// 
		// allRadioButton
		// 
		resources.ApplyResources(this.allRadioButton, "allRadioButton");
		this.allRadioButton.Name = "allRadioButton";
		this.allRadioButton.UseVisualStyleBackColor = true;
		this.allRadioButton.CheckedChanged += new System.EventHandler(this.compactRadioButton_CheckedChanged);
		// 
		// compactRadioButton
		// 
		resources.ApplyResources(this.compactRadioButton, "compactRadioButton");
		this.compactRadioButton.Checked = true;
		this.compactRadioButton.Name = "compactRadioButton";
		this.compactRadioButton.TabStop = true;
		this.compactRadioButton.UseVisualStyleBackColor = true;
		this.compactRadioButton.CheckedChanged += new System.EventHandler(this.compactRadioButton_CheckedChanged);
		// 
		// definitonsLegendControl
		// 
		resources.ApplyResources(this.definitonsLegendControl, "definitonsLegendControl");
		this.definitonsLegendControl.Name = "definitonsLegendControl";
		// 
		// winnerLbl1
		// 
		resources.ApplyResources(this.winnerLbl1, "winnerLbl1");
		this.winnerLbl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("winnerLbl1.Appearance.Font")));
		this.winnerLbl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("winnerLbl1.Appearance.FontSizeDelta")));
		this.winnerLbl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("winnerLbl1.Appearance.FontStyleDelta")));
		this.winnerLbl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("winnerLbl1.Appearance.GradientMode")));
		this.winnerLbl1.Appearance.Image = gardelio.Properties.Resources.cup_16;
		this.winnerLbl1.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.winnerLbl1.Appearance.Options.UseFont = true;
		this.winnerLbl1.Appearance.Options.UseImage = true;
		this.winnerLbl1.Appearance.Options.UseImageAlign = true;
		this.winnerLbl1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
		this.winnerLbl1.Name = "winnerLbl1";
		// 
		// winnerPanel1
		// 
		resources.ApplyResources(this.winnerPanel1, "winnerPanel1");
		this.winnerPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.winnerPanel1.Controls.Add(this.winnerLbl1);
		this.winnerPanel1.Name = "winnerPanel1";
		// 
		// summaryReportBtn1
		// 
		resources.ApplyResources(this.summaryReportBtn1, "summaryReportBtn1");
		this.summaryReportBtn1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
		this.summaryReportBtn1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("summaryReportBtn1.ImageOptions.Image")));
		this.summaryReportBtn1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
		this.summaryReportBtn1.Name = "summaryReportBtn1";
		this.summaryReportBtn1.Click += new System.EventHandler(this.summaryReportSimpleButton_Click);
		// 
		// MatchingResultsControl
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.mainXtraTabControl);
		this.Controls.Add(this.panelControl1);
		this.Name = "MatchingResultsControl";
		((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
		this.mainXtraTabControl.ResumeLayout(false);
		this.groupsXtraTabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.groupsGridControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.groupsGridView)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
		this.panelControl2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dragDropCheckEdit.Properties)).EndInit();
		this.pairsXtraTabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pairsRecordsGridControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pairsRecordsGridView)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
		this.panelControl3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.winnerPanel)).EndInit();
		this.winnerPanel.ResumeLayout(false);
		this.winnerPanel.PerformLayout();
		this.statsXtraTabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
		this.xtraTabControl.ResumeLayout(false);
		this.matchingTimesXtraTabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.gridControlMatchingTimes)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gridViewMatchingTimes)).EndInit();
		this.groupsStatsXtraTabPage.ResumeLayout(false);
		this.pairsStatsXtraTabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
		this.panelControl1.ResumeLayout(false);
		this.panelControl1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.winnerPanel1)).EndInit();
		this.winnerPanel1.ResumeLayout(false);
		this.winnerPanel1.PerformLayout();
		this.ResumeLayout(false);

	}

	#endregion

	/// <summary>
	/// Container for the child components, disposed in Dispose.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private DevExpress.XtraTab.XtraTabControl mainXtraTabControl;
	private DevExpress.XtraTab.XtraTabPage groupsXtraTabPage;
	private DevExpress.XtraTab.XtraTabPage pairsXtraTabPage;
	private DevExpress.XtraTab.XtraTabPage statsXtraTabPage;
	private DevExpress.XtraGrid.GridControl pairsRecordsGridControl;
	private gardelio.XtraComponents.GridViewFilteredExport pairsRecordsGridView;
	private DevExpress.XtraGrid.GridControl groupsGridControl;
	private gardelio.XtraComponents.GridViewFilteredExport groupsGridView;
	private DevExpress.XtraEditors.PanelControl panelControl2;
	private DevExpress.XtraEditors.SimpleButton undoSimpleButton;
	private DevExpress.XtraEditors.PanelControl panelControl3;
	private DevExpress.XtraEditors.SimpleButton exportPairsSimpleButton;
	private DevExpress.XtraEditors.SimpleButton exportGroupsSimpleButton;
	private DevExpress.XtraEditors.SimpleButton undoAllSimpleButton;
	/// <summary>
	/// Read by gridView_ShowingEditor: when checked, pressing a cell starts a drag instead of
	/// opening the editor.
	/// </summary>
	private DevExpress.XtraEditors.CheckEdit dragDropCheckEdit;
	private gardelio.Colors.LegendControl datasourceLegendControl;
	private DevExpress.XtraEditors.PanelControl panelControl1;
	/// <summary>
	/// Its Checked state decides whether showHideColumns shows or hides the control columns.
	/// </summary>
	private System.Windows.Forms.RadioButton allRadioButton;
	private System.Windows.Forms.RadioButton compactRadioButton;
	/// <summary>
	/// Its Checked state chooses between score columns next to their data and score columns in
	/// table order.
	/// </summary>
	private System.Windows.Forms.CheckBox scoresCheckBox;
	private DevExpress.XtraEditors.SimpleButton profileSimpleButton;
	private DevExpress.XtraGrid.GridControl gridControlMatchingTimes;
	private gardelio.XtraComponents.GridViewFilteredExport gridViewMatchingTimes;
	private DevExpress.XtraEditors.SimpleButton profilePairsSimpleButton;
	private DevExpress.XtraTab.XtraTabControl xtraTabControl;
	private DevExpress.XtraTab.XtraTabPage matchingTimesXtraTabPage;
	private DevExpress.XtraTab.XtraTabPage groupsStatsXtraTabPage;
	private gardelio.Engine.Stats.MatchingStatsUserControl groupsMatchingStatsUserControl;
	private DevExpress.XtraTab.XtraTabPage pairsStatsXtraTabPage;
	private gardelio.Engine.Stats.MatchingStatsUserControl pairsMatchingStatsUserControl;
	/// <summary>
	/// Warning shown when the results are out of sync with the saved definition or the input data.
	/// </summary>
	private DevExpress.XtraEditors.LabelControl resultsNotInSyncLlabelControl;
	private DevExpress.XtraEditors.LabelControl winnerLbl2;
	private DevExpress.XtraEditors.SimpleButton summaryReportBtn2;
	private DevExpress.XtraEditors.SimpleButton reportHistoryBtn;
	private DevExpress.XtraEditors.SimpleButton redoSimpleButton;
	private DevExpress.XtraEditors.PanelControl winnerPanel;
	private DevExpress.XtraEditors.PanelControl winnerPanel1;
	private DevExpress.XtraEditors.LabelControl winnerLbl1;
	private gardelio.Colors.LegendControl definitonsLegendControl;
	private DevExpress.XtraEditors.SimpleButton summaryReportBtn1;
}
}
