/*
 * Extension methods that configure DevExpress grid views. DisableColumnsDropOut hooks three drag
 * handlers. These track drag state in a single static flag shared by every grid view, and they
 * reject any column drop whose target index is negative. FitForProductMatch applies a fixed look
 * and can turn on horizontal scrolling.
 */
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace VelviNex.Common.UI.UIHelpers
{
    public static class DataGridColumnsHelper
    {
        /// <summary>
        /// Static, so every hooked grid view shares one flag: it is set on any drag start and
        /// cleared on any drop.
        /// </summary>
        public static bool IsDragAndDropStarted { get; private set; }

        /// <summary>
        /// Calling this twice on the same view attaches each handler twice.
        /// </summary>
        public static void DisableColumnsDropOut(this GridView gridView)
        {
            gridView.DragObjectStart += GridView_DragObjectStart;
            gridView.DragObjectDrop += GridView_DragObjectDrop;
            gridView.DragObjectOver += GridView_DragObjectOver;
        }

        public static void FitForProductMatch(this GridView gridView, bool isHorzScrollBarVisible)
        {
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.HeaderFilterButtonShowMode = FilterButtonShowMode.Button;
            gridView.Appearance.EvenRow.BackColor = Color.LightCyan;
            gridView.Appearance.OddRow.BackColor = Color.LavenderBlush;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridView.OptionsView.AllowCellMerge = false;
            // With auto width off, columns keep their own widths and the view scrolls instead of
            // squeezing them into the visible area.
            if (isHorzScrollBarVisible)
            {
                gridView.HorzScrollVisibility = ScrollVisibility.Always;
                gridView.ScrollStyle = ScrollStyleFlags.LiveHorzScroll;
                gridView.OptionsView.ColumnAutoWidth = false;
            }
        }

        public static void GridView_DragObjectStart(object sender, DragObjectStartEventArgs e)
        {
            IsDragAndDropStarted = true;
        }

        public static void GridView_DragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            IsDragAndDropStarted = false;
        }

        public static void GridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // Only column drags are checked, and marking the drop invalid stops a column from
            // being dropped at a negative index position.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }
    }
}
