/*
 * Shows match-result statistics in three linked grids. The Analyze button asks MatchEngine for
 * stats, and assigning them to MatchingResultsStats rebinds the groups grid. Selecting cells there
 * merges the matching stats cells into one union that feeds the score-steps grid. Selecting
 * score-step cells builds a RecordsFilter that is shown in the results grid and is also used by
 * the profile and export buttons. The host customizes the results grid through public delegate
 * fields, and _gridsClear makes OnInitializeGrid run only on the first filter after ResetControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using gardelio.XtraGridHelper;
using gardelio.Engine;
using gardelio.Data;
using gardelio.Export;
using gardelio.Profiler;
using gardelio.Matching;

namespace gardelio.Engine.Stats
{
  public partial class MatchingStatsUserControl : UserControl
  {

    #region Events and Delegates

    public delegate void GroupsGridControlPaintDelegate(object sender, PaintEventArgs e);
    public delegate void ScoresNextToColumnDelegate(XtraComponents.GridViewFilteredExport gridView, IContainer2CoordsMapperWithTag table);
    public delegate void ResultsGridView_CustomDrawCellDelegate(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e);
    public delegate void InitializeGridDelegate(DevExpress.XtraGrid.GridControl gridControl, ITable2CoordsMapper table);

    #endregion Events and Delegates
    /// <summary>
    /// Optional hooks set by the host; each is checked for null before it is invoked, so leaving
    /// one unset just skips that step.
    /// </summary>
    public ResultsGridView_CustomDrawCellDelegate OnResultsGridView_CustomDrawCell;
    public InitializeGridDelegate OnInitializeGrid;
    public ScoresNextToColumnDelegate OnScoresNextToColumn;

    public MatchingStatsUserControl()
    {
      InitializeComponent();
      // Gives the left stats pane half the container width minus 2 pixels, e.g. a width of 1000
      // gives 498.
      this.statsSplitContainerControl.Panel1.Width = this.statsSplitContainerControl.Width / 2 - 2;
      // The profile button is hidden here and nothing in this class makes it visible again; its
      // Enabled state is still kept up to date.
      this.profileSimpleButton.Visible = false;
    }

    public Matching.MatchEngine MatchEngine
    {
      get;
      set;
    }

    public Matching.MatchingResultsStats.Kind StatsKind
    {
      get;
      set;
    }

    public int PercentStep
    {
      // The spin edit is bounded to 1..50 by its designer settings, and its decimal value is
      // converted to int for the engine.
      get { return Convert.ToInt32(percentStepSpinEdit.Value); }
    }

    public Matching.MatchingResultsStats MatchingResultsStats
    {
      get { return _matchingResultsStats; }
      set
      {
        _matchingResultsStats = value;
        // The grid is unbound before the null check, so assigning null also empties the groups
        // grid.
        groupsStatsGridControl.DataSource = null;
        if (_matchingResultsStats != null)
        {
          groupsStatsGridView.Columns.Clear();
          groupsStatsGridControl.DataSource = new VirtualListDynamic(_matchingResultsStats);
          // Columns are generated from the new VirtualListDynamic, and every second column from
          // index 3 becomes a progress bar, e.g. 8 columns give bars at 3, 5 and 7.
          for (int i = 3; i < groupsStatsGridView.Columns.Count; i = i + 2)
          {
            MiscRoutines.SetColumnAsProgressbar(this.groupsStatsGridView, i);
          }
          LocalizeGroupsStatsGridView();
          this.groupsStatsGridView.BestFitColumns();
        }
      }
    }

    private void LocalizeGroupsStatsGridView()
    {
    }

    /// <summary>
    /// Unbinds all three grids, drops their columns and disables both buttons. Setting _gridsClear
    /// makes the next non-empty filter call OnInitializeGrid again.
    /// </summary>
    public void ResetControl()
    {
      groupsStatsGridControl.DataSource = null;
      groupsStatsGridView.Columns.Clear();
      scoreStepsGridControl.DataSource = null;
      scoreStepsGridView.Columns.Clear();
      resultsGridControl.DataSource = null;
      resultsGridView.Columns.Clear();
      exportGroupsSimpleButton.Enabled = false;
      profileSimpleButton.Enabled = false;
      _gridsClear = true;
    }

    /// <summary>
    /// Owned by this control: it is disposed and replaced each time the groups selection changes.
    /// </summary>
    Matching.MatchingStatsCell _selectedMatchingStatsCellUnion = null;

    private void ShowSelectedStats()
    {
      // The previous union is disposed first, so a selection that leaves no cells ends with a null
      // union and ShowFilteredRecords leaves the results grid empty.
      if (_selectedMatchingStatsCellUnion != null)
      {
        _selectedMatchingStatsCellUnion.Dispose();
        _selectedMatchingStatsCellUnion = null;
      }

      // Selected definition indexes accumulate on the stats cells, so they are cleared before the
      // current selection is applied again.
      MatchingResultsStats.ClearSelectedMatchDefinitionLists();
      DevExpress.XtraGrid.Views.Base.GridCell[] cells = groupsStatsGridView.GetSelectedCells();
      List<Matching.MatchingStatsCell> selectedMatchingStatsCells = new List<MatchingStatsCell>();
      for (int i = 0; i < cells.Length; i++)
      {
        DevExpress.XtraGrid.Views.Base.GridCell cell = cells[i];
        int rowHandle = cell.RowHandle;
        int columnIndex = cell.Column.AbsoluteIndex;
        int outDefinitionIndex;
        MatchingStatsCell matchingStatsCell = _matchingResultsStats.GetMatchingStatsCell(rowHandle, columnIndex, out outDefinitionIndex);
        if (matchingStatsCell != null)
        {
          // A definition index of -1 stands for all definitions, so every index from 0 to Count-1
          // is added, e.g. Count 3 adds 0, 1 and 2.
          if (outDefinitionIndex == -1)
          {
            for (outDefinitionIndex = 0; outDefinitionIndex < MatchEngine.MultipleMatchDefinitionsManager.Count; outDefinitionIndex++)
            {
              matchingStatsCell.AddSelectedMatchDefinitionIndex(outDefinitionIndex);
            }
          }
          else
          {
            matchingStatsCell.AddSelectedMatchDefinitionIndex(outDefinitionIndex);
          }
          selectedMatchingStatsCells.Add(matchingStatsCell);
        }
      }
      if (cells.Length != 0)
      {
        // The union merges all selected stats cells using the results table tags and the scores
        // step.
        _selectedMatchingStatsCellUnion = new MatchingStatsCell(MatchingResultsStats.ResultsToAnalyze.Tag as ResultTableTags, MatchingResultsStats.ScoresStep, selectedMatchingStatsCells);
        scoreStepsGridControl.DataSource = null;
        scoreStepsGridView.Columns.Clear();
        if (_selectedMatchingStatsCellUnion != null)
        {
          scoreStepsGridControl.DataSource = new VirtualListDynamic(_selectedMatchingStatsCellUnion);
          this.scoreStepsGridView.BestFitColumns();
        }
      }
      this.ShowFilteredRecords();
    }

    RecordsFilter _focusedRecordsFilter;
    private MatchingResultsStats _matchingResultsStats;
    private bool _gridsClear;

    private void ShowFilteredRecords()
    {
      DevExpress.XtraGrid.Views.Base.GridCell[] scoreStepsSelectedCells = scoreStepsGridView.GetSelectedCells();
      // When nothing is selected and the user is not working in the score-steps grid, the first
      // row of column 2 is selected as a default so results still appear.
      if (scoreStepsSelectedCells.Length == 0 && !scoreStepsGridView.IsFocusedView)
      {
        scoreStepsGridView.SelectCells(0, scoreStepsGridView.Columns[2], 0, scoreStepsGridView.Columns[2]);
        scoreStepsSelectedCells = scoreStepsGridView.GetSelectedCells();
      }
      resultsGridControl.DataSource = null;
      if (_selectedMatchingStatsCellUnion != null)
      {
        List<IContainer2CoordsMapper> filterList = new List<IContainer2CoordsMapper>();
        // The first selected column's field name is kept so the results grid can scroll the column
        // with the same name into view.
        String fieldName = scoreStepsSelectedCells.Length != 0 ? scoreStepsSelectedCells[0].Column.FieldName : "";
        for (int i = 0; i < scoreStepsSelectedCells.Length; i++)
        {
          DevExpress.XtraGrid.Views.Base.GridCell scoreStepsCell = scoreStepsSelectedCells[i];
          int rowHandle = scoreStepsCell.RowHandle;
          int columnIndex = scoreStepsCell.Column.AbsoluteIndex;
          // Columns 0 and 1 are not filter columns, and cells in them add nothing to the filter
          // list.
          if (columnIndex >= 2)
          {
            OnDriveTable filter_OnDriveTable = _selectedMatchingStatsCellUnion.GetFilterRows(rowHandle, columnIndex);
            filterList.Add(filter_OnDriveTable);
          }
        }
        if (scoreStepsSelectedCells.Length != 0)
        {
          // The filters of the selected cells are combined over ResultsToAnalyze into the record
          // set shown below and passed to profiling and export.
          this._focusedRecordsFilter = new RecordsFilter(filterList, MatchingResultsStats.ResultsToAnalyze);

          resultsGridControl.DataSource = new VirtualListDynamic(_focusedRecordsFilter);

          if (this._focusedRecordsFilter.RecordCount > 0)
          {
            // Export also requires a registered license, while profiling needs only a non-empty
            // result.
            this.exportGroupsSimpleButton.Enabled = gardelio.Licensing.Registration.Registered;
            this.profileSimpleButton.Enabled = true;
          }
          else
          {
            this.exportGroupsSimpleButton.Enabled = false;
            this.profileSimpleButton.Enabled = false;
          }

          if (OnInitializeGrid != null)
          {
            // The host's grid setup runs only once after each ResetControl; later filters reuse
            // the existing columns.
            if (_gridsClear)
            {
              this.OnInitializeGrid(resultsGridControl, this._focusedRecordsFilter);
              _gridsClear = false;
            }
            GridColumn column = resultsGridView.Columns[fieldName];
            if (column != null)
            {
              this.resultsGridView.MakeColumnVisible(column);
            }
          }
        }
      }
    }

    /// <summary>
    /// Linear scan matching both row handle and absolute column index; it is called for every drawn
    /// cell.
    /// </summary>
    private bool isCellSelected(DevExpress.XtraGrid.Views.Base.GridCell[] selectedCells, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      bool retValue = false;
      for (int i = 0; i < selectedCells.Length; i++)
      {
        DevExpress.XtraGrid.Views.Base.GridCell cell = selectedCells[i];
        if (cell.RowHandle == e.RowHandle && cell.Column.AbsoluteIndex == e.Column.AbsoluteIndex)
        {
          retValue = true;
          break;
        }
      }
      return retValue;
    }

    public void SetButtonsEnabledState(bool resultsAreInSync)
    {
      // Analysis is enabled only when results are in sync, an engine is set, and both final tables
      // have at least one column and one record.
      this.analyzeSimpleButton.Enabled = resultsAreInSync && MatchEngine != null && CheckIfResultsAreAvailable();
    }

    private bool CheckIfResultsAreAvailable()
    {
      if (MatchEngine != null 
        && MatchEngine.FinalScoresGroupsTable != null
        && MatchEngine.FinalPairsView != null
        && MatchEngine.FinalPairsView.ColumnCount > 0
        && MatchEngine.FinalScoresGroupsTable.ColumnCount > 0
        && MatchEngine.FinalPairsView.RecordCount > 0 
        && MatchEngine.FinalScoresGroupsTable.RecordCount > 0)
        return true;
      else
        return false;
    }

    public void SetScoresNextToColumn()
    {
      if (this.OnScoresNextToColumn != null)
      {
        // The filter passed is the last one built, which is null until a score-step selection has
        // produced one.
        this.OnScoresNextToColumn(this.resultsGridView, this._focusedRecordsFilter);
      }
    }

#region Events
    public GroupsGridControlPaintDelegate OnGroupsGridControlPaint
    {
      // Write-only: each assignment adds another Paint handler, and none is ever removed.
      set { this.resultsGridControl.Paint += value.Invoke; }
    }
    private void resultsGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      if (OnResultsGridView_CustomDrawCell != null)
      {
        this.OnResultsGridView_CustomDrawCell(sender, e);
      }
    }

    private void scoreStepsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      this.ShowFilteredRecords();
    }

    private void groupsStatsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      this.ShowSelectedStats();
    }

    private void analyzeSimpleButton_Click(object sender, EventArgs e)
    {
      try
      {
				// Stats are computed for the current kind and percent step, and the check box is
				// inverted so that checked means the data sources are kept separate.
				MatchingResultsStats matchingResultStatsRes = this.MatchEngine.AnalyzeResultStats(this.StatsKind, this.PercentStep, !this.separateDataSourcesCheckEdit.Checked);
        this.MatchingResultsStats = matchingResultStatsRes;
      }
      catch (OperationCanceledException)
      {
        if (Data.DataEvents.CancellationToken.IsCancellationRequested) // making sure that cancellation originated from ProgressView
        {
          this.groupsStatsGridView.Columns.Clear();
          // A fresh token is needed because the cancelled one would stop every later operation at
          // once.
          DataEvents.CreateNewCancelationToken();
        }
        else
        {
          throw;
        }
      }
    }

    private void groupsStatsGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
      // The selection read here is the groups grid's own, since it is the sender.
      DevExpress.XtraGrid.Views.Base.GridCell[] scoreStepsSelectedCells = grid.GetSelectedCells();

      if (MiscRoutines.IsDataRowHandle(e.RowHandle))
      {
        bool isSelected = isCellSelected(scoreStepsSelectedCells, e);
        if (isSelected)
        {
          int definitionIndex;
          // Selected cells that map to a stats cell are drawn highlighted and bold, and other
          // selected cells get the plain control color.
          MatchingStatsCell cell = _matchingResultsStats.GetMatchingStatsCell(e.RowHandle, e.Column.AbsoluteIndex, out definitionIndex);
          if (cell != null)
          {
            e.Appearance.BackColor = SystemColors.Highlight;
            e.Appearance.ForeColor = SystemColors.ActiveCaptionText;
            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
          }
          else
          {
            e.Appearance.BackColor = SystemColors.Control;
          }
        }
      }
    }

    private void scoreStepsGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
      DevExpress.XtraGrid.Views.Base.GridCell[] scoreStepsSelectedCells = grid.GetSelectedCells();

      if (MiscRoutines.IsDataRowHandle(e.RowHandle))
      {
        bool isSelected = isCellSelected(scoreStepsSelectedCells, e);
        if (isSelected)
        {
          // Columns 0 and 1 add no filter, so they are greyed rather than highlighted when
          // selected.
          if (e.Column.AbsoluteIndex >= 2)
          {
            e.Appearance.BackColor = SystemColors.Highlight;
            e.Appearance.ForeColor = SystemColors.ActiveCaptionText;
            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
          }
          else
          {
            e.Appearance.BackColor = SystemColors.Control;
          }
        }
      }
    }

    private void profileSimpleButton_Click(object sender, EventArgs e)
    {
      // Opens a profiler on the records currently shown in the results grid, titled with the
      // engine name plus " profiled".
      ProfileGUI.CreateProfilerForm(this.MatchEngine.Name, this._focusedRecordsFilter, this.MatchEngine.Name + " profiled", false);
    }

    private void exportGroupsSimpleButton_Click(object sender, EventArgs e)
    {
      // Exports the engine's final scores-groups table through the results grid view with a single
      // SourceDb value.
      ExportFormHelper.Export(this.MatchEngine.FinalScoresGroupsTable, resultsGridView, new Data.SourceDb[] { Data.SourceDb.VelvinexResult });
    }
#endregion Events
  }
}
