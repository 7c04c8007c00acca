// Stand-in for the DevExpress WinForms suite (not served by any registry): the check editor is a
// WinForms check box with its properties' caption as its text; its EditValue is true, false or
// (indeterminate) null. A click asks EditValueChanging handlers before the box
// changes. The toggle switch is a check box drawn as a button that shows its on or off text.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            AutoCheck = false;
            Properties.PropertiesChanged += (sender, e) => ApplyProperties();
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        /// <summary>The menu manager that would show the editor's context menu, kept.</summary>
        public IDXMenuManager MenuManager { get; set; }

        /// <summary>Raised before a click changes the value; cancelling keeps it.</summary>
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Raised after the value changes, by a click or by code.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The value: true when checked, false when unchecked, null when indeterminate.</summary>
        public object EditValue
        {
            get => CheckState == CheckState.Indeterminate ? null : (object)(CheckState == CheckState.Checked);
            set => CheckState = value is bool on ? on ? CheckState.Checked : CheckState.Unchecked : CheckState.Indeterminate;
        }

        private void ApplyProperties()
        {
            if (Properties.Caption != null)
                Text = Properties.Caption;
            AutoSize = Properties.AutoWidth;
            if (!string.IsNullOrEmpty(Properties.AccessibleName))
                AccessibleName = Properties.AccessibleName;
        }

        /// <summary>A click toggles the box unless it is read-only or an EditValueChanging handler cancels.</summary>
        protected override void OnClick(EventArgs e)
        {
            if (!Properties.ReadOnly)
            {
                var next = CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                var args = new ChangingEventArgs();
                EditValueChanging?.Invoke(this, args);
                if (!args.Cancel)
                    CheckState = next;
            }
            base.OnClick(e);
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }
    }

    public class ToggleSwitch : CheckBox
    {
        public ToggleSwitch()
        {
            Appearance = Appearance.Button;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Properties.PropertiesChanged += (sender, e) => ShowText();
            ShowText();
        }

        public RepositoryItemToggleSwitch Properties { get; } = new RepositoryItemToggleSwitch();

        /// <summary>Whether the switch is on.</summary>
        public bool IsOn
        {
            get => Checked;
            set => Checked = value;
        }

        /// <summary>The value: whether the switch is on.</summary>
        public object EditValue
        {
            get => Checked;
            set => Checked = value is bool on && on;
        }

        /// <summary>Raised when the switch is turned on or off.</summary>
        public event EventHandler Toggled;

        public event EventHandler EditValueChanged;

        private void ShowText()
        {
            Text = Checked ? Properties.OnText : Properties.OffText;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ShowText();
            Toggled?.Invoke(this, EventArgs.Empty);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
