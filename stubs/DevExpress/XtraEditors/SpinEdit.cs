// Stand-in for the DevExpress WinForms suite (not served by any registry): the spin editor is a
// WinForms numeric up-down within its properties' MinValue..MaxValue (no limit while both are 0),
// showing whole numbers unless IsFloatValue. A value out of range is taken as the nearest end.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties.PropertiesChanged += (sender, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();

        /// <summary>The menu manager that would show the editor's context menu, kept.</summary>
        public IDXMenuManager MenuManager { get; set; }

        /// <summary>Raised after the value changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The value, taken as the nearest end of the range when out of it.</summary>
        public new decimal Value
        {
            get => base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        /// <summary>True while the focus is in the editor's text.</summary>
        public bool EditorContainsFocus => ContainsFocus;

        private void ApplyProperties()
        {
            var unlimited = Properties.MinValue == 0 && Properties.MaxValue == 0;
            var minimum = unlimited ? decimal.MinValue : Properties.MinValue;
            var maximum = unlimited ? decimal.MaxValue : Math.Max(Properties.MinValue, Properties.MaxValue);
            var value = Math.Max(minimum, Math.Min(maximum, base.Value));
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            base.Value = value;
            Minimum = minimum;
            Maximum = maximum;
            DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            ReadOnly = Properties.ReadOnly;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }
    }
}
