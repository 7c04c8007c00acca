// Stand-in for the DevExpress WinForms suite (not served by any registry): the DataGridView cells
// that show a column's editor: text with buttons, a check box or pictures, a percentage bar, the
// image of an image combo box item, and a link. Each cell reads its editor from its column's GridColumn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    internal static class CellPainting
    {
        public static GridColumn Column(DataGridViewCell cell) => cell.OwningColumn?.Tag as GridColumn;

        public static bool Selected(DataGridViewElementStates state) => (state & DataGridViewElementStates.Selected) != 0;

        public static Color TextColor(DataGridViewCellStyle style, DataGridViewElementStates state) =>
            Selected(state) ? style.SelectionForeColor : style.ForeColor;

        /// <summary>The cell area inside its grid lines.</summary>
        public static Rectangle Inner(Rectangle cellBounds) => new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - 1, cellBounds.Height - 1);

        public static TextFormatFlags Flags(DataGridViewContentAlignment alignment)
        {
            var flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            return flags | TextFormatFlags.VerticalCenter;
        }

        /// <summary>Draws an image centred in the bounds, shrunk to fit.</summary>
        public static void DrawImage(Graphics graphics, Image image, Rectangle bounds)
        {
            if (image == null || bounds.Width <= 0 || bounds.Height <= 0)
                return;
            var scale = Math.Min(1.0, Math.Min((double)bounds.Width / image.Width, (double)bounds.Height / image.Height));
            var width = (int)(image.Width * scale);
            var height = (int)(image.Height * scale);
            graphics.DrawImage(image, bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
        }

        public static bool TryGetNumber(object value, out double number)
        {
            number = 0;
            if (value == null || value is DBNull || value is bool || value is DateTime)
                return false;
            if (value is string text)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
            if (!(value is IConvertible))
                return false;
            try
            {
                number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>Text with the editor's buttons at the right; the text editor, when it opens, leaves the buttons free.</summary>
    internal class ButtonEditCell : DataGridViewTextBoxCell
    {
        private RepositoryItemButtonEdit Item => CellPainting.Column(this)?.ColumnEdit as RepositoryItemButtonEdit;

        private bool ButtonsShown(int rowIndex)
        {
            var column = CellPainting.Column(this);
            return column?.View != null && column.View.ButtonsShown(column, rowIndex);
        }

        private static int ButtonWidth(EditorButton button, Font font, int height)
        {
            if (button.Width > 0)
                return button.Width;
            if (button.Kind == ButtonPredefines.Glyph)
                return button.Image != null ? button.Image.Width + 8 : TextRenderer.MeasureText(button.Caption ?? "", font).Width + 10;
            return Math.Max(16, height);
        }

        /// <summary>The shown buttons and where they are, right-aligned in the bounds.</summary>
        public static List<KeyValuePair<EditorButton, Rectangle>> Layout(RepositoryItemButtonEdit item, Rectangle bounds, Font font)
        {
            var layout = new List<KeyValuePair<EditorButton, Rectangle>>();
            var right = bounds.Right - 1;
            for (var i = item.Buttons.Count - 1; i >= 0; i--)
            {
                var button = item.Buttons[i];
                if (!button.Visible)
                    continue;
                var width = ButtonWidth(button, font, bounds.Height - 3);
                var rect = new Rectangle(right - width, bounds.Y + 1, width, Math.Max(1, bounds.Height - 3));
                layout.Insert(0, new KeyValuePair<EditorButton, Rectangle>(button, rect));
                right -= width;
            }
            return layout;
        }

        public static EditorButton HitTest(RepositoryItemButtonEdit item, Rectangle bounds, Point point, Font font)
        {
            foreach (var pair in Layout(item, bounds, font))
                if (pair.Value.Contains(point))
                    return pair.Key;
            return null;
        }

        private static int ButtonsWidth(RepositoryItemButtonEdit item, Rectangle bounds, Font font)
        {
            var layout = Layout(item, bounds, font);
            return layout.Count == 0 ? 0 : bounds.Right - 1 - layout[0].Value.X;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            var item = Item;
            var own = item != null;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                own ? paintParts & ~DataGridViewPaintParts.ContentForeground : paintParts);
            if (!own || (paintParts & DataGridViewPaintParts.ContentForeground) == 0)
                return;
            var layout = ButtonsShown(rowIndex) ? Layout(item, cellBounds, cellStyle.Font) : new List<KeyValuePair<EditorButton, Rectangle>>();
            var textRight = layout.Count > 0 ? layout[0].Value.X : cellBounds.Right - 1;
            var textRect = new Rectangle(cellBounds.X + 2, cellBounds.Y, Math.Max(0, textRight - cellBounds.X - 4), cellBounds.Height - 1);
            TextRenderer.DrawText(graphics, formattedValue as string ?? "", cellStyle.Font, textRect, CellPainting.TextColor(cellStyle, cellState),
                CellPainting.Flags(cellStyle.Alignment));
            foreach (var pair in layout)
                DrawButton(graphics, pair.Key, pair.Value, cellStyle.Font);
        }

        private static void DrawButton(Graphics graphics, EditorButton button, Rectangle rect, Font font)
        {
            ControlPaint.DrawButton(graphics, rect, ButtonState.Normal);
            var inner = Rectangle.Inflate(rect, -2, -2);
            switch (button.Kind)
            {
                case ButtonPredefines.Combo:
                    var cx = inner.X + inner.Width / 2;
                    var cy = inner.Y + inner.Height / 2;
                    graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
                    break;
                case ButtonPredefines.Glyph when button.Image != null:
                    CellPainting.DrawImage(graphics, button.Image, inner);
                    break;
                default:
                    var text = button.Kind == ButtonPredefines.Ellipsis ? "..." : button.Caption ?? "";
                    TextRenderer.DrawText(graphics, text, font, inner, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                    break;
            }
        }

        /// <summary>The mouse presses buttons, not the text, so a click on the cell is no content click.</summary>
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex) => Rectangle.Empty;

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            var size = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            var item = Item;
            if (item != null)
                size.Width += ButtonsWidth(item, new Rectangle(0, 0, 1000, Math.Max(size.Height, OwningRow?.Height ?? size.Height)), cellStyle.Font);
            return size;
        }

        public override Rectangle PositionEditingPanel(Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded,
            bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            var item = Item;
            if (item != null && ButtonsShown(RowIndex))
            {
                var width = ButtonsWidth(item, cellBounds, cellStyle.Font);
                cellBounds.Width = Math.Max(1, cellBounds.Width - width);
                cellClip.Width = Math.Max(0, Math.Min(cellClip.Width, cellBounds.Right - cellClip.X));
            }
            return base.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded,
                isFirstDisplayedColumn, isFirstDisplayedRow);
        }
    }

    /// <summary>
    /// A check box, or with CheckStyles.UserDefined the picture for checked, unchecked or no value.
    /// A click or the space bar toggles it only where the view lets the column be edited.
    /// </summary>
    internal class CheckEditCell : DataGridViewCheckBoxCell
    {
        private bool MayToggle()
        {
            var column = CellPainting.Column(this);
            return column?.View == null || column.View.CheckEditAllowed(column);
        }

        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            if (MayToggle())
                base.OnContentClick(e);
        }

        protected override void OnContentDoubleClick(DataGridViewCellEventArgs e)
        {
            if (MayToggle())
                base.OnContentDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            if (e.KeyCode != Keys.Space || MayToggle())
                base.OnKeyDown(e, rowIndex);
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            if (e.KeyCode != Keys.Space || MayToggle())
                base.OnKeyUp(e, rowIndex);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            var item = CellPainting.Column(this)?.ColumnEdit as RepositoryItemCheckEdit;
            var own = item != null && item.CheckStyle == CheckStyles.UserDefined;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                own ? paintParts & ~DataGridViewPaintParts.ContentForeground : paintParts);
            if (!own || (paintParts & DataGridViewPaintParts.ContentForeground) == 0)
                return;
            Image picture;
            if (value == null || value is DBNull)
                picture = item.PictureGrayed;
            else if (Equals(formattedValue, true) || Equals(formattedValue, CheckState.Checked))
                picture = item.PictureChecked;
            else
                picture = item.PictureUnchecked;
            CellPainting.DrawImage(graphics, picture, Rectangle.Inflate(CellPainting.Inner(cellBounds), -1, -1));
        }
    }

    /// <summary>A number from 0 to 100 as a bar filling that share of the cell, with the number as title.</summary>
    internal class ProgressBarCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            var item = CellPainting.Column(this)?.ColumnEdit as RepositoryItemProgressBar;
            var own = CellPainting.TryGetNumber(value, out var number) && item != null;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                own ? paintParts & ~DataGridViewPaintParts.ContentForeground : paintParts);
            if (!own || (paintParts & DataGridViewPaintParts.ContentForeground) == 0)
                return;
            var bar = Rectangle.Inflate(CellPainting.Inner(cellBounds), -2, -2);
            if (bar.Width <= 0 || bar.Height <= 0)
                return;
            var share = Math.Max(0, Math.Min(100, number)) / 100;
            var filled = new Rectangle(bar.X, bar.Y, (int)Math.Round(bar.Width * share), bar.Height);
            if (filled.Width > 0)
            {
                var start = item.StartColor.IsEmpty ? SystemColors.Highlight : item.StartColor;
                var end = item.EndColor.IsEmpty ? start : item.EndColor;
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(bar.X, bar.Y, Math.Max(1, bar.Width), bar.Height), start, end,
                           System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                    graphics.FillRectangle(brush, filled);
            }
            graphics.DrawRectangle(SystemPens.ControlDark, bar);
            if (item.ShowTitle)
            {
                var title = item.PercentView
                    ? number.ToString("0.##", CultureInfo.CurrentCulture) + "%"
                    : formattedValue as string ?? number.ToString(CultureInfo.CurrentCulture);
                TextRenderer.DrawText(graphics, title, cellStyle.Font, bar, CellPainting.TextColor(cellStyle, cellState),
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
        }
    }

    /// <summary>The image of the item whose value is the cell's, centred.</summary>
    internal class ImageComboBoxCell : DataGridViewTextBoxCell
    {
        private RepositoryItemImageComboBox Item => CellPainting.Column(this)?.ColumnEdit as RepositoryItemImageComboBox;

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            var found = Item?.FindItem(value);
            return found != null
                ? found.Description
                : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            var item = Item;
            var found = item?.FindItem(value);
            var image = found == null ? null : item.GetImage(found.ImageIndex);
            var own = image != null;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                own ? paintParts & ~DataGridViewPaintParts.ContentForeground : paintParts);
            if (!own || (paintParts & DataGridViewPaintParts.ContentForeground) == 0)
                return;
            CellPainting.DrawImage(graphics, image, Rectangle.Inflate(CellPainting.Inner(cellBounds), -2, -1));
        }

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            var size = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            var item = Item;
            var found = item?.FindItem(GetValue(rowIndex));
            var image = found == null ? null : item.GetImage(found.ImageIndex);
            if (image != null)
                size.Width = image.Width + 6;
            return size;
        }
    }

    /// <summary>The value as a link; a click on it raises the editor's Click once the clicked row is the focused one.</summary>
    internal class HyperLinkEditCell : DataGridViewLinkCell
    {
        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            base.OnContentClick(e);
            var item = CellPainting.Column(this)?.ColumnEdit as RepositoryItemHyperLinkEdit;
            item?.RaiseClick(item);
        }
    }
}
