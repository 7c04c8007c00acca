/*
 * Helper routines that set up DevExpress grid views. They switch columns between editable and
 * read-only, attach repository-item editors (check boxes, progress bars, spin edits, image combos,
 * button edits, memo edits) to columns by index, set fonts and colours, add footer summaries, and
 * resize columns. Most methods take a GridView plus a column index and write straight into
 * view.Columns, so the index must be in range; ChangeColumnVisible is the one that checks it. New
 * editors are added to the grid control's RepositoryItems and assigned to a column's ColumnEdit,
 * except the memo editor, which is only assigned. AssignDataSourceAndPreserveColumnsSettings uses
 * GetColumnInfos and SetColumnInfos to snapshot column settings by field name, rebind the grid,
 * and restore them; FitColumnsOfView and GridView_CustomDrawColumnHeader have event-handler
 * signatures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.DataProcessing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Globalization;
using gardelio.Properties;
using DrawingFont = System.Drawing.Font;
using DrawingImage = System.Drawing.Image;


namespace gardelio.XtraGridHelper
{
    /// <summary>
    /// Static holder for grid helpers; the methods whose first parameter is marked with this can
    /// also be called as extension methods on int or GridView.
    /// </summary>
    static class MiscRoutines
    {

        /// <summary>
        /// Rejects the grid's invalid, auto-filter and new-item handles, plus three further fixed
        /// negative values; any other handle passes, including negative ones not listed here.
        /// </summary>
        public static bool IsDataRowHandle(this int rowHandle)
        {
            return rowHandle != GridControl.InvalidRowHandle
                && rowHandle != GridControl.AutoFilterRowHandle
                && rowHandle != -998887744
                && rowHandle != -998887766
                && rowHandle != -998887755
                && rowHandle != GridControl.NewItemRowHandle;
        }

        /// <summary>
        /// Discovers whether a GridView contains columns with non-default column editor.
        /// This allows to distinguish boolean columns displayed using plain text from
        /// boolean columns displayed using check boxes.
        /// </summary>
        private static bool gridHasEditors(GridView gridView)
        {
            // Stops at the first column that has any ColumnEdit, so one custom editor anywhere
            // makes the whole view count as having editors.
            bool hasEditors = false;
            // ConvertBooleanColumnsToCheckBoxes relies on this test, so a second call on the same
            // view adds no further check-box items once the first call has attached any.
            foreach (GridColumn col in gridView.Columns)
            {
                if (col.ColumnEdit != null)
                {
                    hasEditors = true;
                    break;
                }
            }
            return hasEditors;
        }

        /// <summary>
        /// Turns off ColumnAutoWidth first so the widths computed by BestFitColumns are kept rather
        /// than stretched to fill the view; only the first bestFitMaxRowCount rows are measured.
        /// </summary>
        public static void BestFitColumns(GridView gridView, int bestFitMaxRowCount = 50)
        {
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.BestFitMaxRowCount = bestFitMaxRowCount;
            gridView.BestFitColumns();
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                // Combo-box columns get 20 pixels on top of the measured width, so a best-fit
                // width of 80 ends up as 100.
                if (gridView.Columns[i].ColumnEdit is RepositoryItemComboBox)
                {
                    gridView.Columns[i].Width += 20;
                }
            }
        }

        /// <summary>
        /// Applies the no-editor read-only mode to every column in index order; see
        /// MakeSingleColumnReadOnlyWithoutTextSelection for what that mode means.
        /// </summary>
        public static void MakeColumnsReadOnlyWithoutTextSelection(GridView gridView)
        {
            for (int col = 0; col < gridView.Columns.Count; col++)
            {
                MakeSingleColumnReadOnlyWithoutTextSelection(gridView, col);
            }
        }

        /// <summary>
        /// Applies the read-only-but-selectable mode of MakeSingleColumnReadOnly to every column.
        /// </summary>
        public static void MakeColumnsReadOnly(this GridView gridView)
        {
            for (int col = 0; col < gridView.Columns.Count; col++)
            {
                MakeSingleColumnReadOnly(gridView, col);
            }
        }

        /// <summary>
        /// With AllowEdit false no in-place editor opens, so the cell text cannot be selected or
        /// copied inside the cell.
        /// </summary>
        public static void MakeSingleColumnReadOnlyWithoutTextSelection(GridView gridView, int columnIndex)
        {
            gridView.Columns[columnIndex].OptionsColumn.AllowEdit = false;
            gridView.Columns[columnIndex].OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// AllowEdit stays true while ReadOnly is true, so the in-place editor still opens and its
        /// text can be selected and copied but not changed.
        /// </summary>
        public static void MakeSingleColumnReadOnly(GridView gridView, int columnIndex)
        {
            gridView.Columns[columnIndex].OptionsColumn.AllowEdit = true;
            gridView.Columns[columnIndex].OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// Sets both flags back to allow editing; this reverses either read-only mode above.
        /// </summary>
        public static void MakeColumnEditable(GridView gridView, int colIndex)
        {
            gridView.Columns[colIndex].OptionsColumn.AllowEdit = true;
            gridView.Columns[colIndex].OptionsColumn.ReadOnly = false;
        }

        /// <summary>
        /// Acts only when the data source is a VirtualListDynamic with at least one record and no
        /// column already has an editor; otherwise it does nothing.
        /// </summary>
        public static void ConvertBooleanColumnsToCheckBoxes(this GridView gridView)
        {
            object ds = gridView.DataSource;
            if (ds is VirtualListDynamic)
            {
                VirtualListDynamic virtualList = ds as VirtualListDynamic;
                if (virtualList.RecordCount > 0 && !gridHasEditors(gridView))
                {
                    // The control and view are both put in BeginInit before the loop and closed by
                    // EndInit in reverse order afterwards, so the view is not refreshed once for
                    // each converted column.
                    gridView.GridControl.BeginInit();
                    gridView.BeginInit();
                    for (int i = 0; i < virtualList.ColumnCount; i++)
                    {
                        // A column's type is judged from the first record only: if row 0 holds
                        // null in a column, that column is left alone even when later rows hold
                        // bools.
                        object objValue = virtualList.Values.GetData(0, i);
                        if (objValue != null && objValue.GetType() == typeof(bool))
                        {
                            ConvertSingleColumnToCheckBox(gridView, i);
                        }
                    }
                    gridView.EndInit();
                    gridView.GridControl.EndInit();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the data source is a VirtualListDynamic; each call creates and
        /// registers a new check-edit item.
        /// </summary>
        public static void ConvertSingleColumnToCheckBox(this GridView gridView, int colIndex)
        {
            object ds = gridView.DataSource;
            if (ds is VirtualListDynamic)
            {
                VirtualListDynamic virtualList = ds as VirtualListDynamic;
                RepositoryItemCheckEdit repositoryItemCheckEdit = new RepositoryItemCheckEdit();
                // The item name carries the index, for example column 3 gives
                // "repositoryItemCheckEdit3".
                repositoryItemCheckEdit.Name = "repositoryItemCheckEdit" + colIndex;
                gridView.GridControl.RepositoryItems.Add(repositoryItemCheckEdit);
                // The column is found by the virtual list's column name, so colIndex is an index
                // into the virtual list's columns, not into view.Columns.
                gridView.Columns[virtualList.GetColumnName(colIndex)].ColumnEdit = repositoryItemCheckEdit;
            }
        }

        /// <summary>
        /// Every appearance object of the view gets the same Font instance.
        /// </summary>
        public static void SetGridFont(GridView view, DrawingFont font)
        {
            foreach (AppearanceObject ao in view.Appearance)
            {
                ao.Font = font;
            }
        }

        /// <summary>
        /// Builds a new 9.25-point font on each call and applies it to every appearance object of
        /// the view.
        /// </summary>
        public static void SetGridFont(GridView view)
        {
            DrawingFont font = new DrawingFont("Tahoma", 9.25f);
            foreach (AppearanceObject ao in view.Appearance)
            {
                ao.Font = font;
            }
        }

        /// <summary>
        /// Adds a row-count summary to the footer of one column and turns the footer on. Columns
        /// before countRowIndex are skipped, which lets callers keep the count out of leading
        /// columns.
        /// </summary>
        public static void DisplayRowsCountInFooter(
            GridView view,
            int countRowIndex = 0, int minWidth = 100, bool withFrom = true)
        {
            GridColumn firstVisible = null;
            int minIndex = int.MaxValue;
            // Columns before countRowIndex are never chosen, nor hidden ones.
            for (int i = countRowIndex; i < view.Columns.Count; i++)
            {
                // Keeps the visible column with the lowest VisibleIndex, that is the leftmost one
                // on screen, not the lowest index in the Columns collection.
                if (view.Columns[i].Visible && view.Columns[i].VisibleIndex < minIndex)
                {
                    firstVisible = view.Columns[i];
                    minIndex = view.Columns[i].VisibleIndex;
                }
            }
            if (firstVisible != null)
            {
                string extraInfo = "";
                // ListSourceRowCount is the number of rows in the underlying list; a value of -1,
                // or a null caused by a missing controller, leaves the "(from …)" part out.
                int? rowCount = view?.DataController?.ListSourceRowCount;
                if (rowCount != null && rowCount != -1)
                {
                    extraInfo = " (from " + string.Format("{0:N0}", rowCount) + ")";
                }
                // The Count summary fills {0}, so with 12 rows shown out of 1,500 in the source
                // the footer reads "<localized text>=12 (from 1,500)"; with withFrom false it ends
                // after the 12.
                firstVisible.SummaryItem.DisplayFormat = Localizer.Common.GridColumnCountSummaryText + "={0:N0}" +
                                                         (withFrom ? extraInfo : "");
                firstVisible.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                firstVisible.Visible = true;
                // Setting MinWidth as well as Width stops the user from dragging the column
                // narrower than minWidth again.
                if (firstVisible.Width < minWidth)
                {
                    firstVisible.MinWidth = minWidth;
                    firstVisible.Width = minWidth;
                }
                view.OptionsView.ShowFooter = true;
            }
        }

        public static void DisplaySumForColumn(GridView gridView, int colIndex)
        {
            // Adds a Sum summary with unformatted output; the footer only shows it once ShowFooter
            // is on, which DisplayRowsCountInFooter sets.
            gridView.Columns[colIndex].Summary.Add(DevExpress.Data.SummaryItemType.Sum, gridView.Columns[colIndex].FieldName, "Sum={0}");
        }

        /// <summary>
        /// Only a grid control with exactly one view is resized. Columns only ever grow: they are
        /// scaled up to fill the control's width minus a 40-pixel margin.
        /// </summary>
        public static void FitColumnsOfView(object sender, EventArgs e)
        {
            GridControl gridControl = sender as GridControl;
            if (gridControl.ViewCollection.Count == 1)
            {
                GridView firstView = gridControl.ViewCollection[0] as GridView;
                gridControl.BeginInit();
                firstView.BeginInit();
                int totalVisibleWidth = 0;
                int availableWidth = gridControl.Width - 40;
                for (int i = 0; i < firstView.Columns.Count; i++)
                {
                    // Only visible columns that are not grouped count towards the total width.
                    if (firstView.Columns[i].Visible && firstView.Columns[i].GroupIndex == -1)
                    {
                        totalVisibleWidth += firstView.Columns[i].Width;
                    }
                }
                // Nothing is changed when the columns already fill or overflow the available
                // width, or when their total width is zero, which also keeps the division below
                // from dividing by zero.
                if (totalVisibleWidth < availableWidth && totalVisibleWidth > 0)
                {
                    for (int i = 0; i < firstView.Columns.Count; i++)
                    {
                        // Integer arithmetic with multiplication first: with a control width of
                        // 640 (so 600 available) and columns of 100 and 200 (total 300), they
                        // become 200 and 400. The loop rescales every column by the same ratio,
                        // including hidden and grouped ones.
                        int scaledWidth = firstView.Columns[i].Width * availableWidth / totalVisibleWidth;
                        if (firstView.Columns[i].Width != scaledWidth)
                        {
                            firstView.Columns[i].Width = scaledWidth;
                        }
                    }
                }
                firstView.EndInit();
                gridControl.EndInit();
            }
        }

        public static void ChangeColumnVisible(GridView view, int colIndex, bool visible)
        {
            // An index out of range is silently ignored, and the property is only written when the
            // value actually changes.
            if (colIndex >= 0 && colIndex < view.Columns.Count && view.Columns[colIndex].Visible != visible)
            {
                view.Columns[colIndex].Visible = visible;
            }
        }

        /// <summary>
        /// Gets or creates the column's progress bar through the two-argument overload, then
        /// replaces its look and feel and sets the cell colours and font on the column itself.
        /// </summary>
        public static RepositoryItemProgressBar SetColumnAsProgressbar(GridView view, int colIndex,
            string skinName, System.Drawing.Color backColor, System.Drawing.Color foreColor, bool boldFont, bool solid)
        {
            RepositoryItemProgressBar repositoryItemProgressBar = SetColumnAsProgressbar(view, colIndex);
            repositoryItemProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
            repositoryItemProgressBar.LookAndFeel.SkinName = skinName;
            GridColumn gridColumn = view.Columns[colIndex];
            gridColumn.AppearanceCell.BackColor = backColor;
            gridColumn.AppearanceCell.ForeColor = foreColor;
            gridColumn.AppearanceCell.Options.UseBackColor = true;
            gridColumn.AppearanceCell.Options.UseFont = true;
            gridColumn.AppearanceCell.Options.UseForeColor = true;
            if (boldFont)
            {
                // The bold font is derived from the column's current cell font, so its family and
                // size are kept.
                gridColumn.AppearanceCell.Font = new System.Drawing.Font(gridColumn.AppearanceCell.Font, System.Drawing.FontStyle.Bold);
            }
            if (solid)
            {
                // solid selects the skin style and otherwise the Office2003 style; either way the
                // skin name set above is kept.
                repositoryItemProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            }
            else
            {
                repositoryItemProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            }
            return repositoryItemProgressBar;
        }

        /// <summary>
        /// Custom paints a column header only when the column's header appearance has a colour set.
        /// Otherwise the event is left unhandled and the grid paints its default header.
        /// </summary>
        public static void GridView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null) return;

            // Gather the column's existing appearance settings
            // and display them in header default style.

            bool needPainting = false;
            // Color.Empty and pure black both have R, G and B at zero, so a header whose only
            // colours are black is never custom painted.
            if (e.Column.AppearanceHeader.BackColor.R != 0 ||
                e.Column.AppearanceHeader.BackColor.G != 0 ||
                e.Column.AppearanceHeader.BackColor.B != 0 ||
                e.Column.AppearanceHeader.ForeColor.R != 0 ||
                e.Column.AppearanceHeader.ForeColor.G != 0 ||
                e.Column.AppearanceHeader.ForeColor.B != 0 ||
                e.Column.AppearanceHeader.BorderColor.R != 0 ||
                e.Column.AppearanceHeader.BorderColor.G != 0 ||
                e.Column.AppearanceHeader.BorderColor.B != 0)
            {
                needPainting = true;
            }
            if (needPainting)
            {
                System.Drawing.Rectangle r = e.Bounds;
                // The gradient brush spans the full header bounds, while the fill below is inset
                // by one pixel on each side so the border drawn last stays visible.
                System.Drawing.Brush br = e.Cache.GetGradientBrush(
                    r, e.Column.AppearanceHeader.BackColor, e.Column.AppearanceHeader.BackColor2,
                        e.Column.AppearanceHeader.GradientMode);
                r.Inflate(-1, -1);
                e.Graphics.FillRectangle(br, r);
                // The caption is drawn with the event's own appearance into the caption rectangle
                // the grid computed.
                e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
                GridView gridView = sender as GridView;
                bool needDrawCoreHeader = true;
                // While the column customization form is open, inner elements such as sort or
                // filter glyphs are not drawn.
                if (gridView.CustomizationForm != null)
                {
                    needDrawCoreHeader = false;
                }
                if (needDrawCoreHeader)
                {
                    foreach (DevExpress.Utils.Drawing.DrawElementInfo inner in e.Info.InnerElements)
                    {
                        try
                        {
                            // Each inner element is painted on its own, so one that throws is
                            // skipped and the rest still appear.
                            DevExpress.Utils.Drawing.ObjectPainter.DrawObject(e.Cache, inner.ElementPainter, inner.ElementInfo);
                        }
                        catch
                        {
                            // just skip failed elements
                        }
                    }
                }
                // The 3D border is drawn last over the fill, and setting Handled stops the grid
                // from painting over the custom header.
                ControlPaint.DrawBorder3D(e.Graphics, e.Bounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the column's existing progress bar editor if it has one, so repeated calls add
        /// no extra repository items; otherwise it creates, styles and registers a new one.
        /// </summary>
        public static RepositoryItemProgressBar SetColumnAsProgressbar(GridView view, int colIndex)
        {
            RepositoryItemProgressBar repositoryItemProgressBar = null;
            if (!(view.Columns[colIndex].ColumnEdit is RepositoryItemProgressBar))
            {
                repositoryItemProgressBar = new RepositoryItemProgressBar();
                repositoryItemProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
                repositoryItemProgressBar.StartColor = System.Drawing.Color.LightSteelBlue; //color of progress value
                repositoryItemProgressBar.EndColor = System.Drawing.Color.SteelBlue; //color of progress value
                repositoryItemProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                // Broken style draws the bar as segments, and ShowTitle with PercentView shows the
                // value as a percentage over the bar.
                repositoryItemProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
                repositoryItemProgressBar.ShowTitle = true;
                repositoryItemProgressBar.PercentView = true;
                view.GridControl.RepositoryItems.Add(repositoryItemProgressBar);
                view.Columns[colIndex].ColumnEdit = repositoryItemProgressBar;
            }
            else
            {
                repositoryItemProgressBar = view.Columns[colIndex].ColumnEdit as RepositoryItemProgressBar;
            }
            return repositoryItemProgressBar;
        }

        /// <summary>
        /// Accepts values from 1 up to 2147483647, so zero and negatives cannot be entered;
        /// isFloatValue decides whether fractions are allowed.
        /// </summary>
        public static RepositoryItemSpinEdit SetColumnAsSpinEdit(this GridView view, int colIndex, bool isFloatValue)
        {
            RepositoryItemSpinEdit repositoryItemSpinEdit = new RepositoryItemSpinEdit();
            repositoryItemSpinEdit.IsFloatValue = isFloatValue;
            repositoryItemSpinEdit.MinValue = 1m;
            repositoryItemSpinEdit.MaxValue = (decimal)(0x7fffffff); //max limit is int32
            view.GridControl.RepositoryItems.Add(repositoryItemSpinEdit);
            view.Columns[colIndex].ColumnEdit = repositoryItemSpinEdit;
            return repositoryItemSpinEdit;
        }

        /// <summary>
        /// Shows a cup image for true cells; unchecked and grayed states use blank 16 by 16
        /// bitmaps, so false and indeterminate cells look empty.
        /// </summary>
        public static RepositoryItemCheckEdit SetColumnAsPicture(GridView view, int colIndex)
        {
            RepositoryItemCheckEdit repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            repositoryItemCheckEdit.PictureChecked = Resources.cup_16;
            repositoryItemCheckEdit.PictureUnchecked = new System.Drawing.Bitmap(16, 16);
            repositoryItemCheckEdit.PictureGrayed = new System.Drawing.Bitmap(16, 16);
            repositoryItemCheckEdit.CheckStyle = CheckStyles.UserDefined;
            view.GridControl.RepositoryItems.Add(repositoryItemCheckEdit);
            view.Columns[colIndex].ColumnEdit = repositoryItemCheckEdit;
            return repositoryItemCheckEdit;
        }

        public static RepositoryItemImageComboBox SetColumnAsImageList(GridView view, int colIndex,
            DrawingImage[] images, ImageComboBoxItem[] comboBoxItems)
        {
            RepositoryItemImageComboBox comboBox = new RepositoryItemImageComboBox();
            ImageCollection imageCollection = new ImageCollection();
            // Images are added in array order, so an ImageComboBoxItem's image index refers to a
            // position in images.
            EnumerableHelper.ForEach(images, delegate(DrawingImage i) { imageCollection.AddImage(i); });
            comboBox.SmallImages = imageCollection;
            comboBox.Items.AddRange(comboBoxItems);
            view.GridControl.RepositoryItems.Add(comboBox);
            comboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            view.Columns[colIndex].ColumnEdit = comboBox;
            return comboBox;
        }

        /// <summary>
        /// Adds a button editor whose button is drawn in every cell, not only while the cell is
        /// being edited; clicks go to onButtonClick.
        /// </summary>
        public static RepositoryItemButtonEdit SetColumnAsButtonEdit(GridView view, int colIndex,
            string displayText, RepositoryItemButtonEdit_ButtonClickDelegate onButtonClick, bool enableEdit = false)
        {
            RepositoryItemButtonEdit repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            repositoryItemButtonEdit.Buttons[0].Kind = ButtonPredefines.Combo;
            // After the default button is created, only the button at index 0 stays visible,
            // because the one at index 1 is hidden below.
            repositoryItemButtonEdit.CreateDefaultButton();
            view.GridControl.RepositoryItems.Add(repositoryItemButtonEdit);
            view.Columns[colIndex].ColumnEdit = repositoryItemButtonEdit;
            view.Columns[colIndex].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(onButtonClick);
            repositoryItemButtonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            // Unless enableEdit is true the text part cannot be typed into, so the button is the
            // only way to interact with the cell.
            repositoryItemButtonEdit.TextEditStyle = (enableEdit ? DevExpress.XtraEditors.Controls.TextEditStyles.Standard : DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
            repositoryItemButtonEdit.Buttons[0].Width = 25;
            // The column's current width becomes its minimum, so the user cannot narrow it below
            // the width it had when the editor was attached.
            view.Columns[colIndex].MinWidth = view.Columns[colIndex].Width;
            repositoryItemButtonEdit.Buttons[1].Visible = false;
            return repositoryItemButtonEdit;
        }

        /// <summary>
        /// Like SetColumnAsButtonEdit, but the visible button is a glyph button with a caption and
        /// image, and cell text can be HTML rendered through onCustomDisplay.
        /// </summary>
        public static RepositoryItemButtonEdit SetColumnAsButtonEditWithImage(GridView view, int colIndex,
            string displayText, RepositoryItemButtonEdit_ButtonClickDelegate onButtonClick, DrawingImage image,
            CustomDisplayTextEventHandler onCustomDisplay, bool enableEdit = false)
        {
            RepositoryItemButtonEdit repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            repositoryItemButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryItemButtonEdit.CreateDefaultButton();
            view.GridControl.RepositoryItems.Add(repositoryItemButtonEdit);
            view.Columns[colIndex].ColumnEdit = repositoryItemButtonEdit;
            view.Columns[colIndex].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(onButtonClick);
            repositoryItemButtonEdit.TextEditStyle = (enableEdit ? DevExpress.XtraEditors.Controls.TextEditStyles.Standard : DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
            repositoryItemButtonEdit.Buttons[0].Caption = displayText;
            // The button is 4 pixels shorter than the row height, for example 18 wide for a row
            // height of 22, so it stays square inside the cell.
            repositoryItemButtonEdit.Buttons[0].Width = view.RowHeight - 4;
            repositoryItemButtonEdit.Buttons[0].Image = image;
            repositoryItemButtonEdit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemButtonEdit.CustomDisplayText += onCustomDisplay;
            // HtmlImages holds a single image, so HTML display text produced by onCustomDisplay
            // can refer to it at index 0.
            repositoryItemButtonEdit.HtmlImages = new ImageCollection();
            repositoryItemButtonEdit.HtmlImages.AddImage(Resources.select);
            view.Columns[colIndex].MinWidth = view.Columns[colIndex].Width;
            repositoryItemButtonEdit.Buttons[1].Visible = false;
            return repositoryItemButtonEdit;
        }

        /// <summary>
        /// Same setup as SetColumnAsButtonEditWithImage plus a second glyph button showing image1.
        /// The one onButtonClick handler receives clicks from both buttons and must tell them apart
        /// by e.Button.
        /// </summary>
        public static RepositoryItemButtonEdit SetColumnAsTwoButtonsWithImages(GridView view, int colIndex,
            string displayText, string displayText1, RepositoryItemButtonEdit_ButtonClickDelegate onButtonClick,
            DrawingImage image, DrawingImage image1, CustomDisplayTextEventHandler onCustomDisplay,
            bool enableEdit = false)
        {
            RepositoryItemButtonEdit repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            repositoryItemButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryItemButtonEdit.CreateDefaultButton();
            view.GridControl.RepositoryItems.Add(repositoryItemButtonEdit);
            view.Columns[colIndex].ColumnEdit = repositoryItemButtonEdit;
            view.Columns[colIndex].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(onButtonClick);
            repositoryItemButtonEdit.TextEditStyle = (enableEdit ? DevExpress.XtraEditors.Controls.TextEditStyles.Standard : DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor);
            repositoryItemButtonEdit.Buttons[0].Caption = displayText;
            repositoryItemButtonEdit.Buttons[0].Width = view.RowHeight - 4;
            repositoryItemButtonEdit.Buttons[0].Image = image;
            repositoryItemButtonEdit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemButtonEdit.CustomDisplayText += onCustomDisplay;
            repositoryItemButtonEdit.HtmlImages = new ImageCollection();
            repositoryItemButtonEdit.HtmlImages.AddImage(Resources.select);
            view.Columns[colIndex].MinWidth = view.Columns[colIndex].Width;
            repositoryItemButtonEdit.Buttons[1].Visible = false;
            EditorButton appendingEditorButton = new EditorButton(ButtonPredefines.Glyph);
            appendingEditorButton.Image = image1;
            appendingEditorButton.Caption = "Edit Output";
            // The view is stored in the second button's Tag, so a click handler can get the grid
            // view from e.Button.Tag.
            appendingEditorButton.Tag = view;
            appendingEditorButton.ToolTip = "Edit the list of output columns";
            repositoryItemButtonEdit.Buttons.Add(appendingEditorButton);
            repositoryItemButtonEdit.Buttons[0].Collection.Add(appendingEditorButton);
            return repositoryItemButtonEdit;
        }

        /// <summary>
        /// Gives the column a wrapping, read-only memo editor; the item is assigned to the column
        /// but not added to the grid's RepositoryItems.
        /// </summary>
        public static void SetColumnAsMemoEdit(GridView view, int colIndex)
        {
            RepositoryItemMemoEdit repositoryItemMemoEdit = new RepositoryItemMemoEdit();
            repositoryItemMemoEdit.WordWrap = true;
            repositoryItemMemoEdit.ReadOnly = true;
            view.Columns[colIndex].ColumnEdit = repositoryItemMemoEdit;
        }

        /// <summary>
        /// Sets visibility directly, without the range and change checks done by
        /// ChangeColumnVisible.
        /// </summary>
        public static void UpdeteColumnVisibility(GridView view, int colIndex, bool isVisible)
        {
            view.Columns[colIndex].Visible = isVisible;
        }

        /// <summary>
        /// Rebinds the first view to a new data source while keeping each column's width,
        /// visibility and customization-form flag. It does nothing when the control has no views or
        /// the same source object is passed again.
        /// </summary>
        public static void AssignDataSourceAndPreserveColumnsSettings(GridControl gridControl, object dataSource)
        {
            if ((gridControl.Views.Count > 0) && (gridControl.DataSource != dataSource))
            {
                GridView view = gridControl.Views[0] as GridView;
                // The settings must be captured before the columns are cleared; the null source
                // and cleared columns make the grid build fresh columns from the new source.
                List<GridColumnInfo> columnInfos = GetColumnInfos(view);
                gridControl.DataSource = null;
                view.Columns.Clear();
                gridControl.DataSource = dataSource;
                // Settings are matched by field name: columns missing from the new source are
                // skipped, and new fields keep their default settings.
                SetColumnInfos(view, columnInfos);
            }
        }

        /// <summary>
        /// Same rebind as above but without saving or restoring column settings, so the new columns
        /// start with default widths and visibility.
        /// </summary>
        public static void AssignDataSource(GridControl gridControl, object dataSource)
        {
            if ((gridControl.Views.Count > 0) && (gridControl.DataSource != dataSource))
            {
                GridView view = gridControl.Views[0] as GridView;
                gridControl.DataSource = null;
                view.Columns.Clear();
                gridControl.DataSource = dataSource;
            }
        }

        /// <summary>
        /// Takes one snapshot per column in collection order, holding field name, width,
        /// customization-form flag and visibility.
        /// </summary>
        public static List<GridColumnInfo> GetColumnInfos(GridView view)
        {
            List<GridColumnInfo> columnInfos = new List<GridColumnInfo>();
            for (int i = 0; i < view.Columns.Count; i++)
            {
                GridColumn column = view.Columns[i];
                GridColumnInfo columnInfo = new GridColumnInfo(column.FieldName, column.Width,
                    column.OptionsColumn.ShowInCustomizationForm, column.Visible);
                columnInfos.Add(columnInfo);
            }
            return columnInfos;
        }

        public static void SetColumnInfos(GridView view, List<GridColumnInfo> columnInfos)
        {
            for (int i = 0; i < columnInfos.Count; i++)
            {
                GridColumnInfo columnInfo = columnInfos[i];
                // Looked up by field name, not by position, so reordering or adding columns in the
                // new source does not misapply settings.
                GridColumn column = view.Columns[columnInfo.FieldName];
                if (column != null)
                {
                    column.Width = columnInfo.Width;
                    column.OptionsColumn.ShowInCustomizationForm = columnInfo.ShowInCustomizationForm;
                    column.Visible = columnInfo.Visible;
                }
            }
        }

        /// <summary>
        /// Immutable record of the four column settings that the snapshot and restore methods carry
        /// across a rebind.
        /// </summary>
        public class GridColumnInfo
        {
            public readonly string FieldName;
            public readonly int Width;
            public readonly bool ShowInCustomizationForm;
            public readonly bool Visible;

            public GridColumnInfo(string fieldName, int width, bool showInCustomizationForm, bool visible)
            {
                this.FieldName = fieldName;
                this.Width = width;
                this.ShowInCustomizationForm = showInCustomizationForm;
                this.Visible = visible;
            }
        }

        /// <summary>
        /// Refreshes the display of every row on screen except the focused one; row i is compared
        /// with FocusedRowHandle, which treats loop positions as row handles.
        /// </summary>
        public static void RefreshDataExceptFocusedRow(this GridView view)
        {
            for (int i = 0; i < view.RowCount; i++)
            {
                if (i != view.FocusedRowHandle)
                {
                    view.RefreshRow(i);
                }
            }
        }

        /// <summary>
        /// Matches the signature of ButtonPressedEventHandler, so the button-edit helpers wrap it
        /// in that handler type when subscribing.
        /// </summary>
        public delegate void RepositoryItemButtonEdit_ButtonClickDelegate(object sender, ButtonPressedEventArgs e);

        /// <summary>
        /// http://www.devexpress.com/scid=A2310
        /// http://devexpress.com/scid=S2310
        /// </summary>
        public static void SetColumnHeaderColors(GridView view, int colIndex, System.Drawing.Color backColor,
                                                        System.Drawing.Color backColor2, System.Drawing.Color foreColor)
        {
            // GridView_CustomDrawColumnHeader paints these colours as a BackColor to BackColor2
            // gradient once any of them has a non-zero RGB channel.
            view.Columns[colIndex].AppearanceHeader.BackColor = backColor;
            view.Columns[colIndex].AppearanceHeader.BackColor2 = backColor2;
            view.Columns[colIndex].AppearanceHeader.ForeColor = foreColor;
        }

        public static void SetColumnColors(GridView view, int colIndex,
            System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            // Sets the cell colours on the column only; other columns and the view's row
            // appearance are unchanged.
            view.Columns[colIndex].AppearanceCell.BackColor = backColor;
            view.Columns[colIndex].AppearanceCell.ForeColor = foreColor;
        }
    }
}
