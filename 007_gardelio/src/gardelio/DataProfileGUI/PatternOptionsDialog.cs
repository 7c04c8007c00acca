/*
 * A dialog for editing two option lists, regex patterns and dictionaries, each shown in its own
 * grid in the upper and lower halves of a split container. The constructor only stores the two
 * collections the caller passes in, with no copies made, so every add, remove or reset below
 * changes the caller's objects directly. On Load the grids are bound to those collections, then
 * column widths, read-only columns, localized captions and the split position are set. The toolbar
 * buttons add a pattern from the pattern builder, remove the focused pattern, or reload both lists
 * with defaults. Add and remove record the focused row before the change and restore it
 * afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using gardelio.DataProfile;
using gardelio.GlobalizationGUI;
using gardelio.XtraGridHelper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.DataProfileGUI
{
    public partial class PatternOptionsDialog : Forms.OkCancelForm
    {
        private readonly PatternOptionItems RegexItems;
        private readonly DictionaryItems DictionaryItems;
        /// <summary>
        /// Starts at int.MinValue, the same value the remove handler treats as no focused row.
        /// </summary>
        private int _prevFocusedRow = int.MinValue;

        public PatternOptionsDialog(PatternOptionItems regexItems,
            DictionaryItems dictItems)
        {
            InitializeComponent();
            RegexItems = regexItems;
            DictionaryItems = dictItems;
        }

        private void InitRegexItems(PatternOptionItems regexItems)
        {
            RegexItems.ClearItems();
            foreach (PatternOptionItem item in regexItems.Items)
            {
                RegexItems.AddItem(item);
            }
        }

        #region Misc

        private void SetBestWidthForColumns()
        {
            patternGridView.BeginInit();
            SuspendLayout();
            // Important: first set width, then - AllowEdit = false!!!
            SetWidthForColumn(patternGridView, "Pattern", 200);
            SetWidthForColumn(patternGridView, "Selected", 10);
            SetWidthForColumn(patternGridView, "Name", 90);
            SetWidthForColumn(patternGridView, "Type", 30);
            patternGridView.EndInit();
            ResumeLayout(false);

            dictionaryGridView.BeginInit();
            SuspendLayout();
            SetWidthForColumn(dictionaryGridView, "Selected", 10);
            SetWidthForColumn(dictionaryGridView, "Name", 320);
            dictionaryGridView.EndInit();
            ResumeLayout(false);

            // Each share gets +2 so an empty list still gets space, and two empty lists split
            // evenly (2/4). For example, with 3 patterns and 5 dictionaries the proportion is
            // 5/12, so a 480-pixel-high container puts the splitter at 200.
            var proportion =
                (double) (patternGridView.DataRowCount + 2) /
                (dictionaryGridView.DataRowCount + 2 + patternGridView.DataRowCount +
                 2);
            splitContainerControl1.FixedPanel =
                SplitFixedPanel.None; // Disable SplitContainerControl's automatical panel size updating
            splitContainerControl1.SplitterPosition =
                (int) (splitContainerControl1.Height*proportion);
        }

        private void FitTableColumns()
        {
            SetColumnAsReadOnly(patternGridView, "Name");
            SetColumnAsReadOnly(patternGridView, "Pattern");
            SetColumnAsReadOnly(patternGridView, "Type");
            SetColumnAsReadOnly(dictionaryGridView, "Name");
        }

        private static void SetColumnAsReadOnly(GridView gridView,
            string columnName)
        {
            GridColumn column = GetColumnByName(gridView, columnName);
            if (column != null)
            {
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
            }
        }

        private static void SetWidthForColumn(GridView gridView, string columnName,
            int width)
        {
            GridColumn column = GetColumnByName(gridView, columnName);
            if (column != null)
            {
                column.Width = width;
            }
        }

        /// <summary>
        /// Matches on FieldName without regard to case. Returns null when the view has no columns
        /// or none matches, so the width and read-only helpers silently skip absent columns.
        /// </summary>
        private static GridColumn GetColumnByName(GridView gridView,
            string columnName)
        {
            GridColumn column = null;
            if (gridView?.Columns != null)
            {
                column = gridView.Columns.FirstOrDefault(c =>
                    columnName.Equals(c.FieldName, StringComparison.OrdinalIgnoreCase));
            }
            return column;
        }

        #endregion Misc

        private void AddRegexFromPatternBuilder()
        {
            // Opens the builder with an empty pattern. Nothing is added if it returns false or
            // yields no regexes. If it returns several regexes, only the first is used.
            if (
                PatternBuilderDialogHelper.EditPattern(string.Empty,
                    out var _regexps, out var _, out var _) &&
                _regexps.Count > 0)
            {
                PatternBuilder.Storage.MsSqlStorage.Regexp regexp = _regexps[0];
                // A new entry starts selected and is typed Custom, whatever the builder produced.
                var item = new PatternOptionItem(true, regexp.Expression,
                    regexp.Name,
                    Data.QualityII.RegexTypeGuesser.Types.Custom);
                RegexItems.AddItem(item);
                // The grid is bound to the list itself, so it must be told to re-read it before
                // the new row appears.
                patternGridControl.RefreshDataSource();
            }
        }

        private void SaveSelectedRow()
        {
            _prevFocusedRow = patternGridView.FocusedRowHandle;
        }

        /// <summary>
        /// Clamps the saved handle to the last row when the list shrank. For example, if the fifth
        /// of five rows is removed, handle 4 is not below RowCount 4, so focus moves to handle 3.
        /// </summary>
        private void RestoreSelectedRow()
        {
            if (MiscRoutines.IsDataRowHandle(_prevFocusedRow))
            {
                if (_prevFocusedRow < patternGridView.RowCount)
                {
                    patternGridView.FocusedRowHandle = _prevFocusedRow;
                }
                else
                {
                    patternGridView.FocusedRowHandle = patternGridView.RowCount - 1;
                }
            }
        }

        #region Event handlers

        private void PatternOptionsDialog_Load(object sender, EventArgs e)
        {
            // Binding has to come first: the split proportion computed next reads DataRowCount,
            // which is zero until a data source is set.
            patternGridControl.DataSource = RegexItems.Items;
            dictionaryGridControl.DataSource = DictionaryItems;

            // Widths are set before columns are made read-only, matching the order required inside
            // SetBestWidthForColumns.
            SetBestWidthForColumns();
            FitTableColumns();
            LocalizerGui.LocalizeGridViewCaptions(patternGridView,
                gardelio.Globalization.Localizer.PatternOptionsDialog.ColumnNames);
            patternGridControl.Refresh();
            patternGridView.RefreshData();
            dictionaryGridControl.Refresh();
            dictionaryGridView.RefreshData();
        }

        private void addBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveSelectedRow();
            AddRegexFromPatternBuilder();
            RestoreSelectedRow();
        }

        private void removeBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (patternGridView.FocusedRowHandle != int.MinValue)
            {
                object current =
                    patternGridView.GetRow(patternGridView.FocusedRowHandle);
                // Rows that do not resolve to a PatternOptionItem are ignored, and focus is left
                // untouched.
                if (current is PatternOptionItem item)
                {
                    SaveSelectedRow();
                    RegexItems.RemoveItem(item);
                    patternGridControl.RefreshDataSource();
                    RestoreSelectedRow();
                }
            }
        }

        private void restoreDefaultsBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RegexItems.ClearItems();
            RegexItems.FillInWithPredefinedPatterns();
            // The list object stays the same after being refilled, so the data source is cleared
            // and set again to force the grid to rebind and rebuild its rows.
            patternGridControl.DataSource = null;
            patternGridControl.DataSource = RegexItems.Items;

            DictionaryItems.FillWithDefaultDictionaries();
            dictionaryGridControl.DataSource = null;
            dictionaryGridControl.DataSource = DictionaryItems;
        }

        #endregion Event handlers
    }
}
