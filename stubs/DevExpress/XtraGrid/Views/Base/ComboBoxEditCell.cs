// Stand-in for the DevExpress WinForms suite (not served by any registry): the cell of a column
// whose editor is a combo box: it shows its value as text, and its editor is a ComboBoxEdit over
// the column's repository item (its items, its ParseEditValue, CustomDisplayText and DrawItem), so
// the value is picked from the item's list; the cell keeps the editor's EditValue.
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
    /// box) that draws its formatted value as text.
    /// </summary>
    internal class ComboBoxEditCell : DataGridViewCell
    {
        private RepositoryItemComboBox Item => CellPainting.Column(this)?.ColumnEdit as RepositoryItemComboBox;

        public override Type EditType => typeof(ComboBoxEditHost);

        public override Type FormattedValueType => typeof(string);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (DataGridView.EditingControl is ComboBoxEditHost host && Item != null)
                host.Bind(Item, GetValue(rowIndex));
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            var inner = CellPainting.Inner(cellBounds);
            var selected = CellPainting.Selected(cellState);
            if ((paintParts & DataGridViewPaintParts.Background) != 0)
                using (var back = new SolidBrush(selected && (paintParts & DataGridViewPaintParts.SelectionBackground) != 0 ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                    graphics.FillRectangle(back, inner);
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
                TextRenderer.DrawText(graphics, formattedValue as string ?? "", cellStyle.Font, Rectangle.Inflate(inner, -2, 0),
                    CellPainting.TextColor(cellStyle, cellState), CellPainting.Flags(cellStyle.Alignment));
            if ((paintParts & DataGridViewPaintParts.ErrorIcon) != 0 && !string.IsNullOrEmpty(errorText))
                PaintErrorIcon(graphics, clipBounds, cellBounds, errorText);
        }

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            var text = GetFormattedValue(GetValue(rowIndex), rowIndex, ref cellStyle, null, null, DataGridViewDataErrorContexts.Formatting) as string;
            var size = TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, cellStyle.Font);
            return new Size(size.Width + 6, size.Height + 4);
        }

        /// <summary>While the combo box edits this cell, the value kept is its EditValue.</summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter,
            TypeConverter valueTypeConverter)
        {
            if (DataGridView?.EditingControl is ComboBoxEditHost host && host.Editor != null && DataGridView.CurrentCell == this)
            {
                var value = host.Editor.EditValue;
                var type = Nullable.GetUnderlyingType(ValueType ?? typeof(object)) ?? ValueType ?? typeof(object);
                if (value == null || type.IsInstanceOfType(value))
                    return value ?? DBNull.Value;
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>Holds the combo box that edits a cell; one combo box is made for each repository item.</summary>
    internal class ComboBoxEditHost : Panel, IDataGridViewEditingControl
    {
        private readonly Dictionary<RepositoryItemComboBox, ComboBoxEdit> _editors = new Dictionary<RepositoryItemComboBox, ComboBoxEdit>();
        private bool _binding;

        /// <summary>The combo box editing the cell now.</summary>
        public ComboBoxEdit Editor { get; private set; }

        /// <summary>Raised when the value picked or typed changes.</summary>
        public event EventHandler ValueChanging;

        public void Bind(RepositoryItemComboBox item, object value)
        {
            if (!_editors.TryGetValue(item, out var editor))
            {
                editor = new ComboBoxEdit(item) { Dock = DockStyle.Fill };
                editor.SyncItems();
                editor.EditValueChanged += Editor_EditValueChanged;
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
                editor.EditValue = value is DBNull ? null : value;
            }
            finally
            {
                _binding = false;
            }
            Height = editor.PreferredHeight;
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

        /// <summary>The combo box takes the keys that move in its list while the list is open, and the arrow keys.</summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.F4:
                    return true;
                case Keys.Enter:
                case Keys.Escape:
                case Keys.PageUp:
                case Keys.PageDown:
                    return Editor != null && Editor.DroppedDown;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            Editor?.Focus();
        }
    }
}
