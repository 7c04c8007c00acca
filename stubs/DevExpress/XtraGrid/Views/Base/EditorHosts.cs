// Stand-in for the DevExpress WinForms suite (not served by any registry): the cells whose editor
// is a DevExpress editor control: a combo box column's cells show their value as text and are
// edited with a ComboBoxEdit over the column's item (its items, ParseEditValue, CustomDisplayText
// and DrawItem; the cell keeps the editor's EditValue), a button editor column's cells are edited
// with a ButtonEdit over the column's item (its buttons raise the item's ButtonClick with the
// editor as sender). One editor control is made for each repository item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A plain cell (not a text box cell: Mono's grid edits every text box cell with its own text
    /// box) that draws its formatted value as text, edited by an EditorHost.
    /// </summary>
    internal abstract class TextCell : DataGridViewCell
    {
        protected RepositoryItem Item => CellPainting.Column(this)?.ColumnEdit;

        public override Type EditType => typeof(EditorHost);

        public override Type FormattedValueType => typeof(string);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var column = CellPainting.Column(this);
            if (DataGridView.EditingControl is EditorHost host && Item != null)
                host.Bind(Item, GetValue(rowIndex), column?.View != null && column.View.IsReadOnly(column));
        }

        /// <summary>Mono's grid leaves the editor of an ended edit where it was: it is hidden.</summary>
        public override void DetachEditingControl()
        {
            if (DataGridView?.EditingControl is EditorHost host)
                host.Visible = false;
        }

        /// <summary>An editor closed unchanged writes nothing back (Mono's grid writes the text it was opened with).</summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            var host = DataGridView?.CurrentCell == this && IsInEditMode ? DataGridView.EditingControl as EditorHost : null;
            if (host != null && !host.EditingControlValueChanged)
                return true;
            if (host != null)
                host.EditingControlValueChanged = false;
            return base.SetValue(rowIndex, value);
        }

        /// <summary>The part of the cell the text is drawn in.</summary>
        protected virtual Rectangle TextBounds(Rectangle cellBounds, int rowIndex, DataGridViewCellStyle cellStyle) => CellPainting.Inner(cellBounds);

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            var inner = CellPainting.Inner(cellBounds);
            var selected = CellPainting.Selected(cellState) && (paintParts & DataGridViewPaintParts.SelectionBackground) != 0;
            if ((paintParts & DataGridViewPaintParts.Background) != 0)
                using (var back = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                    graphics.FillRectangle(back, inner);
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
            {
                var text = TextBounds(cellBounds, rowIndex, cellStyle);
                TextRenderer.DrawText(graphics, formattedValue as string ?? "", cellStyle.Font, new Rectangle(text.X + 2, text.Y, Math.Max(0, text.Width - 4), text.Height),
                    CellPainting.TextColor(cellStyle, cellState), CellPainting.Flags(cellStyle.Alignment));
            }
            if ((paintParts & DataGridViewPaintParts.ErrorIcon) != 0 && !string.IsNullOrEmpty(errorText))
                PaintErrorIcon(graphics, clipBounds, cellBounds, errorText);
        }

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            var text = GetFormattedValue(GetValue(rowIndex), rowIndex, ref cellStyle, null, null, DataGridViewDataErrorContexts.Formatting) as string;
            var size = TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, cellStyle.Font);
            return new Size(size.Width + 6, size.Height + 4);
        }
    }

    /// <summary>A combo box column's cell: the value kept is the combo box's EditValue.</summary>
    internal class ComboBoxEditCell : TextCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter,
            TypeConverter valueTypeConverter)
        {
            if (DataGridView?.EditingControl is EditorHost host && host.Editor is ComboBoxEdit editor && DataGridView.CurrentCell == this)
            {
                var value = editor.EditValue;
                var type = Nullable.GetUnderlyingType(ValueType ?? typeof(object)) ?? ValueType ?? typeof(object);
                if (value == null || type.IsInstanceOfType(value))
                    return value ?? DBNull.Value;
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>Holds the editor control that edits a cell: a ComboBoxEdit or a ButtonEdit over the column's item.</summary>
    internal class EditorHost : Panel, IDataGridViewEditingControl
    {
        private readonly Dictionary<RepositoryItem, Control> _editors = new Dictionary<RepositoryItem, Control>();
        private bool _binding;

        /// <summary>The editor control editing the cell now.</summary>
        public Control Editor { get; private set; }

        /// <summary>The editor's value.</summary>
        public object EditValue => Editor is ComboBoxEdit combo ? combo.EditValue : (Editor as TextEdit)?.EditValue;

        /// <summary>Raised when the value picked or typed changes.</summary>
        public event EventHandler ValueChanging;

        public void Bind(RepositoryItem item, object value, bool readOnly)
        {
            if (!_editors.TryGetValue(item, out var editor))
            {
                editor = Create(item);
                editor.Dock = DockStyle.Fill;
                _editors[item] = editor;
            }
            if (Editor != editor)
            {
                Controls.Clear();
                Controls.Add(editor);
                Editor = editor;
            }
            _binding = true;
            try
            {
                value = value is DBNull ? null : value;
                if (editor is ComboBoxEdit combo)
                    combo.EditValue = value;
                else if (editor is TextEdit text)
                {
                    text.EditValue = value;
                    ((TextBoxBase)text).ReadOnly = readOnly || item.ReadOnly || (item is RepositoryItemButtonEdit buttons && buttons.TextEditStyle != XtraEditors.Controls.TextEditStyles.Standard);
                }
            }
            finally
            {
                _binding = false;
            }
            EditingControlValueChanged = false;
        }

        private Control Create(RepositoryItem item)
        {
            switch (item)
            {
                case RepositoryItemComboBox comboItem:
                    var combo = new ComboBoxEdit(comboItem);
                    combo.SyncItems();
                    combo.EditValueChanged += Editor_EditValueChanged;
                    return combo;
                case RepositoryItemButtonEdit buttonItem:
                    var edit = new ButtonEdit(buttonItem);
                    edit.EditValueChanged += Editor_EditValueChanged;
                    return edit;
                default:
                    throw new NotSupportedException("No editor control for " + item.GetType().Name);
            }
        }

        private void Editor_EditValueChanged(object sender, EventArgs e)
        {
            if (_binding || sender != Editor)
                return;
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            ValueChanging?.Invoke(this, EventArgs.Empty);
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get => Editor?.Text ?? "";
            set
            {
            }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor => Cursors.Default;

        public bool RepositionEditingControlOnValueChange => false;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (Editor == null)
                return;
            Editor.Font = dataGridViewCellStyle.Font;
            Editor.ForeColor = dataGridViewCellStyle.ForeColor;
        }

        /// <summary>The editor takes the keys that move in its text or list; the grid takes the rest.</summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            var combo = Editor as ComboBoxEdit;
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.F4:
                    return combo != null;
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return combo == null || combo.DropDownStyle != ComboBoxStyle.DropDownList;
                case Keys.Enter:
                case Keys.Escape:
                case Keys.PageUp:
                case Keys.PageDown:
                    return combo != null && combo.DroppedDown;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Mono's grid keeps this control after its cell's edit has ended and asks it for the value
        /// of a cell edited later; a cell edited without a control of its own (a check box) gives its own.
        /// </summary>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) =>
            EditingControlDataGridView?.CurrentCell is IDataGridViewEditingCell cell ? cell.GetEditingCellFormattedValue(context) : EditingControlFormattedValue;

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            Editor?.Focus();
            if (selectAll && Editor is TextBox text)
                text.SelectAll();
        }
    }
}
