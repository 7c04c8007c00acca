/*
 * Collects a Salesforce profile name, user name, password, security token and sandbox flag, and
 * saves them as one SfUserProfileInfo through a private SfProfileManager. Any edit to the text
 * fields or the sandbox switch clears IsSaved. The Save button checks every field with
 * ValidateChildren before saving, because the designer turns the form's automatic validation off.
 * A successful save records the profile name and sets IsSaved back to true. The OK, Cancel and
 * Close buttons all go through SmartClose, which asks for confirmation while the data is unsaved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using gardelio.Forms;
using gardelio.Globalization;
using DevExpress.XtraEditors;

namespace gardelio.ConnectorsGUI.Salesforce
{
    public partial class SfProfileSaveForm : OkCancelForm
    {
        /// <summary>
        /// One manager serves both the per-field Validate checks and the SaveProfile call for the
        /// form's whole lifetime.
        /// </summary>
        private readonly SfProfileManager _profileManager = new SfProfileManager();

        /// <summary>
        /// Name used in the last save from this form. The profile-name check skips it, so a profile
        /// whose password changed can be saved again under the same name without being rejected as
        /// existing.
        /// </summary>
        private string _savedProfileName;

        private bool _isSaved;
        /// <summary>
        /// Starts false, so a new form counts as unsaved. Every assignment also makes the status
        /// label visible and rewrites its text.
        /// </summary>
        public bool IsSaved
        {
            get => _isSaved;
            set
            {
                _isSaved = value;
                ShowSaveStateLabel(value);
            }
        }


        public SfProfileSaveForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Setting these texts and the switch raises the change handlers, so after prefilling
        /// IsSaved is false and the label reads Not saved. The profile name is left for the user to
        /// enter.
        /// </summary>
        public void PopulateTextEditFields(string userName, string password, string token, bool useSandbox)
        {
            userNameTextEdit.Text = userName;
            passwordTextEdit.Text = password;
            tokenTextEdit.Text = token;

            sandboxToggleSwitch.IsOn = useSandbox;
        }

        #region Helper Methods

        /// <summary>
        /// Tab index 0 makes the profile name the first stop in the tab order as well as the
        /// focused field.
        /// </summary>
        private void SetFocusOnProfileName()
        {
            profileNameTextEdit.TabIndex = 0;
            profileNameTextEdit.Focus();
        }

        /// <summary>
        /// Runs on Shown, once the form is visible, so the focus request can take effect.
        /// </summary>
        private void SfProfileSaveForm_Shown(object sender, EventArgs e)
        {
            SetFocusOnProfileName();
        }

        /// <summary>
        /// A checked box clears PasswordChar to '\0' so the field shows plain text. An unchecked
        /// box restores the same bullet the designer sets.
        /// </summary>
        private void TogglePasswordMask(CheckEdit checkEdit, TextEdit textEdit)
        {
            if (checkEdit.Checked)
                textEdit.Properties.PasswordChar = '\0';     // Display text characters
            else
                textEdit.Properties.PasswordChar = '●';  // Display password characters
        }

        private void ShowSaveStateLabel(bool isSaved)
        {
            isSavedLabel.Visible = true;
            isSavedLabel.Text = isSaved ? "Saved" : "Not saved";
        }

        #endregion Helper Methods


        #region EventHandler Methods

        /// <summary>
        /// Reads every field as it currently stands and stores them as one profile. The caller is
        /// expected to validate first.
        /// </summary>
        private void SaveProfile()
        {
            var profileName = profileNameTextEdit.Text;
            var userName = userNameTextEdit.Text;
            var password = passwordTextEdit.Text;
            var token = tokenTextEdit.Text;
            var useSandbox = sandboxToggleSwitch.IsOn;

            var newProfile = new SfUserProfileInfo()
            {
                ProfileName = profileName,
                UserName = userName,
                Password = password,
                SecurityToken = token,
                UseSandbox = useSandbox
            };

            _profileManager.SaveProfile(newProfile);
            _savedProfileName = profileName;
        }

        /// <summary>
        /// Answering No leaves the form open with its entries intact.
        /// </summary>
        private void SmartClose()
        {
            if (!IsSaved)
            {
                var dr = XtraMessageBox.Show(Localizer.PopUps.SFDataNotSaved.Text, Localizer.PopUps.SFDataNotSaved.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dr == DialogResult.Yes)
                    Close();
            }
            else
                Close();
        }

        private void ToggleValidation(bool enableValidation)
        {
            profileNameTextEdit.CausesValidation = enableValidation;
            userNameTextEdit.CausesValidation = enableValidation;
            passwordTextEdit.CausesValidation = enableValidation;
            tokenTextEdit.CausesValidation = enableValidation;
        }

        #endregion EventHandler Methods

        #region Event Handlers

        private void showPasswordCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            TogglePasswordMask(showPasswordCheckEdit, passwordTextEdit);
        }

        private void showTokenCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            TogglePasswordMask(showTokenCheckEdit, tokenTextEdit);
        }

        /// <summary>
        /// Shared by the four text fields' TextChanged events and the sandbox switch's
        /// EditValueChanged event.
        /// </summary>
        private void SomeSettingChanged(object sender, EventArgs e)
        {
            IsSaved = false;
        }

        #endregion Event Handlers

        #region SimpleButtons Event Handlers

        /// <summary>
        /// ValidateChildren runs each field's Validating handler, and a single cancel makes it
        /// return false so nothing is saved. Clicking Save while already saved does nothing.
        /// IsSaved is set only after SaveProfile returns, so an exception leaves the form marked
        /// unsaved.
        /// </summary>
        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            bool toValidate = ValidateChildren();

            if (toValidate && !IsSaved)
            {
                SaveProfile();
                IsSaved = true;
            }
        }

        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            SmartClose();
        }

        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            SmartClose();
        }

        private void closeSimpleButton_Click(object sender, EventArgs e)
        {
            SmartClose();
        }

        #endregion SimpleButtons Event Handlers

        #region TextFields Event Handlers

        /// <summary>
        /// Example: after saving as Work, validating Work again skips the manager check. Changing
        /// the name to Home sends Home to Validate, which can reject it.
        /// </summary>
        private void profileNameTextEdit_Validating(object sender, CancelEventArgs e)
        {
            var profileName = profileNameTextEdit.Text;

            if (profileName != _savedProfileName && !_profileManager.Validate(SfCredentialType.ProfileName, profileName))
                e.Cancel = true;
        }

        private void profileNameTextEdit_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
            e.ErrorText = "Invalid profile name: empty or existing";
        }

        private void userNameTextEdit_Validating(object sender, CancelEventArgs e)
        {
            var userName = userNameTextEdit.Text;

            if (!_profileManager.Validate(SfCredentialType.UserName, userName))
                e.Cancel = true;
        }

        private void passwordTextEdit_Validating(object sender, CancelEventArgs e)
        {
            var password = passwordTextEdit.Text;

            if (!_profileManager.Validate(SfCredentialType.Password, password))
                e.Cancel = true;
        }

        private void tokenTextEdit_Validating(object sender, CancelEventArgs e)
        {
            var token = tokenTextEdit.Text;

            if (!_profileManager.Validate(SfCredentialType.SecurityToken, token))
                e.Cancel = true;
        }

        /// <summary>
        /// Shared by the user name, password and token fields. The profile name uses its own
        /// message.
        /// </summary>
        private void textEdit_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
            e.ErrorText = "Empty values are not allowed";
        }

        #endregion TextFields Event Handlers
    }
}
