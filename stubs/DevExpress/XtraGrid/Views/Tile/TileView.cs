// Stand-in for the DevExpress WinForms suite (not served by any registry): the tile view shows each
// row of the grid's data as a tile of OptionsTiles.ItemSize, in rows from left to right with a
// vertical scroll bar. A tile is laid out on the table of TileColumns and TileRows (with
// TileSpans); each element of TileTemplate shows its column's value in its cell, an image scaled
// into the cell or a text. A click focuses a tile and raises ItemPress, a double click raises
// ItemDoubleClick.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.TableLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Tile
{
    public class TileViewOptionsTiles
    {
        public Size ItemSize { get; set; } = new Size(248, 120);

        /// <summary>Vertical scrolls the tiles up and down.</summary>
        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        /// <summary>The number of tile rows, kept (the stand-in fits as many tiles in a row as the width takes).</summary>
        public int RowCount { get; set; }

        /// <summary>Near starts the tiles at the left; Center centres each row of tiles.</summary>
        public HorzAlignment HorizontalContentAlignment { get; set; }
    }

    public class TileViewColumn : GridColumn
    {
    }

    /// <summary>One element of a tile: the value of Column (or Text) in the table cell at RowIndex and ColumnIndex.</summary>
    public class TileViewItemElement
    {
        public GridColumn Column { get; set; }
        public string Text { get; set; }
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
        /// <summary>Where the image goes in its cell (the stand-in centres it).</summary>
        public TileItemContentAlignment ImageAlignment { get; set; }

        /// <summary>ZoomInside fits the image into its cell; otherwise it keeps its size.</summary>
        public TileItemImageScaleMode ImageScaleMode { get; set; }

        /// <summary>Where the text goes in its cell (the stand-in centres it).</summary>
        public TileItemContentAlignment TextAlignment { get; set; }
    }

    public class TileViewItemElementCollection : Collection<TileViewItemElement>
    {
    }

    /// <summary>A shown tile: its view and row.</summary>
    public class TileViewItem
    {
        internal TileViewItem(TileView view, int rowHandle)
        {
            View = view;
            RowHandle = rowHandle;
        }

        public TileView View { get; }
        public int RowHandle { get; }
    }

    public class TileViewItemClickEventArgs : EventArgs
    {
        public TileViewItemClickEventArgs(TileViewItem item)
        {
            Item = item;
        }

        public TileViewItem Item { get; }
    }

    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public class TileView : ColumnView
    {
        private readonly TilePanel _panel;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;

        public TileView()
        {
            _panel = new TilePanel(this) { Dock = DockStyle.Fill, Visible = false };
        }

        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
        public TableColumnDefinitionCollection TileColumns { get; } = new TableColumnDefinitionCollection();
        public TableRowDefinitionCollection TileRows { get; } = new TableRowDefinitionCollection();
        public TableSpanCollection TileSpans { get; } = new TableSpanCollection();
        public TileViewItemElementCollection TileTemplate { get; } = new TileViewItemElementCollection();

        /// <summary>Raised when a tile is clicked.</summary>
        public event TileViewItemClickEventHandler ItemPress;

        /// <summary>Raised when a tile is double-clicked.</summary>
        public event TileViewItemClickEventHandler ItemDoubleClick;

        private IList List => DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;

        public override int RowCount => List?.Count ?? 0;

        /// <summary>The handle of the focused tile's row, or GridControl.InvalidRowHandle.</summary>
        public override int FocusedRowHandle
        {
            get => _focusedRowHandle >= 0 && _focusedRowHandle < RowCount ? _focusedRowHandle : GridControl.InvalidRowHandle;
            set
            {
                _focusedRowHandle = value >= 0 && value < RowCount ? value : GridControl.InvalidRowHandle;
                _panel.Invalidate();
            }
        }

        public override object GetRow(int rowHandle)
        {
            var list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        protected override void OnAttached(DataGridView grid)
        {
            base.OnAttached(grid);
            grid.Visible = false;
            GridControl.Controls.Add(_panel);
            _panel.Visible = true;
            _panel.BringToFront();
        }

        protected override void OnDetached(DataGridView grid)
        {
            base.OnDetached(grid);
            GridControl.Controls.Remove(_panel);
            _panel.Visible = false;
            grid.Visible = true;
        }

        internal override void DataChanged()
        {
            base.DataChanged();
            _focusedRowHandle = Math.Min(_focusedRowHandle, RowCount - 1);
            _panel.UpdateScroll();
            _panel.Invalidate();
        }

        internal void RaiseItemClick(int rowHandle, bool twice)
        {
            if (!twice)
                FocusedRowHandle = rowHandle;
            var args = new TileViewItemClickEventArgs(new TileViewItem(this, rowHandle));
            (twice ? ItemDoubleClick : ItemPress)?.Invoke(this, args);
        }

        /// <summary>The value an element shows for a row: its column's field, else its text.</summary>
        internal object ElementValue(TileViewItemElement element, int rowHandle)
        {
            return element.Column != null ? GetRowCellValue(rowHandle, element.Column) : element.Text;
        }
    }

    /// <summary>Draws the tiles of a tile view and takes the clicks on them.</summary>
    internal class TilePanel : ScrollableControl
    {
        private const int Gap = 8;
        private readonly TileView _view;

        public TilePanel(TileView view)
        {
            _view = view;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            AutoScroll = true;
        }

        private Size ItemSize => _view.OptionsTiles.ItemSize;

        private int PerRow => Math.Max(1, (ClientSize.Width - Gap) / (ItemSize.Width + Gap));

        internal void UpdateScroll()
        {
            var rows = (_view.RowCount + PerRow - 1) / PerRow;
            AutoScrollMinSize = new Size(0, Gap + rows * (ItemSize.Height + Gap));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        /// <summary>A tile's bounds in the panel's coordinates (scrolled).</summary>
        private Rectangle TileBounds(int rowHandle)
        {
            var perRow = PerRow;
            var left = Gap;
            if (_view.OptionsTiles.HorizontalContentAlignment == HorzAlignment.Center)
                left = Math.Max(Gap, (ClientSize.Width - perRow * (ItemSize.Width + Gap) + Gap) / 2);
            return new Rectangle(left + rowHandle % perRow * (ItemSize.Width + Gap),
                Gap + rowHandle / perRow * (ItemSize.Height + Gap) + AutoScrollPosition.Y, ItemSize.Width, ItemSize.Height);
        }

        private int HitTest(Point point)
        {
            for (var row = 0; row < _view.RowCount; row++)
                if (TileBounds(row).Contains(point))
                    return row;
            return GridControl.InvalidRowHandle;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Focus();
            var row = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && row >= 0)
                _view.RaiseItemClick(row, false);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var row = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && row >= 0)
                _view.RaiseItemClick(row, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (var row = 0; row < _view.RowCount; row++)
            {
                var tile = TileBounds(row);
                if (!tile.IntersectsWith(e.ClipRectangle))
                    continue;
                var focused = row == _view.FocusedRowHandle;
                using (var back = new SolidBrush(focused ? SystemColors.Highlight : SystemColors.ControlLight))
                    e.Graphics.FillRectangle(back, tile);
                DrawElements(e.Graphics, tile, row, focused ? SystemColors.HighlightText : SystemColors.ControlText);
            }
        }

        private void DrawElements(Graphics graphics, Rectangle tile, int row, Color textColor)
        {
            var columns = Lengths(_view.TileColumns.Select(c => c.Length).ToList(), tile.Width);
            var rows = Lengths(_view.TileRows.Select(r => r.Length).ToList(), tile.Height);
            var table = new Rectangle(tile.X + (tile.Width - columns.Sum()) / 2, tile.Y + (tile.Height - rows.Sum()) / 2, columns.Sum(), rows.Sum());
            foreach (var element in _view.TileTemplate)
            {
                var cell = CellBounds(table, columns, rows, element.RowIndex, element.ColumnIndex);
                var value = _view.ElementValue(element, row);
                if (value is Image image)
                    DrawImage(graphics, image, cell, element);
                else
                    TextRenderer.DrawText(graphics, Convert.ToString(value, CultureInfo.CurrentCulture) ?? "", Font, cell, textColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        /// <summary>Pixel lengths as given; star lengths share what is left in proportion.</summary>
        private static int[] Lengths(System.Collections.Generic.List<TableDefinitionLength> lengths, int total)
        {
            if (lengths.Count == 0)
                return new[] { total };
            var fixedSum = lengths.Where(l => l.Type == TableDefinitionLengthType.Pixel).Sum(l => (int)l.Value);
            var stars = lengths.Where(l => l.Type == TableDefinitionLengthType.Star).Sum(l => l.Value);
            var rest = Math.Max(0, total - fixedSum);
            return lengths.Select(l => l.Type == TableDefinitionLengthType.Pixel ? (int)l.Value : stars > 0 ? (int)(rest * l.Value / stars) : 0).ToArray();
        }

        private Rectangle CellBounds(Rectangle table, int[] columns, int[] rows, int rowIndex, int columnIndex)
        {
            rowIndex = Math.Max(0, Math.Min(rowIndex, rows.Length - 1));
            columnIndex = Math.Max(0, Math.Min(columnIndex, columns.Length - 1));
            // A span joins the cells of its row from the element's column on.
            var span = _view.TileSpans.FirstOrDefault(s => s.RowIndex == rowIndex);
            var lastColumn = Math.Min(columns.Length, columnIndex + Math.Max(1, span?.ColumnSpan ?? 1));
            return new Rectangle(table.X + columns.Take(columnIndex).Sum(), table.Y + rows.Take(rowIndex).Sum(),
                columns.Skip(columnIndex).Take(lastColumn - columnIndex).Sum(), rows[rowIndex]);
        }

        private static void DrawImage(Graphics graphics, Image image, Rectangle cell, TileViewItemElement element)
        {
            var size = image.Size;
            if (element.ImageScaleMode == TileItemImageScaleMode.ZoomInside && size.Width > 0 && size.Height > 0)
            {
                var scale = Math.Min((double)cell.Width / size.Width, (double)cell.Height / size.Height);
                size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
            }
            var place = new Point(cell.X + (cell.Width - size.Width) / 2, cell.Y + (cell.Height - size.Height) / 2);
            var state = graphics.Save();
            graphics.SetClip(cell);
            graphics.DrawImage(image, new Rectangle(place, size));
            graphics.Restore(state);
        }
    }
}
