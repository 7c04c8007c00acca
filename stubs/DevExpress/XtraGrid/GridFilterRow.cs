// Stand-in for the DevExpress WinForms suite (not served by any registry): the filter row of a
// grid: a text box over each shown column that can be filtered, in the column's place; a short
// while after typing stops, the view filters its rows by the texts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    internal class GridFilterRow : Control
    {
        private readonly GridControl _owner;
        private readonly Dictionary<GridColumn, TextBox> _boxes = new Dictionary<GridColumn, TextBox>();
        private readonly Timer _delay = new Timer { Interval = 400 };
        private bool _showing;

        public GridFilterRow(GridControl owner)
        {
            _owner = owner;
            Height = new TextBox().PreferredHeight + 2;
            _delay.Tick += Delay_Tick;
            var grid = owner.Grid;
            grid.Scroll += (s, e) => LayoutBoxes();
            grid.ColumnWidthChanged += (s, e) => LayoutBoxes();
            grid.ColumnDisplayIndexChanged += (s, e) => LayoutBoxes();
            grid.ColumnStateChanged += (s, e) => LayoutBoxes();
            grid.Resize += (s, e) => LayoutBoxes();
        }

        private ColumnView View => _owner.MainView as ColumnView;

        /// <summary>Makes a box for each column that can be filtered by a text, and places them.</summary>
        internal void UpdateBoxes()
        {
            var columns = new HashSet<GridColumn>();
            foreach (DataGridViewColumn shown in _owner.Grid.Columns)
                if (shown.Tag is GridColumn column && column.OptionsFilter.AllowAutoFilter
                    && !(shown is DataGridViewCheckBoxColumn) && !(shown is DataGridViewImageColumn))
                    columns.Add(column);
            foreach (var gone in _boxes.Keys.Where(c => !columns.Contains(c)).ToList())
            {
                Controls.Remove(_boxes[gone]);
                _boxes[gone].Dispose();
                _boxes.Remove(gone);
            }
            foreach (var column in columns.Where(c => !_boxes.ContainsKey(c)))
            {
                var box = new TextBox();
                box.TextChanged += Box_TextChanged;
                _boxes[column] = box;
                Controls.Add(box);
            }
            ShowTexts();
            LayoutBoxes();
        }

        /// <summary>Shows in each box the text the view filters its column by.</summary>
        internal void ShowTexts()
        {
            var view = View;
            if (view == null)
                return;
            _showing = true;
            try
            {
                foreach (var pair in _boxes)
                    if (pair.Value.Text != view.GetAutoFilterText(pair.Key))
                        pair.Value.Text = view.GetAutoFilterText(pair.Key);
            }
            finally
            {
                _showing = false;
            }
        }

        /// <summary>Puts each box over its column as the grid shows it now.</summary>
        internal void LayoutBoxes()
        {
            if (!Visible)
                return;
            var grid = _owner.Grid;
            foreach (var pair in _boxes)
            {
                DataGridViewColumn shown = null;
                foreach (DataGridViewColumn candidate in grid.Columns)
                    if (candidate.Tag == pair.Key)
                        shown = candidate;
                var rect = shown == null || !shown.Visible ? System.Drawing.Rectangle.Empty : grid.GetColumnDisplayRectangle(shown.Index, false);
                pair.Value.Visible = rect.Width > 0;
                if (rect.Width > 0)
                    pair.Value.SetBounds(grid.Left + rect.X, 1, rect.Width, Height - 2);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            LayoutBoxes();
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (_showing)
                return;
            _delay.Stop();
            _delay.Start();
        }

        private void Delay_Tick(object sender, EventArgs e)
        {
            _delay.Stop();
            View?.SetAutoFilterTexts(_boxes.Select(p => new KeyValuePair<GridColumn, string>(p.Key, p.Value.Text)).ToList());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _delay.Dispose();
            base.Dispose(disposing);
        }
    }
}
