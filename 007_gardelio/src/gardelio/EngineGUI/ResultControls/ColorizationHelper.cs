/*
 * Keeps shared, process-wide colour state for result grids and applies it while grid cells are
 * custom-drawn. The state is a per-dataset colour set and a table of match-definition colours. The
 * Init methods replace each one wholesale, and the Apply methods read them by datasource id and
 * match-definition index. Those indexes go straight into the arrays, so Init must run with large
 * enough counts before any drawing. ApplyMatchDefinitionColor restyles a progress-bar cell: its
 * gradient comes from the field's match definition, and its background and font depend on whether
 * the value reaches the criteria level.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using gardelio.Colors;
using gardelio.Matching;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace gardelio.EngineGUI.ResultControls
{
    public static class ColorizationHelper
    {
        /// <summary>
        /// Starts as empty instances, so the getters return an object rather than null before Init
        /// runs.
        /// </summary>
        private static DatasetsColors _datasetsColors = new DatasetsColors(0);
        private static Color[,] _matchDefinitionProgressColors = new Color[0, 0];

        public static DatasetsColors DataSetsColors
        {
            get { return _datasetsColors; }
        }

        public static Color[,] MatchDefinitionProgressColors
        {
            get { return _matchDefinitionProgressColors; }
        }

        internal static void InitDataSetsColors(int datasetCount)
        {
            _datasetsColors = new DatasetsColors(datasetCount);
        }

        internal static void InitMatchDefinitionColors(int colorCount)
        {
            // Only column 0 of each pair is read below. Row 0 serves fields without a match
            // definition, and row index+1 serves definition index, so colorCount must exceed the
            // highest definition index by at least two.
            _matchDefinitionProgressColors = Colors.Colors.GetEquidistantColorPairs(colorCount, 1d, 1d);
        }

        public static void ApplyDataSetColor(RowCellCustomDrawEventArgs e, int datasourceId)
        {
            _datasetsColors[datasourceId].ApplyToAppearanceObject(e.Appearance);
        }

        [SuppressMessage("ReSharper", "PossiblyMistakenUseOfParamsMethod")]
        internal static void ApplyMatchDefinitionColor(RowCellCustomDrawEventArgs e, GridView gridView,
            int datasourceId, FieldTag fieldTag, object value)
        {
            // The editor is looked up through the view's column at the cell column's absolute
            // index.
            RepositoryItemProgressBar rip =
                gridView.Columns[e.Column.AbsoluteIndex].ColumnEdit as RepositoryItemProgressBar;
            ProgressBarViewInfo pbvi = (e.Cell as GridCellInfo)?.ViewInfo as ProgressBarViewInfo;
            // Cells that are not drawn as progress bars are left untouched, including the
            // appearance options set at the end.
            if (pbvi == null || rip == null)
            {
                return;
            }
            pbvi.ProgressInfo.FillBackground = true;
            if (_matchDefinitionProgressColors != null)
            {
                bool doHighlight = true;
                // A value of 85 with Level 0.9 gives 0.85 < 0.9, so no highlight. Values that are
                // not Double, or fields without criteria, always count as highlighted.
                if (fieldTag.MatchCriteria != null && (value is Double))
                {
                    Double similarityValue = (Double)value;
                    if (similarityValue/100 < fieldTag.MatchCriteria.Level)
                    {
                        doHighlight = false;
                    }
                }
                if(fieldTag.MatchDefinitionIndex >= 0)
                {
                    // The end colour takes alpha 136 and the start colour alpha 68, both from the
                    // same definition colour.
                    rip.EndColor =  Color.FromArgb(136, _matchDefinitionProgressColors[fieldTag.MatchDefinitionIndex + 1, 0]);
                    rip.StartColor =  Color.FromArgb(68, _matchDefinitionProgressColors[fieldTag.MatchDefinitionIndex + 1, 0]);
                    rip.Appearance.ForeColor2 = Color.FromArgb(187, rip.StartColor.RotateColor(180));
                    if (doHighlight)
                    {
                        pbvi.ProgressInfo.BackAppearance.BackColor = _datasetsColors[datasourceId].BackColorForProgressBar;
                        // A new Font is built from the cell's current font with only the style
                        // changed.
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                    else
                    {
                        // A value below the criteria level gets a yellow background and italics
                        // instead of the dataset colour and bold.
                        pbvi.ProgressInfo.BackAppearance.BackColor = Color.Yellow;
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Italic);
                    }
                    
                }
                else
                {
                    // Fields without a match definition use row 0. The criteria check is ignored
                    // here and the font is left as it is.
                    rip.EndColor = Color.FromArgb(136, _matchDefinitionProgressColors[0, 0]);
                    rip.StartColor = Color.FromArgb(68, _matchDefinitionProgressColors[0, 0]);
                    rip.Appearance.ForeColor2 = rip.StartColor.RotateColor(135);
                    pbvi.ProgressInfo.BackAppearance.BackColor = _datasetsColors[datasourceId].BackColorForProgressBar;
                }
            }
            // These options are set even when the colour table is null, as long as the cell is a
            // progress bar.
            rip.Appearance.Options.UseForeColor = true;
            rip.Appearance.Options.UseBorderColor = true;
            rip.Appearance.Options.UseBackColor = true;
        }
    }
}
