// Stand-in for the DevExpress WinForms suite (not served by any registry): the footer strip of a
// grid: under each shown column, the column's totals, one per line.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    internal class GridFooter : Control
    {
        private readonly GridControl _owner;

        public GridFooter(GridControl owner)
        {
            _owner = owner;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Control;
        }

        private int LineHeight => _owner.Grid.DefaultCellStyle.Font?.Height + 8 ?? Font.Height + 8;

        /// <summary>Sizes the strip to the most totals any column has.</summary>
        internal void UpdateHeight()
        {
            var lines = 1;
            if (_owner.MainView is ColumnView view)
                lines = System.Math.Max(1, view.Columns.Select(c => c.Summary.Count(s => s.SummaryType != SummaryItemType.None)).DefaultIfEmpty(0).Max());
            Height = lines * LineHeight + 2;
        }

        /// <summary>The text of each line under a column, as shown.</summary>
        internal string[] GetTexts(GridColumn column)
        {
            var view = _owner.MainView as ColumnView;
            if (view == null)
                return new string[0];
            return column.Summary.Where(s => s.SummaryType != SummaryItemType.None)
                .Select(s => s.GetDisplayText(view.GetSummaryValue(column, s)))
                .ToArray();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var grid = _owner.Grid;
            var font = grid.DefaultCellStyle.Font ?? Font;
            using (var border = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(border, 0, 0, Width, 0);
                foreach (DataGridViewColumn shown in grid.Columns)
                {
                    if (!shown.Visible || !(shown.Tag is GridColumn column))
                        continue;
                    var rect = grid.GetColumnDisplayRectangle(shown.Index, false);
                    if (rect.Width <= 0)
                        continue;
                    var texts = GetTexts(column);
                    for (var line = 0; line < texts.Length; line++)
                    {
                        var cell = new Rectangle(rect.X + 1, 2 + line * LineHeight, rect.Width - 2, LineHeight - 2);
                        ControlPaint.DrawBorder3D(e.Graphics, cell, Border3DStyle.SunkenOuter);
                        var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
                        TextRenderer.DrawText(e.Graphics, texts[line], font, Rectangle.Inflate(cell, -3, 0), SystemColors.ControlText, flags);
                    }
                }
            }
        }
    }
}
