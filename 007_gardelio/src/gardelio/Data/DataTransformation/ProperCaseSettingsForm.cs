/*
 * Edits a ProperCaseSettings object through a dialog with five check boxes, each exposed as a bool
 * property that reads or writes that box's Checked state. The settings constructor copies values
 * into the boxes, and UpdateProperCaseSettings copies them back onto an object the caller
 * supplies. The UseProperCase box decides whether the other four boxes are enabled, both when it
 * is set from code and when the user toggles it.
 */
using gardelio.Forms;
using System;

namespace gardelio.Data.DataTransformation
{
    public partial class ProperCaseSettingsForm : OkCancelForm
    {
        public ProperCaseSettingsForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, whose resource layout also positions the cancel
            // button, so this left edge of 170 overrides it.
            this.cancelSimpleButton.Left = 170;
        }

        public ProperCaseSettingsForm(ProperCaseSettings settings)
            :this()
        {
            this.ToUpperAfterMc = settings.ToUpperAfterMc;
            this.ToUpperAfterO = settings.ToUpperAfterO;
            this.ToUpperDeLa = settings.ToUpperDeLa;
            this.UseProperCase = settings.UseProperCase;
            this.LeaveAbbreviations = settings.LeaveAbbreviations;
        }

        public bool ToUpperAfterMc
        {
            get
            {
                return this.toUpperAfterMcCheckEdit.Checked;
            }
            set
            {
                this.toUpperAfterMcCheckEdit.Checked = value;
            }
        }

        public bool ToUpperAfterO
        {
            get {
                return this.toUpperAfterOCheckEdit.Checked;
            }
            set
            {
                this.toUpperAfterOCheckEdit.Checked = value;
            }
        }

        public bool ToUpperDeLa
        {
            get
            {
                return this.toUpperDeLaCheckEdit.Checked;
            }
            set
            {
                this.toUpperDeLaCheckEdit.Checked = value;
            }
        }

        public bool UseProperCase
        {
            get
            {
                return this.useProperCaseCheckEdit.Checked;
            }
            set
            {
                var enabled = value;
                this.useProperCaseCheckEdit.Checked = enabled;
                // Called directly rather than left to CheckedChanged, so the enabled state is
                // synced even when the assignment leaves Checked unchanged.
                this.UpdateCheckEditsEnabledState(enabled);
            }
        }

        public bool LeaveAbbreviations
        {
            get
            {
                return this.LeaveAbbreviationsCheckEdit.Checked;
            }
            set
            {
                this.LeaveAbbreviationsCheckEdit.Checked = value;
            }
        }

        /// <summary>
        /// Copies all five flags, including disabled ones, so turning proper case off keeps the
        /// last checked values of the dependent options.
        /// </summary>
        public void UpdateProperCaseSettings(ProperCaseSettings settings)
        {
            settings.ToUpperAfterMc = this.ToUpperAfterMc;
            settings.ToUpperAfterO = this.ToUpperAfterO;
            settings.ToUpperDeLa = this.ToUpperDeLa;
            settings.UseProperCase = this.UseProperCase;
            settings.LeaveAbbreviations = this.LeaveAbbreviations;
        }

        /// <summary>
        /// Leaves useProperCaseCheckEdit itself enabled so the user can switch the others back on.
        /// </summary>
        private void UpdateCheckEditsEnabledState(bool enabled)
        {
            this.toUpperAfterMcCheckEdit.Enabled = enabled;
            this.toUpperAfterOCheckEdit.Enabled = enabled;
            this.toUpperDeLaCheckEdit.Enabled = enabled;
            this.LeaveAbbreviationsCheckEdit.Enabled = enabled;
        }

        /// <summary>
        /// Wired up in InitializeComponent; keeps the dependent boxes in step when the user clicks
        /// the master box.
        /// </summary>
        private void useProperCaseCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateCheckEditsEnabledState(this.UseProperCase);
        }
    }
}
