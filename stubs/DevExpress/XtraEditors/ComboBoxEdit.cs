// Stand-in for the DevExpress WinForms suite (not served by any registry): the editors that pick a
// value from a list. A ComboBoxEdit is a WinForms combo box over its properties' items (a drop-down
// list where the text may not be typed); its EditValue is the item picked or the text typed, as the
// properties' ParseEditValue handlers make it. An ImageComboBoxEdit lists image combo box items
// with their images. The look-up editors list the records of their properties' data source by the
// display member, and their EditValue is the picked record's value member.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
        private object _editValue;
        private bool _syncing;

        public ComboBoxEdit() : this(new RepositoryItemComboBox())
        {
        }

        internal ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            FormattingEnabled = true;
            properties.PropertiesChanged += (sender, e) => ApplyProperties();
            properties.Items.CollectionChanged += (sender, e) => SyncItems();
            ApplyProperties();
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>Raised when the drop-down button is pressed, before the list opens.</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        public event EventHandler EditValueChanged;

        /// <summary>The value: the item picked, or the text typed as ParseEditValue handlers turn it; setting it picks the item equal to it.</summary>
        public object EditValue
        {
            get => _editValue;
            set
            {
                _syncing = true;
                try
                {
                    var index = IndexOfValue(value);
                    if (index >= 0)
                        SelectedIndex = index;
                    else
                    {
                        SelectedIndex = -1;
                        if (DropDownStyle != ComboBoxStyle.DropDownList)
                            Text = value == null || value is DBNull ? "" : Properties.RaiseCustomDisplayText(value, Convert.ToString(value));
                    }
                }
                finally
                {
                    _syncing = false;
                }
                SetEditValue(value);
            }
        }

        /// <summary>Opens the drop-down list; no button is pressed, so ButtonPressed is not raised (a handler of it may call this).</summary>
        public void ShowPopup()
        {
            _showingPopup = true;
            try
            {
                DroppedDown = true;
            }
            finally
            {
                _showingPopup = false;
            }
        }

        private bool _showingPopup;

        /// <summary>The index of the list entry for a value, or -1.</summary>
        internal virtual int IndexOfValue(object value)
        {
            for (var i = 0; i < Items.Count; i++)
                if (Equals(Items[i], value))
                    return i;
            return -1;
        }

        /// <summary>The value for the list entry picked.</summary>
        internal virtual object ValueOfItem(object item) => item;

        /// <summary>Fills the WinForms list from the properties' items.</summary>
        internal virtual void SyncItems()
        {
            _syncing = true;
            try
            {
                var value = _editValue;
                Items.Clear();
                foreach (var item in Properties.Items)
                    Items.Add(item);
                SelectedIndex = IndexOfValue(value);
            }
            finally
            {
                _syncing = false;
            }
        }

        internal virtual void ApplyProperties()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (!string.IsNullOrEmpty(Properties.AccessibleName))
                AccessibleName = Properties.AccessibleName;
        }

        private void SetEditValue(object value)
        {
            if (Equals(value, _editValue))
                return;
            _editValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_syncing && Properties != null && SelectedIndex >= 0)
                SetEditValue(Properties.RaiseParseEditValue(this, ValueOfItem(SelectedItem)));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_syncing && Properties != null && SelectedIndex < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                SetEditValue(Properties.RaiseParseEditValue(this, Text));
        }

        /// <summary>Raises ButtonPressed for the drop-down button; a read-only editor's list stays shut.</summary>
        protected override void OnDropDown(EventArgs e)
        {
            if (Properties.ReadOnly)
            {
                BeginInvoke(new Action(() => DroppedDown = false));
                return;
            }
            if (Properties.HasDrawItem && DrawMode == DrawMode.Normal)
                DrawMode = DrawMode.OwnerDrawFixed;
            var button = Properties.Buttons.FirstOrDefault(b => b.Kind == ButtonPredefines.Combo) ?? new EditorButton(ButtonPredefines.Combo);
            if (!_showingPopup)
                ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(button));
            base.OnDropDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Properties.RaiseEnter(this);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.ReadOnly)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        /// <summary>The text of a list entry, as the properties' CustomDisplayText handlers make it.</summary>
        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            base.OnFormat(e);
            e.Value = Properties.RaiseCustomDisplayText(e.ListItem, Convert.ToString(e.Value));
        }

        /// <summary>Lets the properties' DrawItem handlers draw an entry; the rest are drawn plainly.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            var item = Items[e.Index];
            if (Properties.HasDrawItem)
            {
                using (var cache = new GraphicsCache(e.Graphics))
                {
                    var appearance = new AppearanceObject { Font = e.Font, ForeColor = e.ForeColor, BackColor = e.BackColor };
                    var args = new ListBoxDrawItemEventArgs(cache, appearance, e.Bounds, item, e.State);
                    Properties.RaiseDrawItem(this, args);
                    if (args.Handled)
                        return;
                }
            }
            DrawEntry(e, item);
        }

        internal virtual void DrawEntry(DrawItemEventArgs e, object item)
        {
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, e.Bounds, e.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>Lists image combo box items by their description, each with its image from the properties' small images.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox())
        {
            Properties.Items.CollectionChanged += (sender, e) => SyncItems();
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

        internal override void SyncItems()
        {
            var value = EditValue;
            Items.Clear();
            foreach (var item in Properties.Items)
                Items.Add(item);
            SelectedIndex = IndexOfValue(value);
        }

        internal override int IndexOfValue(object value)
        {
            for (var i = 0; i < Items.Count; i++)
                if (Items[i] is ImageComboBoxItem item && Equals(item.Value, value))
                    return i;
            return -1;
        }

        internal override object ValueOfItem(object item) => (item as ImageComboBoxItem)?.Value;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        internal override void DrawEntry(DrawItemEventArgs e, object item)
        {
            e.DrawBackground();
            var bounds = e.Bounds;
            var image = item is ImageComboBoxItem entry ? Properties.GetImage(entry.ImageIndex) : null;
            if (image != null)
            {
                var size = Math.Min(bounds.Height, image.Height);
                e.Graphics.DrawImage(image, new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, size, size));
                bounds = new Rectangle(bounds.X + size + 4, bounds.Y, Math.Max(0, bounds.Width - size - 4), bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, bounds, e.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// Lists the records of its properties' data source by their display member; the EditValue is
    /// the picked record's value member.
    /// </summary>
    public abstract class LookUpEditBase : ComboBox
    {
        private object _editValue;
        private bool _syncing;

        internal LookUpEditBase(RepositoryItemLookUpEditBase properties)
        {
            Properties = properties;
            properties.PropertiesChanged += (sender, e) => Bind();
            Bind();
        }

        public RepositoryItemLookUpEditBase Properties { get; }

        /// <summary>Raised when the value changes, by a pick or by code.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised when the list closes.</summary>
        public event CloseUpEventHandler CloseUp;

        /// <summary>The picked record's value member; setting it picks the record with that value (none if none has it).</summary>
        public object EditValue
        {
            get => _editValue;
            set
            {
                _editValue = value;
                _syncing = true;
                try
                {
                    SelectedIndex = Properties.IndexOfValue(value);
                }
                finally
                {
                    _syncing = false;
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseEditValueChanged(this);
            }
        }

        /// <summary>Lists the data source's records by the display member, keeping the value picked.</summary>
        private void Bind()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            _syncing = true;
            try
            {
                Items.Clear();
                foreach (var record in Properties.Records())
                    Items.Add(Properties.DisplayText(record));
                SelectedIndex = Properties.IndexOfValue(_editValue);
            }
            finally
            {
                _syncing = false;
            }
            Invalidate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_syncing || Properties == null || SelectedIndex < 0)
                return;
            var records = Properties.Records();
            _editValue = SelectedIndex < records.Count ? Properties.ValueOf(records[SelectedIndex]) : null;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            CloseUp?.Invoke(this, new CloseUpEventArgs());
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit() : base(new RepositoryItemLookUpEdit())
        {
        }

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    /// <summary>A look-up editor whose properties keep the grid view that would show the records (the stand-in lists them).</summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit() : base(new RepositoryItemGridLookUpEdit())
        {
        }

        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }

    /// <summary>A look-up editor over a tree of records (the stand-in lists them).</summary>
    public class TreeListLookUpEdit : LookUpEditBase
    {
        public TreeListLookUpEdit() : base(new RepositoryItemTreeListLookUpEdit())
        {
        }

        public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)base.Properties;
    }
}
