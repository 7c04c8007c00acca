/*
 * Exposes an AddressVerificationSettings object's output column settings for editing, either as a
 * grid or as a scrollable panel of check boxes. The panel binding rebuilds its check edits on each
 * call, keeping only the buttons, and lays out one check edit per output setting in columns. Each
 * check edit carries its setting in Tag. Before a check edit changes, Settings may veto the edit;
 * after it changes, Include is written back and Settings is notified.
 */
using gardelio.AddressVerification;
using gardelio.DataBindingHelpersGUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;




namespace gardelio.AddressVerificationGUI
{

    public class AddressVerificationSettingsWrapper : IDataGridBindable, IScrollableControlBindable
    {
        AddressVerificationSettings _settings;
        public AddressVerificationSettingsWrapper(AddressVerificationSettings settings)
        {
            Settings = settings;
        }

        public AddressVerificationSettings Settings
        {
            get { return _settings; }
            protected set { this._settings = value; }
        }

        public void BindData(XtraScrollableControl scrollableControl)
        {
            List<SimpleButton> buttons = new List<SimpleButton>();

            // Old check edits have their handlers detached and Tag cleared before removal, so a
            // leftover reference to one can no longer write into a setting.
            foreach (var control in scrollableControl.Controls)
            {
                CheckEdit checkEdit = control as CheckEdit;
                if (checkEdit != null)
                {
                    checkEdit.CheckedChanged -= NewCheckEdit_CheckedChanged;
                    checkEdit.EditValueChanging -= NewCheckEdit_EditValueChanging;
                    checkEdit.Tag = null;
                    continue;
                }

                SimpleButton simpleButton = control as SimpleButton;
                if (simpleButton != null)
                {
                    buttons.Add(simpleButton);
                    continue;
                }
            }

            // Everything is cleared, and only the collected buttons are put back before the new
            // check edits are added.
            scrollableControl.Controls.Clear();
            foreach (var button in buttons)
            {
                scrollableControl.Controls.AddRange(buttons.ToArray());
            }
            scrollableControl.VerticalScroll.Visible = true;

            var height = scrollableControl.Height;
            var width = scrollableControl.Width;

            CheckEdit newCheckEdit;
            int originalTop = 50;
            int Top;
            int Left;
            int MaxWidth = 0;
            int columnCounter = 0;
            int columnsPerPanel = 8;

            int left = 10;

            // This is a ceiling division giving the number of items per column, so about eight
            // columns are used. For example, 20 settings give (20+7)/8 = 3 per column, which makes
            // seven columns. With no settings the value is 0 and the loop below never runs.
            int columnSize = (Settings.OutputColumnSettings.Count + columnsPerPanel - 1) / columnsPerPanel;

            Top = originalTop;
            Left = left;

            foreach (var outputSetting in Settings.OutputColumnSettings)
            {
                // A new column starts 20 pixels right of the widest check edit in the previous
                // column and restarts at the top offset.
                if (columnCounter >= columnSize)
                {
                    columnCounter = 0;
                    Left = Left + MaxWidth + 20;
                    Top = originalTop;
                    MaxWidth = 0;
                }

                newCheckEdit = new CheckEdit();
                newCheckEdit.Name = outputSetting.CassOutputPart.ToString() + "CheckEdit";
                newCheckEdit.Text = outputSetting.FieldName;
                newCheckEdit.Tag = outputSetting;
                newCheckEdit.Properties.AutoWidth = true;
                newCheckEdit.Left = Left;
                newCheckEdit.Top = Top;
                // Checked is set before the handlers are attached, so setting the initial state
                // neither fires a veto request nor marks the settings as changed.
                newCheckEdit.Checked = outputSetting.Include;

                Top += newCheckEdit.Height + 20;
                columnCounter++;
                if (newCheckEdit.Width > MaxWidth)
                {
                    MaxWidth = newCheckEdit.Width;
                }

                newCheckEdit.CheckedChanged += NewCheckEdit_CheckedChanged;
                newCheckEdit.EditValueChanging += NewCheckEdit_EditValueChanging;
                scrollableControl.Controls.Add(newCheckEdit);

            }
        }

        public void BindData(GridControl gridControl, GridView gridView)
        {
            DataGridBindingHelper.BindToGrid(Settings.OutputColumnSettings, gridControl, gridView);
        }

        /// <summary>
        /// Asks Settings whether output settings may change, starting from a default of true, and
        /// cancels the edit when the answer is false.
        /// </summary>
        void NewCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var args = new SettingsChangingEventArgs(true);
            Settings.DoOnOutputSettingsChanging(args);
            e.Cancel = !args.Change;
        }

        void NewCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            var checkEdit = sender as CheckEdit;
            // The Tag check skips check edits whose setting was detached by a rebind.
            if (checkEdit != null && checkEdit.Tag != null)
            {
                var outputSetting = checkEdit.Tag as AddressVerificationOutputColumnSetting;
                if (outputSetting != null)
                {
                    // The setting is updated only after the change has passed the veto in the
                    // changing handler.
                    outputSetting.Include = checkEdit.Checked;
                    Settings.DoOnSomethingChanged();
                }
            }
        }
    }
}
