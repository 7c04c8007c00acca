// Stand-in for the DevExpress WinForms suite (not served by any registry): the event raised before
// a column header is drawn.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GridColumn column, Rectangle bounds, GraphicsCache cache, AppearanceObject appearance, HeaderObjectInfoArgs info)
        {
            Column = column;
            Bounds = bounds;
            Cache = cache;
            Appearance = appearance;
            Info = info;
        }

        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;

        /// <summary>The header's colours and font.</summary>
        public AppearanceObject Appearance { get; }

        /// <summary>The header's caption, caption bounds and glyphs.</summary>
        public HeaderObjectInfoArgs Info { get; }

        /// <summary>Set by a handler that has drawn the header.</summary>
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
}
