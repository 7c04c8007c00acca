// Stand-in for the DevExpress WinForms suite (not served by any registry): the radio group is a
// WinForms panel of radio buttons, one per item of its properties, laid out in the properties'
// columns. Its EditValue is the checked item's value.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : Panel
    {
        private int _selectedIndex = -1;
        private bool _building;
        private ToolTipController _toolTipController;

        public RadioGroup()
        {
            Properties.Items.CollectionChanged += Items_CollectionChanged;
            Properties.PropertiesChanged += (sender, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        /// <summary>The font when the properties' appearance sets none.</summary>
        public StyleController StyleController { get; set; }

        /// <summary>Shows hints over the group's items (its GetActiveObjectInfo handlers find the item).</summary>
        public ToolTipController ToolTipController
        {
            get => _toolTipController;
            set
            {
                _toolTipController = value;
                value?.Attach(this);
            }
        }

        /// <summary>Whether the group has the focus: one of its buttons has it after a click, as the group itself would.</summary>
        public new bool Focused => ContainsFocus;

        public event EventHandler SelectedIndexChanged;

        public event EventHandler EditValueChanged;

        /// <summary>The index of the checked item; -1 for none.</summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value < -1 || value >= Properties.Items.Count)
                    value = -1;
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                for (var i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseEditValueChanged(this);
            }
        }

        /// <summary>The checked item's value; setting it checks the first item with that value (none if none has it).</summary>
        public object EditValue
        {
            get => _selectedIndex >= 0 ? Properties.Items[_selectedIndex].Value : null;
            set
            {
                var index = -1;
                for (var i = 0; i < Properties.Items.Count && index < 0; i++)
                    if (Equals(Properties.Items[i].Value, value))
                        index = i;
                SelectedIndex = index;
            }
        }

        public override Color BackColor
        {
            get => Properties.Appearance.Options.UseBackColor && !Properties.Appearance.BackColor.IsEmpty ? Properties.Appearance.BackColor : base.BackColor;
            set => base.BackColor = value;
        }

        public override Font Font
        {
            get
            {
                if (Properties.Appearance.IsFontSet || Properties.Appearance.FontSizeDelta != 0 || Properties.Appearance.FontStyleDelta != FontStyle.Regular)
                    return Properties.Appearance.GetFont(base.Font);
                if (StyleController != null && StyleController.Appearance.IsFontSet)
                    return StyleController.Appearance.GetFont(base.Font);
                return base.Font;
            }
            set => base.Font = value;
        }

        /// <summary>The bounds of an item's radio button, in the group's client coordinates.</summary>
        public Rectangle GetItemRectangle(int index) => index >= 0 && index < Controls.Count ? Controls[index].Bounds : Rectangle.Empty;

        private void ApplyProperties()
        {
            BorderStyle = Properties.BorderStyle.ToWinForms();
            if (!string.IsNullOrEmpty(Properties.AccessibleName))
                AccessibleName = Properties.AccessibleName;
            LayoutItems();
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _building = true;
            try
            {
                Controls.Clear();
                for (var i = 0; i < Properties.Items.Count; i++)
                {
                    var index = i;
                    var button = new RadioButton
                    {
                        Text = Properties.Items[i].Description, AutoEllipsis = true, Checked = i == _selectedIndex, Enabled = Properties.Items[i].Enabled
                    };
                    button.CheckedChanged += (o, args) =>
                    {
                        if (!_building && ((RadioButton)o).Checked)
                            SelectedIndex = index;
                    };
                    Controls.Add(button);
                }
            }
            finally
            {
                _building = false;
            }
            if (_selectedIndex >= Properties.Items.Count)
                SelectedIndex = -1;
            LayoutItems();
        }

        /// <summary>
        /// Items fill rows of the properties' columns, left to right; with no columns set, in one column
        /// when the group is tall enough for them all, else in one row.
        /// </summary>
        private void LayoutItems()
        {
            var count = Controls.Count;
            if (count == 0)
                return;
            var area = DisplayRectangle;
            var itemHeight = Font.Height + 6;
            var columns = Properties.Columns > 0 ? Math.Min(Properties.Columns, count) : area.Height >= itemHeight * count ? 1 : count;
            var rows = (count + columns - 1) / columns;
            var width = Math.Max(1, area.Width / columns);
            var height = Math.Max(itemHeight, area.Height / rows);
            for (var i = 0; i < count; i++)
                Controls[i].Bounds = new Rectangle(area.X + (i % columns) * width, area.Y + (i / columns) * height, width, Math.Min(height, itemHeight * 2));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutItems();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            foreach (var button in Controls.OfType<RadioButton>())
                button.Font = Font;
        }
    }
}
